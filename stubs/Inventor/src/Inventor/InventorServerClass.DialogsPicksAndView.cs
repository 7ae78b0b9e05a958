// Stand-in for the Inventor API: file dialogs and picks of the in-memory application (the host program sets
// the answers they give) and its view.
namespace Inventor
{
    public partial class InventorServerClass
    {
        /// <summary>The path the next file dialogs answer with; null or empty stands for Cancel.</summary>
        public string FileDialogAnswer { get; set; }

        /// <summary>The planar face the next picks answer with, given by its plane; null stands for Esc.</summary>
        public Plane PickAnswer
        {
            get { return ((CommandManagerObject)CommandManager).PickAnswer; }
            set { ((CommandManagerObject)CommandManager).PickAnswer = value; }
        }

        private readonly ViewObject m_view = new ViewObject();

        /// <summary>The one view of the active document; none without an open document.</summary>
        public virtual View ActiveView => m_documents.Active == null ? null : m_view;

        public virtual void CreateFileDialog(out FileDialog Dialog)
        {
            Dialog = new FileDialogObject(this);
        }
    }
}
