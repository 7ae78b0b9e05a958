using Inventor;

namespace Autodesk.Factory.Design.AssetPublish.Utilities
{
    public partial class FDPublishUtilities
    {
        /// <summary>
        /// The DWF is made by the wrapped utility, like the other outputs this class does not fix.
        /// </summary>
        public bool GenerateDWF(Document document, string dwfFileFullName)
        {
            return this.RealPublishUtilities.GenerateDWF(document, dwfFileFullName);
        }
    }
}
