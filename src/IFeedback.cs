/*
 * Contract for objects that are initialized from a page controller and rendered as a JSON object.
 */
namespace SynoLio.Amis
{
    public interface IFeedback
    {
        void Init(PageController page);

        Newtonsoft.Json.Linq.JObject Render();
    }
}
