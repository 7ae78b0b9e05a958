// Stand-in for the product's about box (a host dialog, missing from the sources): a plain message box
// with the add-in library's name and version, so the about command runs.
namespace Autodesk.Factory.Core.Wpf.Dialogs
{
    public static class FactoryAboutBox
    {
        /// <summary>Shows the about box and returns when it is closed.</summary>
        public static void ShowModal()
        {
            var name = typeof(FactoryAboutBox).Assembly.GetName();
            System.Windows.Forms.MessageBox.Show($"{name.Name} {name.Version}", "About");
        }
    }
}
