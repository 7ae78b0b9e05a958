// The product's asset-chaining style (missing from the sources). Part 009's native glue only holds it
// in GCHandles for its native asset-chain commands; no member of it is used in the sources.
namespace Autodesk.Factory.Core.AssetChaining
{
    public class ChainingStyle
    {
    }
}
