// Stand-in for the Inventor API: the server adds the add-ins that need its documents.
namespace Inventor
{
    internal partial class ApplicationAddInsObject
    {
        internal void Add(ApplicationAddIn addIn) => m_addIns.Add(addIn);
    }
}
