using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Text;
using System.Threading;


using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Common.MachineKit;

using NativeObject = Inventor.Document;

using InventorFactoryUtility;

namespace Autodesk.Factory.InvAssetUpdater
{
	/// <summary>
	/// Inventor Factory server application for updating OLE links and retrieving the asset connector class name from an Inventor doc file.  
	/// </summary>
	class Program
	{
		/// <summary>
		/// Maps the DefaultLanguage codes found in Inventor.ini to .NET culture names. A code not
		/// listed here makes SetUICultureFromInventorIniFile fail, which stops initialization.
		/// </summary>
		public static readonly Dictionary<string, string> InventorLanguages = new Dictionary<string, string>
			{
				{ "ENU", "en-US" }, 
				{ "CHS", "zh-CN" },
				{ "CHT", "zh-TW" }, 
				{ "CSY", "cs-CZ" }, 
				{ "DEU", "de-DE" }, 
				{ "FRA", "fr-FR" }, 
				{ "ESP", "es-ES" }, 
				{ "ITA", "it-IT" }, 
				{ "JPN", "ja-JP" }, 
				{ "KOR", "ko-KR" }, 
				{ "PLK", "pl-PL" }, 
				{ "PTB", "pt-BR" }, 
				{ "RUS", "ru-RU" },
			};

		//====================================
		//INSTANCE FIELDS
		private Inventor.InventorServer m_serverApp; //Instance of the Inventor Server application

		private string m_InventorServerDir;

		private string m_componentFilePath;
		private string m_oldAssetName;

		private TextWriterTraceListener m_InvAssetUpdaterListener;
		private string m_TraceFile;

		/// <summary>Which tasks this processor will execute.</summary>
		public TaskOption CurrentTaskOption{ get; set; }

		//====================================
		/// <summary>Main program loop.</summary>
		static int exitCode;
		[STAThread]
		static int Main(string[] args)
		{
			try
			{
				Program invAssetUpdater = new Program(args);

				try
				{
					string theExecFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					invAssetUpdater.m_InventorServerDir = System.IO.Path.Combine(theExecFolder,
						@"Inventor Server\Bin");

					// This must run before the COM server is created, so that native DLLs in the
					// Inventor Server Bin folder can be found.
					WinAPI.SetDllDirectory(invAssetUpdater.m_InventorServerDir);
					// The listener is added before the first LogMessage call, so the PATH entry
					// reaches the trace file.
					invAssetUpdater.SetupTraceListener();

					LogMessage(Environment.GetEnvironmentVariable("PATH"));


					invAssetUpdater.InitializeLibraries();

					// The value of CurrentTaskOption is set only by ProcessArgs. One argument
					// retrieves the connector class name, and two arguments update links.
					switch (invAssetUpdater.CurrentTaskOption)
					{
					case TaskOption.UpdateOLDLinks:
						invAssetUpdater.UpdateOLELinks();
						break;

					case TaskOption.RetriveConnectorClassPath:
						string pathName = invAssetUpdater.GetConnectorClassName();
						if (string.IsNullOrEmpty(pathName))
						{
							// "Null" is printed so that callers reading stdout always get a line,
							// even when the file is missing or has no name stored.
							pathName = "Null";
						}
						// UTF-8 keeps non-ASCII class names intact for the process reading stdout.
						Console.OutputEncoding = System.Text.Encoding.UTF8;
						Console.WriteLine(pathName);
						break;
					}

					// processing passed. don't end file using errors flag
					invAssetUpdater.CloseTraceListener(false);

					//return value foriLogic trigger.
					exitCode = 5;
					// The caller treats 5 as success and 0 as failure.
					return exitCode;
				}
				catch (Exception ex)
				{
					LogMessage(ex.Message);
					invAssetUpdater.CloseTraceListener(true);

					//return value foriLogic trigger.
					exitCode = 0;
					return exitCode;
				}
				finally
				{
					LogMessage("In InvAssetUpdater Cleanup");
					try
					{
						// CleanUp runs on both the success path and the failure path. Any
						// exception it throws is discarded.
						invAssetUpdater.CleanUp();
					}
					catch
					{
						//if cleanup fails we are exiting anyway
					}
					
					LogMessage("Finished InvAssetUpdater Cleanup");
				}
			}
			catch (Exception ex2)
			{
				Console.Error.WriteLine( "** Exception occurred during processing:  program arguments:\n"
										+ ex2.ToString());
				Console.Error.WriteLine(" - InvAssetUpdater returning Exit Code:  0");

				//return value foriLogic trigger.
				exitCode = 0;
				return exitCode;
			}
			finally
			{
				// The process is ended here after every run, whether it succeeded or failed, with exitCode.
				Environment.Exit(exitCode);
			}
		}

		//====================================
		//CONSTRUCTORS
		private Program(string[] args)
		{
			//Initialize Program member variables from program arguments
			ProcessArgs(args);
		}

		/// <summary>
		/// Initialize class member variables from program arguments.
		/// </summary>
		/// <param name="args">program argument strings</param>
		void ProcessArgs(string[] args)
		{
			// There is exactly one mode per argument count. Any other count throws before any
			// setup is done, which lands in the outer catch and produces exit code 0.
			if (args.Length == 1)
			{
				this.m_componentFilePath = args[0];
				this.CurrentTaskOption = TaskOption.RetriveConnectorClassPath;
			}
			else if (args.Length == 2)
			{
				this.m_componentFilePath = args[0];
				this.m_oldAssetName = args[1];
				this.CurrentTaskOption = TaskOption.UpdateOLDLinks;
			}
			else
			{
				throw new ArgumentException("Invalid number of arguments");
			}
		}

		private void UpdateOLELinks()
		{
			InvAssetOLELinksUtility oleUtility = new InvAssetOLELinksUtility();
			oleUtility.UpdateOLELinks(m_serverApp, m_componentFilePath, m_oldAssetName);
		}

		private string GetConnectorClassName()
		{
			if (!File.Exists(this.m_componentFilePath))
			{
				return string.Empty;
			}

			// The document is opened invisibly (false) and is always closed in the finally block.
			NativeObject invDocument = m_serverApp.Documents.Open(this.m_componentFilePath, false);

			try
			{
				AssetConnectorInformation info = new AssetConnectorInformation(invDocument);
				info.Read();

				return info.ConnectorClassName;
			}
			catch (Exception ex)
			{
			}
			finally
			{
				invDocument.Close(true);
			}

			return string.Empty;
		}

		//====================================
		//PRIVATE INSTANCE METHODS

		/// <summary>Read "DefaultLanguage" key from Inventor.ini file in the Inventor Server Bin directory.</summary>
		/// <remarks>Read "DefaultLanguage" key from Inventor.ini file in the Inventor Server Bin directory.
		/// Set this process' UI culture to the corresponding language so that 
		/// numeric parsing works properly and enums (e.g. ObjectTypeEnum, PartFeatureOperationEnum, etc) are localized. 
		/// Must be called before any of Inventor API calls are made.
		/// </remarks>
		bool SetUICultureFromInventorIniFile()
		{
			bool success = false;
			const int stringLen = 200;
			const string iniSection = "Autodesk Inventor Installation Options";
			const string iniLanguageKey = "DefaultLanguage";
			string inventorIniFile = Path.Combine(m_InventorServerDir, "Inventor.ini");

			if (File.Exists(inventorIniFile))
			{
				try
				{
					StringBuilder iniLanguageVal = new StringBuilder(stringLen);

					// The buffer is capped at 200 characters. A missing key yields the empty
					// default and a result of 0.
					int resultCode = WinAPI.GetPrivateProfileString(iniSection, iniLanguageKey, "", iniLanguageVal, stringLen, inventorIniFile);

					if (resultCode > 0)
					{
						LogMessage("DefaultLanguage read from Inventor.ini file is: {0}", iniLanguageVal.ToString());

						// An unknown code throws KeyNotFoundException here. It is caught below,
						// and the method returns false.
						string uiCultureName = InventorLanguages[iniLanguageVal.ToString()];
						LogMessage("Setting the CurrentUICulture to: {0}", uiCultureName);
						// This must happen before any Inventor API call so that localized enums
						// and numeric parsing follow the server's language.
						Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(uiCultureName);

						success = true;
					}
					else
					{
						LogMessage("Unable to read {0} key from Inventor.ini file!", iniLanguageKey);
					}
				}
				catch (Exception ex)
				{
					LogMessage("Encountered exception when attempting to set CurrentUICulture\n" + ex.ToString());
					success = false;
				}
			}
			else
			{
				LogMessage("The Inventor Server Inventor.ini file doesn't exist: {0}", inventorIniFile);
			}
			return success;
		}

		/// <summary>Register the assembly resolver, set the UI culture and connect to Inventor Server</summary>
		void InitializeLibraries()
		{
			AssemblyResolver.Register();
			// The order is resolver, then culture, then connection. A culture failure aborts
			// before the server is created.
			if (!this.SetUICultureFromInventorIniFile())
			{
				throw new System.ApplicationException("Encountered problems when attempting to set the CurrentUICulture for this process.");
			}

			ConnectToInventorServer();
		}

		/// <summary>Connect to Inventor Server and log app version.</summary>
		void ConnectToInventorServer()
		{
			// Launch Inventor as this project's architecture
			Guid clsidInventorServer = 
						 new System.Guid("3FC94EB5-AEBD-4F3F-A2A4-B6CE57113C01");   //Inventor Server Object
			// The server is created through its CLSID, using the bitness of this process.
			m_serverApp = new Inventor.InventorServerClass(); // no COM here: made directly, as 015 does


			// Solve the license challenge-response authentication and let Inventor Server know who we are
			string licChallenge = m_serverApp.LicenseChallenge() + "I Accept InvAssetUpdater Application";
			// The server expects its challenge string with the acceptance phrase appended before
			// it allows API use.
			m_serverApp.LicenseResponse(licChallenge);

			// Log connected Inventor Server application version
			string invServerAppVersion = m_serverApp.SoftwareVersion.DisplayName;
			LogMessage(
				"Connected to Inventor Server\n" +
				" Version: {0}\n",
				invServerAppVersion);

		}

		private static void LogMessage(string message, params object[] args)
		{
			// Without args the message is not formatted, so braces in the text (such as in PATH)
			// are safe.
			string formattedMessage = args.Length == 0 ? message : string.Format(message, args);
			Trace.WriteLine( string.Format("{0}: {1}", Process.GetCurrentProcess().Id, formattedMessage));
		}

		private void SetupTraceListener()
		{
			this.m_TraceFile = "AssetUpdater" + ".trace";
			// The file name is relative, so the trace file is written to the current working
			// directory.
			this.m_InvAssetUpdaterListener = new TextWriterTraceListener(m_TraceFile, "InvAssetUpdaterListener");

			this.m_InvAssetUpdaterListener.WriteLine(DateTime.Now.ToString());
			this.m_InvAssetUpdaterListener.WriteLine("");

			Trace.Listeners.Add(m_InvAssetUpdaterListener);
			// AutoFlush writes every line immediately, so the log survives the forced exit.
			Trace.AutoFlush = true; //Format and flush to output file on println()
		}

		private void CleanUp()
		{
			// Delete the trace file
			if (System.IO.File.Exists(this.m_TraceFile))
			{
				// The trace file is removed on every run once cleanup is reached.
				System.IO.File.Delete(m_TraceFile);
			}

			AssemblyResolver.UnRegister();

			m_serverApp = null;

			// Necessary call to free files locked by InvServerApp instance:
			GC.Collect();
			// Releasing the COM references and running finalizers frees the files locked by the
			// server instance.
			GC.WaitForPendingFinalizers();
		}

		private void CloseTraceListener(bool bErrorOccurred)
		{
			if (!bErrorOccurred)
			{
				this.m_InvAssetUpdaterListener.WriteLine("Ending Inventor asset updater Process...");
			}
			this.m_InvAssetUpdaterListener.WriteLine("================================\n");
			// The listener is closed and then removed, so later Trace output no longer goes to the
			// file.
			this.m_InvAssetUpdaterListener.Close();
			Trace.Listeners.Remove(m_InvAssetUpdaterListener);
		}

	}

	internal enum TaskOption	{
		Unknown=0,
		UpdateOLDLinks=1,
		RetriveConnectorClassPath=2
	};

}
