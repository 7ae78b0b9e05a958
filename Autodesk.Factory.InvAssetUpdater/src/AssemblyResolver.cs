using System;
using System.Reflection;
using System.Diagnostics;
using System.IO;

namespace Autodesk.Factory.InvAssetUpdater
{
	/// <summary> A simple utility class which helps in finding and loading iLogic deployed assemblies into external processes. </summary>
	/// <remarks> Register just before COM server connect, Unregister just after disconnect/close document/etc.</remarks>
	public static class AssemblyResolver
	{
		//This method registers the event handler
		public static void Register()
		{
			// Call this before connecting to the server, so that assemblies requested during the
			// connection can be found by the handler.
			AppDomain currentDomain = AppDomain.CurrentDomain;
			//Catch Assembly not found errors
			currentDomain.AssemblyResolve += new ResolveEventHandler(iLogicResolveEventHandler);
		}

		/// <summary>
		/// Removing a newly created delegate still works, because delegates with the same target
		/// and method compare equal. Repeated calls after the first do nothing.
		/// </summary>
		public static void UnRegister()
		{
			AppDomain currentDomain = AppDomain.CurrentDomain;
			currentDomain.AssemblyResolve -= new ResolveEventHandler(iLogicResolveEventHandler);
		}

		//This is the handler for the AssemblyResolve event
		//It tries to load the assemblies it can not find
		public static Assembly iLogicResolveEventHandler(object sender, ResolveEventArgs args)
		{
			// The runtime raises this event only after its own probing fails. Returning null lets
			// the original load failure surface to the caller.
			AppDomain currentDomain = System.AppDomain.CurrentDomain;
			Trace.WriteLine("Name = " + args.Name + ", Domain = " + currentDomain.FriendlyName,
								"iLogicResolveEventHandler");

			// Find the requested assembly name
			AssemblyName assyToLoad = new AssemblyName(args.Name);
			Assembly loadedAssy = null;

			// Find the Inventor Server Bin folder
			string invServerBinFolder = Path.Combine(
				Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
				@"Inventor Server\Bin");

			// Discover the assembly filename and full path
			string assyFilename = assyToLoad.Name + ".dll";
			// Only the iLogic and Office interop names listed in ShouldHandleAssembly are looked
			// up. Every other name falls through and null is returned.
			if (ShouldHandleAssembly(assyFilename))
			{
				try
				{
					// The path is resolved next to this executable rather than from the process
					// working directory. It matches the folder Program passes to SetDllDirectory.
					string assyFullPathFile = Path.Combine(invServerBinFolder, assyFilename);
					if (File.Exists(assyFullPathFile))
					{
						Trace.WriteLine("Attempting to load assembly " + assyFullPathFile, "iLogicResolveEventHandler");
						// If the load throws, the exception is swallowed and null is returned, the
						// same as when the file is absent.
						loadedAssy = Assembly.LoadFrom(assyFullPathFile);
					}
				}
				catch (Exception)
				{
					// Ignore load errors
				}
			}

			if (loadedAssy != null)
			{
				Trace.WriteLine(
					" ==> Resolved '" + assyToLoad.Name
					+ "' to '" + loadedAssy.FullName + "'",
					"iLogicResolveEventHandler");
			}

			return loadedAssy;
		}

		private static bool ShouldHandleAssembly(string assyFileName)
		{
			// The comparisons ignore case, so "autodesk.ilogic.core.dll" also matches.
			return assyFileName.StartsWith("Autodesk.iLogic.", StringComparison.InvariantCultureIgnoreCase)
				   || assyFileName.Equals("Microsoft.Office.Interop.Excel.dll", StringComparison.InvariantCultureIgnoreCase)
				   || assyFileName.Equals("Office.dll", StringComparison.InvariantCultureIgnoreCase)
				   || assyFileName.Equals("Microsoft.Vbe.Interop.dll", StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
