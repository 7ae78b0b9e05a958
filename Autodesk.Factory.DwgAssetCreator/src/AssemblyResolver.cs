using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;

// Reference: Problem Solving discussion
// This is necessary to during the initialization of the packaged Inventor-ObjectBRW-Factory dwgAssetCreator
namespace Autodesk.Factory.DwgAssetCreator
{
    /// <summary>
    /// Resolves only a fixed set of optional assemblies from the "Inventor Server\Bin" folder
    /// beside this executable. Any other name is left to other handlers, or the load fails as
    /// usual.
    /// </summary>
    public static class AssemblyResolver
    {
        // Register the ilogic handler for AppDomain.AssemblyResolve
        public static void Register()
        {
            // Each call adds one more subscription and UnRegister removes one, so calls should
            // stay paired.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(iLogicResolveEventHandler);
        }

        // Unregister the ilogic handler for AppDomain.AssemblyResolve
        public static void UnRegister()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(iLogicResolveEventHandler);
        }

        /// <summary>
        /// Event Handler from AppDomain.CurrentDomain.AssemblyResolve is fired when the CLR cannot resolve assembly references when the Assembly.Load is called.
        /// There are many "optional" assemblies packaged with Inventor and it is expected that in some usage the optional assemblies will be missing
        /// from the bundled deliverables. The early exit implemented here helps minimized (but not eliminate) these failed searches. As eluded in the
        /// Reference note, there may have been better better ways to accomplished this component during the initialization for our Inventor-ObjectBRW-Factory,
        /// however without any knowledge about the design recommendations, this approach is implemented.
        /// </summary>
        public static Assembly iLogicResolveEventHandler(object sender, ResolveEventArgs args)
        {
            var domain = AppDomain.CurrentDomain;
            Trace.WriteLine("Name = " + args.Name + ", Domain = " + domain.FriendlyName, "iLogicResolveEventHandler");

            // initialize the file name from the event args and convert into an AssemblyName so we can access its parts
            var requestedAssemblyName = new AssemblyName(args.Name);
            Assembly requestedAssembly = null;
            // The search path is based on this executable's own location, not on the working
            // directory.
            string assyFileSearchPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Inventor Server\\Bin");
            // Only the simple name is used, so the version, culture and public key token of the
            // request are ignored. Any file with a matching name in the folder is loaded.
            string assyFileName = requestedAssemblyName.Name + ".dll";

            // only attempt to load if the assembly has a chance of being in the Inventor server Bin directory
            if (ShouldHandleAssembly(assyFileName))
            {
                // A load error is swallowed, so the handler returns null and the runtime reports
                // the original resolve failure rather than a new exception.
                try
                {
                    string assyFilePath = Path.Combine(assyFileSearchPath, assyFileName);
                    if (File.Exists(assyFilePath))
                    {
                        Trace.WriteLine("Attempting to load assembly " + assyFilePath, "iLogicResolveEventHandler");
                        // LoadFrom uses the load-from context, so this assembly's own dependencies
                        // are also probed in its folder.
                        requestedAssembly = Assembly.LoadFrom(assyFilePath);
                    }
                }
                catch (Exception)
                {
                    // Just proceed...
                }
            }

            if (requestedAssembly != null)
            {
                Trace.WriteLine(" ==> Resolved '" + requestedAssemblyName.Name + "' to '" + requestedAssembly.FullName + "'", "iLogicResolveEventHandler");
            }

            // Null tells the runtime that this handler did not resolve the request.
            return requestedAssembly;
        }

        // Examine the given assembly file name to determine if we should try to handle resolving it in our iLogicResolveEventHandler
        private static bool ShouldHandleAssembly(string assyFileName)
        {
            // First filter for the assemblies that we need our AssemblyResolver to resolve
            bool shouldHandleThisAssembly =
                assyFileName.StartsWith("Autodesk.iLogic.", StringComparison.InvariantCultureIgnoreCase) || // Handle all iLogic optional assemblies that ship with Inventor
                assyFileName.Equals("Microsoft.Office.Interop.Excel.dll", StringComparison.InvariantCultureIgnoreCase) || // The Excel interop assembly
                assyFileName.Equals("Office.dll", StringComparison.InvariantCultureIgnoreCase) || // The Microsoft Office Interop 
                assyFileName.Equals("Microsoft.Vbe.Interop.dll", StringComparison.InvariantCultureIgnoreCase); // The Microsoft Office Visual Basic for Applications Extensibility 

            // Names are compared with ".dll" appended, so a request for "Office" matches
            // "Office.dll". The prefix test covers every Autodesk.iLogic.* assembly.
            return shouldHandleThisAssembly;
        }
    }
}
