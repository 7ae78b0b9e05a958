// Form base of the palettes and dialogs (missing from the sources; 005 uses it too): palettes and dialogs take the system's
// dialog font through UpdateFont.
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.Factory.Common.UI
{
    public class CommonForm : Form
    {
        public CommonForm()
        {
            UpdateFont();
        }

        /// <summary>Takes the system's message-box font (the host calls it again when its options change).</summary>
        public void UpdateFont()
        {
            Font = SystemFonts.MessageBoxFont;
        }
    }
}
