// Stand-in for the product's use of Inventor Apprentice (Inventor's file reader), which is not
// here: no Inventor file can be opened, so none is found to be an asset instance.
using System.IO;

namespace Autodesk.Factory.Interop.Apprentice
{
    public static class ApprenticeServer
    {
        public static bool IsFactoryAssetInstanceFile(FileInfo file) => false;
    }
}
