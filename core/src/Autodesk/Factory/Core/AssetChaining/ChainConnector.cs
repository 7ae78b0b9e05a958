// The product's own asset chaining (missing from the sources): the connector of a chain member a
// segment starts or ends at (by its name on the family).
namespace Autodesk.Factory.Core.AssetChaining
{
    public class ChainConnector
    {
        public string FamilyConnector { get; set; }
    }
}
