namespace Autodesk.Factory.Core.Properties
{
    /// <summary>User-visible strings of the core: the publish progress of variants.</summary>
    public static partial class Resource
    {
        public static string PublishProgress_DWG_VariantsCompleteMessage => "{0} of {1} variants complete";
    }
}
