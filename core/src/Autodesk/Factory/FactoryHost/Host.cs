// The product's own host registry (missing from the sources): the host add-in sets its handlers here.
using Autodesk.Factory.Core.Data.Interfaces;

namespace Autodesk.Factory.FactoryHost
{
    public static partial class Host
    {
        public static IFactoryModelUtility FactoryDataModelHandler { get; set; }

        public static IHostApplicationUtility HostApplicationUtility { get; set; }

        public static IStringValueConverter StringValueConverter { get; set; }
    }
}
