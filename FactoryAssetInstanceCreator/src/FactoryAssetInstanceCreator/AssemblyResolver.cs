/*
 * Finds assemblies the runtime cannot locate by itself, looking in the Inventor Server Bin folder
 * beside the executable. Register adds the resolve handler to the current AppDomain and UnRegister
 * removes it. The handler only answers for a fixed set of file names, loading either the DLL or
 * its satellite resource assembly from a culture subfolder, and returns null for everything else.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Threading;

namespace FactoryAssetInstanceCreator
{
    public static class AssemblyResolver
    {
        public static void Register()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(iLogicResolveEventHandler);
        }

        public static void UnRegister()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(iLogicResolveEventHandler);
        }

        public static Assembly iLogicResolveEventHandler(Object sender, ResolveEventArgs args)
        {
            AppDomain curDomain = AppDomain.CurrentDomain;
            Trace.WriteLine("Name = " + args.Name + ", Domain = " + curDomain.FriendlyName, "iLogicResolveEventHandler");

            AssemblyName aName = new AssemblyName(args.Name);
            Assembly foundAssembly = null;

            // Built from the executing assembly's location rather than the working directory, so
            // the lookup does not depend on where the process was started.
            string InventorServerBasePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"Inventor Server\Bin");
            string assyName = aName.Name + ".dll";

            if (ShouldHandleAssembly(assyName))
            {
                try
                {
                    // first try to see if the assembly exists in Inventors installation folder, need to check for the correct culture folder also
                    string assyPath = Path.Combine(InventorServerBasePath, assyName);
                    // Requires ".resources" after the first character, marking a satellite
                    // assembly. Example: with UI culture de-DE, a request for
                    // "Autodesk.iLogic.X.resources" is looked up as
                    // Bin\de-DE\Autodesk.iLogic.X.resources.dll. The culture comes from Program,
                    // which sets it from Inventor.ini.
                    if (aName.Name.IndexOf(".resources", StringComparison.InvariantCultureIgnoreCase) > 0)
                    {
                        assyPath = Path.Combine(InventorServerBasePath, Thread.CurrentThread.CurrentUICulture.Name, assyName);
                    }
                    if (File.Exists(assyPath))
                    {
                        Trace.WriteLine("Attempting to load assembly " + assyPath, "iLogicResolveEventHandler");
                        // LoadFrom uses the load-from context, so the loaded assembly's own
                        // dependencies can also be probed in its folder.
                        foundAssembly = Assembly.LoadFrom(assyPath);
                    }
                }
                catch (Exception)
                {
                    // unable to find this assembly ignore and continue
                }
            }

            // A null result lets the runtime go on to any other handler or raise its usual load
            // failure.
            if (foundAssembly != null)
            {
                Trace.WriteLine(" ==> Resolved '" + aName.Name + "' to '" + foundAssembly.FullName + "'", "iLogicResolveEventHandler");
            }

            return foundAssembly;
        }

        /// <summary>
        /// Receives the name with ".dll" already appended. "Autodesk.iLogic." matches as a prefix,
        /// while the three Office interop names must match exactly, ignoring case.
        /// </summary>
        private static bool ShouldHandleAssembly(String assyFileName)
        {
            return assyFileName.StartsWith("Autodesk.iLogic.", StringComparison.InvariantCultureIgnoreCase)
                || assyFileName.Equals("Microsoft.Office.Interop.Excel.dll", StringComparison.InvariantCultureIgnoreCase)
                || assyFileName.Equals("Office.dll", StringComparison.InvariantCultureIgnoreCase)
                || assyFileName.Equals("Microsoft.Vbe.Interop.dll", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
