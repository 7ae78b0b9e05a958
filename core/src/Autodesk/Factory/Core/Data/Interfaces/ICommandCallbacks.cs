// The product's own command callback interface (missing from the sources). Part 007's native glue
// only holds it in GCHandles for its native commands; no member of it is called in the sources.
namespace Autodesk.Factory.Core.Data.Interfaces
{
    public interface ICommandCallbacks
    {
    }
}
