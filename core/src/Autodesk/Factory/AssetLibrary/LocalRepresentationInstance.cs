using Autodesk.Factory.FactoryApiCurrency;
using Autodesk.Factory.FactoryApiCurrency.AssetLibrary;

namespace Autodesk.Factory.AssetLibrary
{
    /// <summary>An asset instance whose root file is a file of the local asset library (none without a path: the placeholder for a request with no file).</summary>
    public class LocalRepresentationInstance : IRepresentationInstance, IRepresentationContentPiece
    {
        public LocalRepresentationInstance(string instanceId, FactoryApiFormat format, string absolutePath)
        { InstanceID = instanceId; Format = format; AbsolutePath = absolutePath; }
        public string InstanceID { get; }
        public FactoryApiFormat Format { get; }
        public string AbsolutePath { get; }
        public IRepresentationContentPiece RootContentPiece => AbsolutePath == null ? null : this;
    }
}
