/*
 * Declares read-only component id and name properties.
 */
namespace SynoLio.Amis
{
    public interface ICanSetValue
    {
        string CompId { get;}
        string CompName { get;}
    }
}
