using Autodesk.Factory.Core.Data.Interfaces;

namespace Autodesk.Factory.FactoryHost
{
    /// <summary>
    /// The services of the host application the factory libraries run in, set by the host's
    /// plug-in when it starts (and swapped for the length of an operation by a context swapper).
    /// </summary>
    public static partial class Host
    {
        public static IStringValueConverter StringValueConverter { get; set; }

        public static IFactoryModelUtility FactoryDataModelHandler { get; set; }

        public static IHostApplicationUtility HostApplicationUtility { get; set; }
    }
}
