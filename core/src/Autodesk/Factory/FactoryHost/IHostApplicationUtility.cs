// The product's own host application contract (missing from the sources): what part 008 asks of it.
namespace Autodesk.Factory.FactoryHost
{
    public partial interface IHostApplicationUtility
    {
        /// <summary>Whether the host can show asset properties in the CAD view (the palettes offer it then).</summary>
        bool DisplayInCADSupported { get; }
    }
}
