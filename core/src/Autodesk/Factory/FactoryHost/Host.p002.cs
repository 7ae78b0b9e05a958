namespace Autodesk.Factory.FactoryHost
{
    public static partial class Host
    {
    }
}
