using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Collections.Generic;

using DDExtensions = Autodesk.Factory.Core.Misc.Extensions;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Dwg;
using Autodesk.Factory.Core.Misc;
using InventorFactoryUtility;
using Inventor;

namespace Autodesk.Factory.DwgAssetCreator
{
    /// <summary>
    /// This executable provides the interface into InventorServer-based infrastructure to enable Inventor to publish 
    /// DWG documents for DDAssetCreator.
    /// </summary>
    class Program
    {
        private Inventor.InventorServer m_serverApp;

        // input and output files
        private string m_inputfileName;
        private string m_variantTraceFile;
        private string m_variantExitStatusFile;

        private string m_InventorServerDir;

        Publish2dDWGOptions m_options2d;

        /// <summary>
        /// Defines the mapping from the Inventor.ini language identifiers to the appropriate .NET culture string to be used when
        /// setting the CurrentUICulture for the DwgAssetCreator process in order to properly translate the message localting.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, string> InventorLanguages = new System.Collections.Generic.Dictionary<string, string>()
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

        TextWriterTraceListener DwgAssetCreatorListener;

        #region Exit Codes

        /// <summary>
        /// 5 means success and 0 means failure. The value is written to the exit-status file in the
        /// finally block.
        /// </summary>
        static int exitCode = 0;

        #endregion

        [STAThread]
        static int Main(string[] args)
        {
            LogMessage("------ Starting DwgAssetCreator");

            Program app = null;
            try
            {
                app = new Program(args);

                try
                {
                    // Determine the location where our exe assemblies are installed and need to look for Inventor Server components.
                    // For this initial test we need to make the assumption that the Inventor Server installation
                    // is installed and packaged with our installer. This because Inventor Server lacks a design
                    // pattern for an installer.
                    string executeAssemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    // The Bin folder must be set before any Inventor Server native component is
                    // loaded. SetDllDirectory adds it to the native DLL search so the packaged
                    // copy is found.
                    app.m_InventorServerDir = Path.Combine(executeAssemblyDir, @"Inventor Server\Bin");
                    WinAPI.SetDllDirectory(app.m_InventorServerDir);

                    // Options are read before the trace listener is set up because the trace file
                    // name is built from AssetVariantBaseFileName.
                    app.ReadOptionsInformation();
                    app.SetupTraceListener();

                    LogMessage("DwgAssetCreator Path environment variable is: ");
                    LogMessage(Environment.GetEnvironmentVariable("PATH"));
                    LogMessage("");

                    // Initialize and will connect to Inventor Server
                    app.InitializeLibraries();

                    // Generate the 2d asset for the given input Dwg options
                    app.Generate2dAsset();

                    LogMessage("DwgAssetCreator finished successfully");
                    LogMessage(" - DwgAssetCreator returning Exit Code:  5");
                    // The listener is closed with the success marker before the exit code is set.
                    app.CloseTraceListener(false);
                    exitCode = 5;
                    return exitCode;
                }
                catch (Exception ex)
                {
                    // The trace is closed with the error marker and its whole contents are echoed
                    // to stderr, so a caller sees the log without opening the file.
                    app.CloseTraceListener(true);
                    if (File.Exists(app.m_variantTraceFile))
                    {
                        string traceContents = File.ReadAllText(app.m_variantTraceFile);
                        Console.Error.WriteLine(traceContents);
                    }
                    // Log the exception - do NOT throw anything from this process to avoid
                    // crashing in deployed environment.
                    Console.Error.WriteLine("** Exception occurred during processing:\n" + ex.ToString());
                    Console.Error.WriteLine("=============================================================");
                    Console.Error.WriteLine(" - DwgAssetCreator returning Exit Code:  0");
                    exitCode = 0;
                    return exitCode;
                }
            }
            catch (Exception pex)
            {
                // Reached when argument processing in the constructor throws, before any option or
                // trace file is known.
                Console.Error.WriteLine("** Exception occurred during processing:  program arguments:\n" + pex.ToString());
                Console.Error.WriteLine(" - DwgAssetCreator returning Exit Code:  0");
                exitCode = 0;
                return exitCode;
            }
            finally
            {
                LogMessage("DwgAssetCreator - writing exit code to file");
                // create exit-status file (must be placed in variant location)
                try
                {
                    // Written in finally so every path, including failures, leaves a status file.
                    // An error while writing is ignored so shutdown continues.
                    File.WriteAllText(app.m_variantExitStatusFile, exitCode.ToString());
                }
                catch
                { }

                // The kill that follows ends the process even if background threads remain, so
                // nothing runs after it.
                LogMessage("Finished DwgAssetCreator");
                // call process kill to close out even if some lingering threads are still active
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Simple trace writer to the Debug console and a trace file supplied by the Asset System
        /// </summary>
        private static void LogMessage(string message, params object[] args)
        {
            // Format is applied only when arguments are given. Text containing braces, such as the
            // PATH value, is therefore logged as-is and not parsed as a format string.
            string messageToLog = (args.Length > 0) ? String.Format(message, args) : message;
            Trace.WriteLine(String.Format("{0}: {1}", System.Diagnostics.Process.GetCurrentProcess().Id, messageToLog));
        }

        #region Private Members

        private Program(string[] args)
        {
            // process command line arguments
            ProcessArgs(args);
        }

        private void ProcessArgs(string[] args)
        {
            // Exactly one argument is required: the path to the options XML file.
            if (args.Length != 1)
            {
                throw new ArgumentException("Invalid number of arguments");
            }

            m_inputfileName = args[0];
        }

        /// <summary>
        /// Utility function to open an import inventor file, and validate it for dimension  information
        /// </summary>
        private void ReadOptionsInformation()
        {
            if (!File.Exists(m_inputfileName))
            {
                throw new ArgumentException("Input Filename");
            }
            LogMessage("Input filename is: {0}", m_inputfileName);

            m_options2d = Publish2dDWGOptions.Load2dDwgOptionsFromXml(m_inputfileName);

            // The status path is derived from the options. For example, a base of "C:\out\v1"
            // gives "C:\out\v1.exitStatus". Before this line runs, no status file path is known.
            m_variantExitStatusFile = m_options2d.AssetVariantBaseFileName + ".exitStatus";
        }

        /// <summary>
        /// Attempt to set the CurrentUICulture for this process based on the DefaultLanguage configuration settings. It is expected that 
        /// the Inventor Server Inventor.ini file will have the DefaultLanguage attribute set and on failure to find this setting this
        /// method will return false
        /// </summary>
        private bool SetUICultureFromInventorIniFile()
        {
            bool bSuccess = false;
            // Buffer capacity in characters passed to GetPrivateProfileString. A longer value is
            // truncated.
            int MAX_LANGUAGE_CODE = 200;
            string SECTION_NAME = "Autodesk Inventor Installation Options";
            string LANGUAGE_KEY = "DefaultLanguage";
            string INIFILE_NAME = "Inventor.ini";

            string InventorIniFile = Path.Combine(m_InventorServerDir, INIFILE_NAME);
            if (File.Exists(InventorIniFile))
            {
                try
                {
                    StringBuilder returnSb = new StringBuilder(MAX_LANGUAGE_CODE);
                    // The return value is the number of characters copied. With an empty default,
                    // zero means the key is missing or empty.
                    if (WinAPI.GetPrivateProfileString(SECTION_NAME, LANGUAGE_KEY, "", returnSb, MAX_LANGUAGE_CODE, InventorIniFile) > 0)
                    {
                        LogMessage("DefaultLanguage read from {0} file is: {1}", INIFILE_NAME, returnSb.ToString());

                        // A code not in InventorLanguages throws KeyNotFoundException. The catch
                        // below turns that into a false result.
                        string invLanguageCode = InventorLanguages[returnSb.ToString()];
                        LogMessage("Setting the CurrentUICulture to: {0}", invLanguageCode);

                        // Only the UI culture of this thread changes; the formatting culture
                        // (CurrentCulture) is left as it was.
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(invLanguageCode);
                        bSuccess = true;
                    }
                    else
                    {
                        LogMessage("Unable to read {0} key from {1} file!", LANGUAGE_KEY, INIFILE_NAME);
                    }
                }
                catch (Exception ex)
                {
                    LogMessage("Encountered exception when attempting to set CurrentUICulture\n" + ex.ToString());
                    bSuccess = false;
                }
            }
            else
            {
                LogMessage("The Inventor Server {0} file doesn't exist: {1}", INIFILE_NAME, InventorIniFile);
            }

            return bSuccess;
        }

        /// <summary>
        /// Initialize the libraries needed by the process
        /// </summary>
        private void InitializeLibraries()
        {
            // Note: Currently these COM dlls aren't registered properly so we need to include this assembly resolver
            // help locate the manifestly packaged dlls.
            AssemblyResolver.Register();

            // A missing or unmapped language aborts the run before Inventor Server is started.
            if (!SetUICultureFromInventorIniFile())
            {
                throw new System.ApplicationException("Encountered problems when attempting to set the CurrentUICulture for this process.");
            }

            // Configure database access. 
            // NOTE: Must be called from the main thread.  
            ApplicationServices.InitializeAcDbMgd();

            // Connect to InventorServer
            ConnectToInventorServer();
        }

        void ConnectToInventorServer()
        {
            // License handshake: the response is the challenge followed by a fixed acceptance
            // text, and it must be sent before the server is used.
            m_serverApp = new Inventor.InventorServerClass();
            string acceptCode = m_serverApp.LicenseChallenge() + "I Accept DwgAssetCreator Application";
            m_serverApp.LicenseResponse(acceptCode);
            string InventorServerVersion = m_serverApp.SoftwareVersion.DisplayName;
            LogMessage("Connected to Inventor Server\n Version: {0}\n", InventorServerVersion);
        }

        private void Generate2dAsset()
        {
            LogMessage("Generating 2d asset...\n");
            // Invoke the publish functionality for the dwg
            var outputDwgUtility = new InventorFactoryUtility.OutputDWGUtility();
            outputDwgUtility.Generate2DAsset(m_options2d, m_serverApp);
        }

        #region Setup & Cleanup

        private void SetupTraceListener()
        {
            // Create a TextWriterTraceListener for the variant trace file
            m_variantTraceFile = m_options2d.AssetVariantBaseFileName + ".trace";

            DwgAssetCreatorListener = new TextWriterTraceListener(m_variantTraceFile, "DwgAssetCreatorListener");

            string message = String.Format("Starting DWG Generation Process for Variant '{0}' ...", m_options2d.AssetVariantName);
            DwgAssetCreatorListener.WriteLine("====================================");
            DwgAssetCreatorListener.WriteLine(message);
            DwgAssetCreatorListener.WriteLine(DateTime.Now.ToString());
            DwgAssetCreatorListener.WriteLine("");

            // We call Trace.WriteLine only so we don't want SourceLevels to affect our output.
            Trace.Listeners.Add(DwgAssetCreatorListener);
            // AutoFlush writes each line to the file at once, so the trace survives the process
            // kill at exit.
            Trace.AutoFlush = true;
        }

        private void CleanUp()
        {
            AssemblyResolver.UnRegister();

            // release reference to Inventor
            this.m_serverApp = null;

            // attempt to force destruction of inventor object
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void CloseTraceListener(bool bErrorOccurred)
        {
            // The listener is null when a failure happens before SetupTraceListener runs, so there
            // is nothing to close.
            if (DwgAssetCreatorListener == null)
            {
                return;
            }

            if (!bErrorOccurred)
            {

                DwgAssetCreatorListener.WriteLine("Ending DWG Generation Process...");
            }
            DwgAssetCreatorListener.WriteLine("================================\n");
            DwgAssetCreatorListener.Close();
            // The listener is removed after closing so later Trace calls do not write to a closed
            // writer.
            Trace.Listeners.Remove(DwgAssetCreatorListener);
        }
        #endregion Setup & Cleanup

        #endregion
    }
}
