namespace SynoLio.Amis
{
    /// <summary>
    /// Marks a component shown as a static view; with a label it is wrapped in a control.
    /// </summary>
    public interface IStaticView
    {
    }
}
