// The product's own filter of the files a file-management step takes (missing from the sources):
// the two flags part 009's native glue sets.
namespace Autodesk.Factory.FileManagementSystem.Common
{
    public class FactoryFileFilterSetting
    {
        /// <summary>Whether the file the step is asked about is taken itself, not only its references.</summary>
        public bool IncludePrimaryFile { get; set; }

        /// <summary>Whether asset instance files among the references are taken.</summary>
        public bool IncludeAssetInstanceFile { get; set; }
    }
}
