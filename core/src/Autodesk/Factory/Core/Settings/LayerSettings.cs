// The product's own layer settings (missing from the sources), from their callers: whether the
// non-standard members of an asset chain get a colour of their own, and which.
using System.Windows.Media;

namespace Autodesk.Factory.Core.Settings
{
    public class LayerSettings
    {
        public static LayerSettings CurrentSettings { get; set; } = new LayerSettings();

        public bool EnableCustomColor { get; set; }

        public Color CustomColor { get; set; } = Color.FromRgb(255, 165, 0);
    }
}
