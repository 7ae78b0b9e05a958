using System;
using Autodesk.Factory.AssetUpdateAgent.FamilyUpdate;

namespace Autodesk.Factory.AssetUpdateAgent
{
    /// <summary>
    /// Start of the asset update agent (its own Main is not among the sources): connects to the
    /// Inventor server as the other out-of-process programs do and refreshes the Family.xml of each
    /// asset folder named on the command line. Returns 5 on success, 0 on error.
    /// </summary>
    internal class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            try
            {
                if (args.Length == 0)
                    throw new ArgumentException("Usage: Autodesk.Factory.AssetUpdateAgent.exe <asset folder>...");

                Inventor.InventorServer server = new Inventor.InventorServerClass();
                server.LicenseResponse(server.LicenseChallenge() + "I Accept AssetUpdateAgent Application");

                foreach (string assetFolder in args)
                    AssetFamilyUpdateUtil.PopulateParametersInFamily(server, assetFolder);
                return 5;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                return 0;
            }
        }
    }
}
