// The product's own host application contract: what its callers ask of it (missing from the sources).
namespace Autodesk.Factory.FactoryHost
{
    public partial interface IHostApplicationUtility
    {
        /// <summary>Creates (and saves) an empty layout file at that path; gives the host's document.</summary>
        object CreateLayoutFile(string filePath, string templateFilePath, bool visible);
    }
}
