/*
 * Checks that FactoryAutomation passes its calls on to the IFactoryDesignApi it wraps.
 * RecordingDesignApi logs each call as a string and returns fixed values, and the test compares
 * that log with the expected sequence of calls.
 */
using System;
using System.Collections.Generic;
using Autodesk.Factory.Common;
using Autodesk.Factory.Common.Automation;
using Inventor;
using Xunit;

namespace Factory.Tests.Part008
{
    public class AutomationTests
    {
        /// <summary>The add-in's design API as the automation sees it: records each call.</summary>
        private sealed class RecordingDesignApi : IFactoryDesignApi
        {
            /// <summary>
            /// Each entry is the call's name, and some calls add one argument to it, so a single
            /// list of strings records the whole sequence.
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            public Document NewLayout() { Calls.Add("NewLayout"); return null; }
            public bool OpenLayout(string path) { Calls.Add("OpenLayout " + path); return true; }
            public ComponentOccurrence InsertAsset(string name, Matrix transform) { Calls.Add("InsertAsset"); return null; }
            public ComponentOccurrence PlaceAsset(Document d, Guid f, Guid v, string n, Matrix t) { Calls.Add("PlaceAsset " + f); return null; }
            /// <summary>
            /// Logs the map's entry count and the flag, and returns 7 so the test can see that
            /// value come back through the automation.
            /// </summary>
            public int ResizeComponent(ComponentOccurrence o, NameValueMap p, bool db) { Calls.Add("Resize " + p.Count + " " + db); return 7; }
            public void Generate2DView(Document d, string target) => Calls.Add("Generate2DView " + target);
            public PlanarSketch CreateSketch(Document d) { Calls.Add("CreateSketch"); return null; }
            public void ImportDwgSolidsAsset(string name, bool single) => Calls.Add("ImportDwgSolidsAsset " + single);
            public void ImportAsset(string name) => Calls.Add("ImportAsset " + name);
            public void ChangeIAssetMember(ComponentOccurrence o, string variant) => Calls.Add("ChangeIAssetMember " + variant);
            public void GenerateThumbnail(Document d, string target) => Calls.Add("GenerateThumbnail " + target);
            public void EditInvAsset(string dir) => Calls.Add("EditInvAsset " + dir);
        }

        [Fact]
        public void Automation_forwards_each_call_to_the_design_api()
        {
            var api = new RecordingDesignApi();
            var automation = new FactoryAutomation(api);
            var values = new InventorServerClass().TransientObjects.CreateNameValueMap();
            values.Add("Length", 2.0);

            // GetTempFileName creates a real file, so OpenLayout succeeds; once the file is
            // deleted the automation throws ArgumentException, and the log gets no second
            // OpenLayout entry.
            string layout = System.IO.Path.GetTempFileName();
            Assert.True(automation.OpenLayout(layout));
            System.IO.File.Delete(layout);
            Assert.Throws<ArgumentException>(() => automation.OpenLayout(layout));
            // The single entry in values and the true flag are logged as Resize 1 True.
            Assert.Equal(7, automation.ResizeComponent(null, values, true));
            automation.ImportAsset("b.ipt");
            automation.EditInvAsset("dir");
            var family = Guid.NewGuid();
            automation.PlaceAsset(null, family, Guid.Empty, null, null);

            // Only the calls that reached the design API appear, in the order they were made; the
            // failed second open adds nothing.
            Assert.Equal(new[] { "OpenLayout " + layout, "Resize 1 True", "ImportAsset b.ipt", "EditInvAsset dir", "PlaceAsset " + family }, api.Calls);
        }
    }
}
