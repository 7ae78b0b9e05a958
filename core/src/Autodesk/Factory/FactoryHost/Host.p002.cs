namespace Autodesk.Factory.FactoryHost
{
    public static partial class Host
    {
        public static IHostApplicationUtility HostApplicationUtility { get; set; }
    }
}
