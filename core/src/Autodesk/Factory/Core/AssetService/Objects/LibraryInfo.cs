// The product's own asset library record (missing from the sources): a named library folder.
namespace Autodesk.Factory.Core.AssetService.Objects
{
    public class LibraryInfo
    {
        public LibraryInfo(string name, string path, bool isSystem = false)
        {
            Name = name; Path = path; IsSystem = isSystem;
        }

        public string Name { get; }
        public string Path { get; }
        /// <summary>The product's own (system) library, whose connector classes are listed apart.</summary>
        public bool IsSystem { get; }
    }
}
