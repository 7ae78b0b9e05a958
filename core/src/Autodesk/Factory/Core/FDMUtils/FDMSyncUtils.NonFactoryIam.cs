using System.IO;

namespace Autodesk.Factory.Core.FDMUtils
{
    public static partial class FDMSyncUtils
    {
        /// <summary>The assembly of the layout's non-factory 3D content, beside the layout: "name_NonFactory3D.iam".</summary>
        public static string GenerateNonFactoryIamName(string layoutFileName) =>
            Path.Combine(Path.GetDirectoryName(layoutFileName) ?? string.Empty, Path.GetFileNameWithoutExtension(layoutFileName) + NonFactorySuffix + ".iam");
    }
}
