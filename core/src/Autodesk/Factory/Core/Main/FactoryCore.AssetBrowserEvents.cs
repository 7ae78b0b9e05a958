// The product's own core entry point (missing from the sources).
using Autodesk.Factory.Core.Events;

namespace Autodesk.Factory.Core.Main
{
    public static partial class FactoryCore
    {
        /// <summary>The asset browser's events, one set for the session.</summary>
        public static AssetBrowserEvents AssetBrowserEvents { get; } = new AssetBrowserEvents();
    }
}
