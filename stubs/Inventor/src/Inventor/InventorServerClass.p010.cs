// Stand-in for the Inventor API: file dialogs of the in-memory application; the host program sets the
// answer they give.
namespace Inventor
{
    public partial class InventorServerClass
    {
        /// <summary>The path the next file dialogs answer with; null or empty stands for Cancel.</summary>
        public string FileDialogAnswer { get; set; }

        public virtual void CreateFileDialog(out FileDialog Dialog)
        {
            Dialog = new FileDialogObject(this);
        }
    }
}
