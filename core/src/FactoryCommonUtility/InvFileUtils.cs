// The product's own Inventor file helpers (missing from the sources; a native-side namespace),
// written from their callers.
using Autodesk.Factory.Core.Main;

namespace FactoryCommonUtility
{
    public static class InvFileUtils
    {
        /// <summary>The colour the factory highlights instances in (a light orange); null without an application.</summary>
        public static Inventor.Color GetHighlightColor()
        {
            Inventor.Application app = FactoryCore.InventorApplication;
            return app == null ? null : app.TransientObjects.CreateColor(255, 128, 0);
        }
    }
}
