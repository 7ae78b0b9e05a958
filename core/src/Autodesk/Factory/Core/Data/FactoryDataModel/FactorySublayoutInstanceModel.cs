using System;
using System.IO;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// A sub-layout (another layout file placed in this one) as an instance of the layout.
    /// SublayoutFilePath may be relative to the host layout's folder.
    /// </summary>
    public class FactorySublayoutInstanceModel : FactoryInstance
    {
        public FactorySublayoutInstanceModel()
        {
        }

        public FactorySublayoutInstanceModel(FactorySublayoutInstanceModel other)
            : base(other)
        {
            SublayoutFilePath = other.SublayoutFilePath;
        }

        public string SublayoutFilePath { get; set; }

        /// <summary>
        /// The sub-layout's full path: SublayoutFilePath as is when rooted, else resolved against
        /// the folder of the host layout file.
        /// </summary>
        public string GetSublayoutFullPath(string hostLayoutFilePath)
        {
            if (string.IsNullOrEmpty(SublayoutFilePath) || Path.IsPathRooted(SublayoutFilePath) || string.IsNullOrEmpty(hostLayoutFilePath))
            {
                return SublayoutFilePath;
            }
            string folder = Path.GetDirectoryName(hostLayoutFilePath);
            return Path.GetFullPath(Path.Combine(folder, SublayoutFilePath));
        }
    }
}
