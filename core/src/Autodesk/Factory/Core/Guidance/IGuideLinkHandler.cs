// The product's own guide link contract (missing from the sources), from FactoryGuide.
namespace Autodesk.Factory.Core.Guidance
{
    public interface IGuideLinkHandler
    {
        void ExternalLinkClicked(string path);
    }
}
