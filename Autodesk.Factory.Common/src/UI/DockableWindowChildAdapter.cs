// Palette helper (missing from the sources): makes a form a borderless child that fills the
// host's dockable window it is put in.
using System.Windows.Forms;

namespace Autodesk.Factory.Common.UI
{
    public static class DockableWindowChildAdapter
    {
        public static void AdaptToDockableWindow(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.ShowInTaskbar = false;
            form.Dock = DockStyle.Fill;
        }
    }
}
