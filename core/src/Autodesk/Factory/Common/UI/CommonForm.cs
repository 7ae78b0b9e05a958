using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.Factory.Common.UI
{
    /// <summary>
    /// Base form of the add-in's WinForms windows (palettes, progress and modal dialogs).
    /// </summary>
    public class CommonForm : Form
    {
        /// <summary>
        /// Takes the system's message font, so the form's text follows the host's font settings;
        /// the palettes call it again when the application options change.
        /// </summary>
        protected void UpdateFont()
        {
            Font = SystemFonts.MessageBoxFont;
        }
    }
}
