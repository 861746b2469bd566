/*
 * Holds an expression formatted once at construction; GetReturnValueOfGrid treats its text as
 * script and expands [name] tokens in it.
 */
namespace SynoLio.Amis
{
    public class ScriptExpr
    {
        private string _Expr;
        public ScriptExpr(string expr,params object[] args)
        {
            _Expr = string.Format(expr, args);
        }

        public string Expr
        {
            get
            {
                return _Expr;
            }
        }
    }
}
