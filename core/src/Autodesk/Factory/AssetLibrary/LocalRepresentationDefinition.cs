// The product's own asset library (missing from the sources): an asset's model file in a library folder.
using Autodesk.Factory.FactoryApiCurrency;
using Autodesk.Factory.FactoryApiCurrency.AssetLibrary;

namespace Autodesk.Factory.AssetLibrary
{
    public class LocalRepresentationDefinition : IRepresentationDefinition, IRepresentationContentPiece
    {
        public LocalRepresentationDefinition(FactoryApiFormat format, string absolutePath)
        {
            Format = format;
            AbsolutePath = absolutePath;
        }

        public FactoryApiFormat Format { get; }
        public string AbsolutePath { get; }
        public IRepresentationContentPiece RootContentPiece => this;
    }
}
