using Newtonsoft.Json.Linq;
using Xunit;

// AmisGlobal holds global settings and the page registry, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SynoLio.Amis.Tests
{
    /// <summary>
    /// Reads a page back the way a host does: registered with AddRoute and rendered by name.
    /// </summary>
    static class Host
    {
        static readonly AppRouteGroup Group = AmisGlobal.AddRouteGroup("t");

        public static JObject Page<T>() where T : PageController
        {
            Group.AddRoute<T>();
            return JObject.Parse(AmisGlobal.GetPageJson(Group.Children[Group.Children.Count - 1].Name + ".json"));
        }

        /// <summary>Reads a page back with the base address set for the duration of the call.</summary>
        public static JObject Page<T>(string baseUrl) where T : PageController
        {
            AmisGlobal.BaseUrl = baseUrl;
            try
            {
                return Page<T>();
            }
            finally
            {
                AmisGlobal.BaseUrl = null;
            }
        }

        /// <summary>The first body item of a page.</summary>
        public static JObject First<T>() where T : PageController
        {
            return (JObject)Page<T>()["body"][0];
        }
    }
}
