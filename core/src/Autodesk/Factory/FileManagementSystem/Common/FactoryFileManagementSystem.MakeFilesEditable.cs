using System.Linq;

namespace Autodesk.Factory.FileManagementSystem.Common
{
    public static partial class FactoryFileManagementSystem
    {
        /// <summary>Makes every file editable; true only when all of them are.</summary>
        public static bool MakeFilesEditable(string[] fullFileNames, bool interactive)
        {
            return fullFileNames.Select(f => MakeFileEditable(f, interactive)).ToList().All(done => done);
        }
    }
}
