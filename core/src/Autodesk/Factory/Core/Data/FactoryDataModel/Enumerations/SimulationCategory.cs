// The product's own simulation category kinds (missing from the sources), from their callers.
namespace Autodesk.Factory.Core.Data.FactoryDataModel.Enumerations
{
    public enum SimulationCategory
    {
        NotSet,
        Processor,
        Source,
        Buffer,
        Operator,
        EndProduct
    }
}
