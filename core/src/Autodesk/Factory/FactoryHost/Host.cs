// The product's own host registry (missing from the sources): the host add-in sets its handlers here.
namespace Autodesk.Factory.FactoryHost
{
    public static partial class Host
    {
        public static IFactoryDataModelHandler FactoryDataModelHandler { get; set; }
    }
}
