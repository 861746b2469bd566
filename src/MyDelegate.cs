/*
 * Declares a public class that has no members or behavior.
 */
namespace SynoLio.Amis
{
    public class MyDelegate
    {





    }
}
