/*
 * Checks that each Output field of a page renders in declaration order as its amis component type.
 * Values set in OnInit and attributes on the fields become JSON properties. Image URLs are
 * expected to gain the base path that is passed to Host.Page.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using SynoLio.Amis.Outputs;
using Xunit;

namespace SynoLio.Amis.Tests
{
    public class OutputTests
    {
        public class OutputPage : PageController
        {
            /// <summary>
            /// Copyable is expected to appear as copyable.content on the static element.
            /// </summary>
            [Copyable("${text}")]
            public OutputText Text;
            public OutputDate Date;
            public OutputDateTime DateTime;
            public OutputJson Json;
            /// <summary>
            /// Text on an image field becomes its imageCaption.
            /// </summary>
            [Text("头像")]
            public OutputImage Image;
            public OutputImage Zoom;
            public OutputImages Images;
            public OutputMapping Mapping;
            public OutputCode Code;
            public OutputProgress Progress;
            [Formula("${a}*2")]
            public OutputFormula Formula;
            /// <summary>
            /// OutputField renders with no type key, which is the null in the expected list, and
            /// with the field name as its name.
            /// </summary>
            public OutputField Field;
            /// <summary>
            /// Desc wraps the mapping in a "control" whose label and description come from the
            /// attribute and whose body holds the mapping.
            /// </summary>
            [Desc("状态", "说明")]
            public OutputMapping Labelled;
            protected override void OnInit()
            {
                Text.Value = "t";
                Date.Value = 1700000000;
                Json.Value = new JObject { ["a"] = 1 };
                Image.Value = "/img/a.png";
                // EnlargeMode 1 gives a popOver whose body refers to ${Image}. EnlargeMode 2, on
                // Zoom, instead gives enlargeAble true with originalSrc ${Zoom}.
                Image.EnlargeMode = 1;
                Zoom.EnlargeMode = 2;
                // Each image's src is expected to be rewritten and also copied to an "image" key.
                Images.Value = new JArray { new JObject { ["src"] = "/img/b.png" } };
                // Mapping entries keep the order they were added in, so the map reads 开 then 关.
                Mapping.Add("1", "开");
                Mapping.Add("0", "关");
                Code.Language = "sql";
                Code.AllowFullscreen = false;
                Progress.Value = 0.5;
            }
        }

        [Fact]
        public void OutputsRenderTheirTypesValuesAndRewrittenImages()
        {
            // "/app" acts as the base path: "/img/a.png" is expected back as "/app/img/a.png".
            JArray body = (JArray)Host.Page<OutputPage>("/app")["body"];
            // There are 13 entries, one for each field. OutputDate is "static-date", and its value
            // comes back as the long 1700000000.
            Assert.Equal(new[] { "static", "static-date", "static-datetime", "static-json", "static-image", "static-image", "static-images",
                "mapping", "code", "progress", "formula", null, "control" }, body.Select(b => (string)b["type"]).ToArray());
            Assert.Equal("t", (string)body[0]["value"]);
            Assert.Equal("${text}", (string)body[0]["copyable"]["content"]);
            Assert.Equal(1700000000, (long)body[1]["value"]);
            Assert.Equal(1, (int)body[3]["value"]["a"]);
            Assert.Equal("/app/img/a.png", (string)body[4]["value"]);
            Assert.Equal("头像", (string)body[4]["imageCaption"]);
            Assert.Contains("${Image}", (string)body[4]["popOver"]["body"]);
            Assert.True((bool)body[5]["enlargeAble"]);
            Assert.Equal("${Zoom}", (string)body[5]["originalSrc"]);
            Assert.Equal("/app/img/b.png", (string)body[6]["value"][0]["src"]);
            Assert.Equal("/app/img/b.png", (string)body[6]["value"][0]["image"]);
            Assert.Equal(new[] { "开", "关" }, body[7]["map"].Select(m => (string)((JObject)m).Properties().First().Value).ToArray());
            Assert.Equal("sql", (string)body[8]["language"]);
            Assert.False((bool)body[8]["allowFullscreen"]);
            Assert.Equal(0.5, (double)body[9]["value"]);
            Assert.Equal("${a}*2", (string)body[10]["formula"]);
            Assert.Equal("Field", (string)body[11]["name"]);
            JObject control = (JObject)body[12];
            Assert.Equal("状态", (string)control["label"]);
            Assert.Equal("说明", (string)control["description"]);
            Assert.Equal("mapping", (string)control["body"][0]["type"]);
        }
    }
}
