// The product's own family: where its component file is (the component named in the family file,
// in the family's folder).
using System.IO;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Family
    {
        public string ComponentFilePath => DirectoryPath == null || Component == null ? Component : Path.Combine(DirectoryPath, Component);

        public string ComponentDirectoryPath => ComponentFilePath == null ? DirectoryPath : Path.GetDirectoryName(ComponentFilePath);
    }
}
