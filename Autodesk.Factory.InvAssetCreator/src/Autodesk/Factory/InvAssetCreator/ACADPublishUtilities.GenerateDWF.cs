// The other half of ACADPublishUtilities (missing from the sources): the publish utilities it wraps,
// and the step it hands on unchanged (the DWF of the document).
using Autodesk.Factory.Core.AssetPublish.Utilities;

namespace Autodesk.Factory.InvAssetCreator
{
    public partial class ACADPublishUtilities : IPublishUtilities
    {
        public IPublishUtilities RealPublishUtilities { get; private set; }

        public bool GenerateDWF(Inventor.Document document, string dwfFileFullName)
        {
            return RealPublishUtilities.GenerateDWF(document, dwfFileFullName);
        }
    }
}
