// The product's own asset instance model: the member part 008 uses (missing from the sources).
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class FactoryAssetInstanceModel
    {
        /// <summary>The host object the instance stands for (in the Inventor host, its ComponentOccurrence).</summary>
        public object NativeObject { get; set; }
    }
}
