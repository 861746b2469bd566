/*
 * Progress output whose component type is progress; Value is write-only and forwards to SetValue.
 */
namespace SynoLio.Amis.Outputs
{
    public class OutputProgress : Output, IStaticView
    {
        internal override string GetCompType()
        {
            return "progress";
        }
        public double Value
        {
            set {
                SetValue(value);
            }
        }
    }
}
