/*
 * Command-line tool that reads a serialized list of asset-instance options from the one file named
 * in its arguments. It starts Inventor Server in-process, generates one asset instance per option,
 * and prints each result with its referenced files to standard output. Setup order matters: the
 * resolver is registered and the UI culture is set from Inventor.ini before the server object is
 * created, because satellite lookups in the resolver follow that culture. NWC output for
 * Inventor-format items is deferred and made in one batch after all instances exist. The outcome
 * is written to a status file as 5 or 0 before the process terminates itself.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Autodesk.Factory.Utils;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Utils.Exceptions;
using Autodesk.Factory.Core.AssetInstance;

namespace FactoryAssetInstanceCreator
{
    class Program
    {
        #region Fields
        /// <summary>
        /// Maps the three-letter DefaultLanguage code from Inventor.ini to a .NET culture name, so
        /// "DEU" becomes "de-DE". An unlisted code makes the indexer throw, and
        /// SetUICultureFromInventorIniFile treats that as failure.
        /// </summary>
        public static readonly Dictionary<string, string> InventorLanguages = new Dictionary<string, string>
        {
            {"ENU", "en-US"},
            {"CHS", "zh-CN"},
            {"CHT", "zh-TW"},
            {"CSY", "cs-CZ"},
            {"DEU", "de-DE"},
            {"FRA", "fr-FR"},
            {"ESP", "es-ES"},
            {"ITA", "it-IT"},
            {"JPN", "ja-JP"},
            {"KOR", "ko-KR"},
            {"PLK", "pl-PL"},
            {"PTB", "pt-BR"},
            {"RUS", "ru-RU"}
        };

        /// <summary>
        /// This is a relative path, so the file lands in the current working directory. It holds
        /// only the exit code digits, "5" or "0".
        /// </summary>
        private const string EXIT_STATUS_FILE = "ExitStatus.exitStatus";

        private Inventor.InventorServer m_serverApp;
        /// <summary>
        /// Stays null until ReadOptionsInformation deserializes the input file, and
        /// GenerateAssetInstances then iterates it.
        /// </summary>
        private List<AssetInstanceOptions> m_instanceOpts = null;
        private string m_inputfileName = null;
        private string m_TraceFile = null;
        /// <summary>
        /// Assigned by Main, not the constructor. It must be set before InitializeLibraries reads
        /// Inventor.ini from this folder.
        /// </summary>
        private string m_InventorServerDir = null;

        private TextWriterTraceListener AssetInstanceCreatorListener;

        /// <summary>
        /// Static so the finally block in Main writes whichever value the success or failure path
        /// set last.
        /// </summary>
        private static int exitCode;
        #endregion

        #region Main
        [STAThread]
        static int Main(string[] args)
        {
            // This message and others logged before SetupTraceListener reach only the listeners
            // already configured, not Trace.trace.
            LogMessage("*** Starting FactoryAssetInstanceCreator");
            try
            {
                // The constructor enforces exactly one argument. A throw here bypasses the inner
                // handler and is reported by the outer catch as an argument problem.
                Program me = new Program(args);
                GlobalExceptionLogger.Initialize();
                try
                {

                    using (new OperationTimer("*** Initialize FactoryAssetInstanceCreator.exe..."))
                    {
                        // Inventor Server install directory
                        string appDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        me.m_InventorServerDir = System.IO.Path.Combine(appDir, @"Inventor Server\Bin");

                        // The options are read before the listener is created, so a missing input
                        // file fails before Trace.trace is opened.
                        me.ReadOptionsInformation();
                        me.SetupTraceListener();

                        LogMessage(System.Environment.GetEnvironmentVariable("PATH"));

                        // hook our event handler for assembly resolution
                        me.InitializeLibraries();
                    }

                    using (new OperationTimer("*** Program.GenerateAssetInstances()"))
                    {
                        // do the work
                        me.GenerateAssetInstances();
                    }

                    // log completed 
                    LogMessage("*** FactoryAssetInstanceCreator finished successfully");
                    LogMessage("*** FactoryAssetInstanceCreator returning Exit Code:  5");
                    me.CloseTraceListener(false);

                    // 5 marks success and 0 marks failure. This value is what the finally block
                    // writes to the status file.
                    exitCode = 5;
                }
                catch (Exception ex)
                {
                    LogMessage(string.Format("*** Exception occurred during processing: {0}", ex.Message));
                    LogMessage("=============================================================");
                    LogMessage("*** FactoryAssetInstanceCreator returning Exit Code:  0");
                    // Closing first flushes and releases Trace.trace, so the following read gets
                    // its full contents and echoes them to standard error.
                    me.CloseTraceListener(true);

                    if (File.Exists(me.m_TraceFile))
                    {
                        string allLines = File.ReadAllText(me.m_TraceFile);
                        Console.Error.WriteLine(allLines);
                    }

                    Console.Error.WriteLine("*** Exception occurred during processing:\n" + ex.ToString());
                    Console.Error.WriteLine("=============================================================");
                    Console.Error.WriteLine("*** FactoryAssetInstanceCreator returning Exit Code:  0");
                    exitCode = 0;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("*** Exception occurred during processing:  program arguments:\n" + ex.ToString());
                Console.Error.WriteLine("*** FactoryAssetInstanceCreator returning Exit Code:  0");
                exitCode = 0;
            }
            finally
            {
                LogMessage("*** FactoryAssetInstanceCreator - writing the exit code to file");
                try
                {
                    // Kept in its own try with errors swallowed, so a failed write cannot stop the
                    // process from being terminated below.
                    File.WriteAllText(EXIT_STATUS_FILE, exitCode.ToString());
                }
                catch { }
                LogMessage("*** Finished FactoryAssetInstanceCreator");
                // cleanup process ; hack until we can resolve Inventor Server exe not exiting properly
                Process.GetCurrentProcess().Kill();
            }

            // The process is terminated in the finally block, so the status file carries the
            // outcome.
            return exitCode;
        }
        #endregion

        #region Logging
        private static void LogMessage(string message, params object[] args)
        {
            // Formats only when arguments are given, so text such as an exception dump with
            // literal braces passes through unchanged. Each line is prefixed with the process id,
            // for example "1234: *** Input filename is: C:\opts.xml".
            string logMessage = (args.Length > 0) ? (String.Format(message, args)) : message;
            Trace.WriteLine(String.Format("{0}: {1}", Process.GetCurrentProcess().Id, logMessage));
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Constructor
        /// </summary>
        private Program(String[] args)
        {
            ProcessArgs(args);

        }

        /// <summary>
        /// Check the arguments to see that we have a filename
        /// </summary>
        private void ProcessArgs(String[] args)
        {
            // Zero or several arguments throw. The single argument is the path of the options
            // file.
            if (args.Length != 1)
            {
                throw new ArgumentException("Invalid number of arguments");
            }

            m_inputfileName = args[0];
        }

        /// <summary>
        /// Read in the asset instance options from the input file
        /// </summary>
        private void ReadOptionsInformation()
        {
            // get file..
            if (!File.Exists(m_inputfileName))
            {
                throw new ArgumentException("Input Filename");
            }

            LogMessage("*** Input filename is: {0}", m_inputfileName);
			
            // deserialize it..
            m_instanceOpts = SerializableUtil.Load<List<AssetInstanceOptions>>(m_inputfileName);
        }

        /// <summary>
        /// Attempt to read Inventors INI file to get the DefaultLanguage and then set
        /// the current culture info for this thread to that language.
        /// </summary>
        private bool SetUICultureFromInventorIniFile()
        {
            // Returns true only when Inventor.ini exists, the DefaultLanguage key yields a
            // non-empty value, and that code maps to a culture. Every other path returns false.
            bool bInitialized = false;

            int MAX_CAPACITY = 200;
            string DEFAULT_LANGUAGE_TOKEN = "DefaultLanguage";
            string INVENTOR_INSTALLATION_SECTION = "Autodesk Inventor Installation Options";
            string inventorIniFile = Path.Combine(m_InventorServerDir, "Inventor.ini");

            if (File.Exists(inventorIniFile))
            {
                try
                {
                    StringBuilder lang = new StringBuilder(MAX_CAPACITY);
                    // GetPrivateProfileString returns the number of characters copied into the
                    // 200-character buffer. A missing key falls back to the empty default, returns
                    // 0 and takes the else branch.
                    if (WinAPI.GetPrivateProfileString(INVENTOR_INSTALLATION_SECTION,
                                                  DEFAULT_LANGUAGE_TOKEN,
                                                  "",
                                                  lang,
                                                  MAX_CAPACITY,
                                                  inventorIniFile) > 0)
                    {
                        LogMessage("*** {0} read from Inventor.ini file is: {1}", DEFAULT_LANGUAGE_TOKEN, lang.ToString());

                        // An unknown code throws KeyNotFoundException, which the catch below turns
                        // into a false result.
                        string cultureName = InventorLanguages[lang.ToString()];
                        LogMessage("*** Setting the CurrentUICulture to: {0}", cultureName);

                        // Sets only this thread's UI culture. That is the thread the resolver
                        // reads when building satellite assembly paths.
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(cultureName);
                        bInitialized = true;
                    }
                    else
                    {
                        LogMessage("*** Unable to read {0} key from Inventor.ini file!", DEFAULT_LANGUAGE_TOKEN);
                    }
                }
                catch (Exception ex)
                {
                    LogMessage("Encountered exception when attempting to set CurrentUICulture\n" + ex.ToString());
                    bInitialized = false;
                }
            }
            else
            {
                LogMessage("The Inventor Server Inventor.ini file doesn't exist: {0}", inventorIniFile);
            }
            return bInitialized;
        }

        /// <summary>
        /// Initialize all of the needed libraries with the inventor server app
        /// </summary>
        private void InitializeLibraries()
        {
            // Registered first, so assemblies loaded during the rest of setup, including the
            // server connection, can come from the Inventor Server Bin folder.
            AssemblyResolver.Register();

            // initialize the CurrentUICulture from the Inventor.ini file
            bool isInitialized = SetUICultureFromInventorIniFile();
            if (!isInitialized)
            {
                // A culture failure aborts the whole run; Main catches it and records exit code 0.
                throw new ApplicationException("Encountered problems when attempting to set the CurrentUICulture for this process.");
            }

            // initialize acdbmgd
            Autodesk.Factory.Common.Dwg.ApplicationServices.InitializeAcDbMgd();

            // connect to Inventor..             
            ConnectToInventorServer();
        }

        /// <summary>
        /// Connect up to the inventor server app
        /// </summary>
        private void ConnectToInventorServer()
        {
            // CLSID Class = {3FC94EB5-AEBD-4F3F-A2A4-B6CE57113C01}
            // No COM here: the server object is made directly, as 015 does.
            m_serverApp = new Inventor.InventorServerClass();

            // 'Accept responsibility' step 
            string s = m_serverApp.LicenseChallenge() + "I Accept FactAssetInstanceCreator Application";
            // The response is built from the challenge returned just above followed by a fixed
            // acceptance phrase, so these two calls must run in this order.
            m_serverApp.LicenseResponse(s);

            // Read only to be logged.
            string versionNumber = m_serverApp.SoftwareVersion.DisplayName;

            LogMessage("*** Connected to Inventor Server\n Version: {0}\n", versionNumber);
        }

        /// <summary>
        /// Generate the part and assembly ipts
        /// </summary>
        private void GenerateAssetInstances()
        {
            LogMessage("*** Generating asset instances...\n");
            // One utility instance is reused for every option and always works against the same
            // m_serverApp.
            InventorFactoryUtility.InstanceUtility utility = new InventorFactoryUtility.InstanceUtility();

            // Shared across iterations and passed by ref, so whatever each GenerateAssetInstance
            // call leaves in it decides that item's output line.
            List<string> resFiles = null;
            List<string> allinventorfilesNeedNWC = new List<string>();
            // Unicode output keeps non-ASCII paths intact on standard output.
            Console.OutputEncoding = Encoding.Unicode;
            foreach (AssetInstanceOptions io in m_instanceOpts)
            {
                // An empty family id writes the literal line "Null" instead of a result, so there
                // is still one output line per option.
                if (io.FamilyId == System.Guid.Empty)
                {
                    Console.WriteLine("Null");
                    continue;
                }

                string result = null;
                // Inventor instance
                if (io.InstanceType.Type == Autodesk.Factory.FactoryApiCurrency.FactoryApiWellKnownFormats.InventorFormat.Type)
                {
                    // The flag is captured before it is cleared on the shared option object, so
                    // the later batch knows which results to include.
                    bool bNeedGenerateNWCLater = io.NWCOption.GenerateNWC;
                    io.NWCOption.GenerateNWC = false;  // mercury currency will be only available when InventorServer exit. so, generate NWC later)

                    result = utility.GenerateAssetInstance(io, m_serverApp, ref resFiles);

                    if (bNeedGenerateNWCLater)
                    {
                        // The result string is queued as a file path and later written to the NWC
                        // list file.
                        allinventorfilesNeedNWC.Add(result);
                    }
                }
                else
                {
                    result = utility.GenerateAssetInstance(io, m_serverApp, ref resFiles);
                }

                string print = string.Format("{0}", result);
                // With no referenced files the line is just the result. Otherwise the block below
                // builds the line and prints it once.
                if (resFiles == null || resFiles.Count == 0)
                {
                    Console.WriteLine(print);
                }
                if (resFiles != null && resFiles.Count > 0)
                {
                    print += ";";
                    for (int i = 0; i < resFiles.Count; i++)
                    {
                        string fileReference = resFiles[i];

                        // remove the redundant Phos file path, since it's already got in target file name (it should be first one in resFiles)
                        if (string.Compare(fileReference, result, true, CultureInfo.CurrentCulture) == 0)
                        {
                            continue;
                        }

                        string delimiter = string.Format("{0};", fileReference);
                        // Worked example: result "A.ipt" with resFiles {"A.ipt","B.ipt","C.ipt"}.
                        // print starts as "A.ipt;", index 0 is skipped, index 1 adds "B.ipt;", and
                        // index 2 is last and adds "C.ipt", giving "A.ipt;B.ipt;C.ipt".
                        if (i + 1 == resFiles.Count)   // last FileReferecce, no need to append the Semi-colon
                        {
                            delimiter = string.Format("{0}", fileReference);
                        }

                        print += delimiter;
                    }

                    Console.WriteLine(print);
                }
            }

            // Runs only after every option has been processed, so the batch sees all queued
            // Inventor files at once.
            if (allinventorfilesNeedNWC.Count != 0)  // have something to do
            {
                BatchGenerateNwc(allinventorfilesNeedNWC);
            }
        }

        /// <summary>
        /// copy each inventor file(ipt/iam/ipn...) path string (which need to generate NWC) and write them into one file.
        /// Invoke the util class to batch generate the NWC files
        /// </summary>
        /// <param name="allFilesNeedNWC"></param>
        private void BatchGenerateNwc(List<string> allFilesNeedNWC)
        {
            try
            {
                // The list file sits beside the input file with one path per line.
                // File.WriteAllLines overwrites any earlier copy.
                string batchNWCInputFileName = Path.Combine(Path.GetDirectoryName(m_inputfileName), "nwcAssetInstancesList.txt");
                File.WriteAllLines(batchNWCInputFileName, allFilesNeedNWC.ToArray());

                Autodesk.Factory.Common.Utility.OutofProcessAssetInstanceNWCUtility oopnwcutil = new Autodesk.Factory.Common.Utility.OutofProcessAssetInstanceNWCUtility(
                    Autodesk.Factory.Common.Utility.OutofProcessAssetInstanceNWCUtility.Mode.eAssetInstance,
                    batchNWCInputFileName,
                    false);

                oopnwcutil.CreateNWCModel();
            }
            catch (System.Exception ex)
            {
                // Errors are logged and not rethrown, so an NWC failure does not change the exit
                // code that GenerateAssetInstances' caller records.
                LogMessage("*** An exception occurs in BatchGenerateNwc: target file name {0}, exception {1}", m_inputfileName, ex.Message);
            }
        }

        private void SetupTraceListener()
        {
            // A relative name places Trace.trace in the current working directory, which is where
            // Main's failure path reads it back from.
            m_TraceFile = "Trace" + ".trace";

            AssetInstanceCreatorListener = new TextWriterTraceListener(m_TraceFile, "FactAssetInstanceCreatorListener");

            // write the start information
            string startString = string.Format("Starting Instances Generation Process...");

            // The header goes straight to the listener before it joins Trace.Listeners, so it
            // precedes every traced message in the file.
            AssetInstanceCreatorListener.WriteLine("====================================");
            AssetInstanceCreatorListener.WriteLine(startString);
            AssetInstanceCreatorListener.WriteLine(DateTime.Now.ToString());
            AssetInstanceCreatorListener.WriteLine("");

            Trace.Listeners.Add(AssetInstanceCreatorListener);
            // AutoFlush writes each message at once, so the file already holds everything logged
            // if the process is terminated.
            Trace.AutoFlush = true;
        }

        /// <summary>
        /// Close documents/applications/etc...
        /// </summary>
        private void CleanUp()
        {
            CloseTraceListener(true);
            AssemblyResolver.UnRegister();

            // Dropping the reference and collecting with pending finalizers lets the runtime
            // release the server's COM object.
            m_serverApp = null;

            // release com objects...
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void CloseTraceListener(bool bErrorOccurred)
        {
            // Only the success path writes the closing line; both paths write the separator and
            // close the file.
            if (!bErrorOccurred)
            {
                AssetInstanceCreatorListener.WriteLine("Ending Instances Generation Process...");
            }
            AssetInstanceCreatorListener.WriteLine("================================\n");
            AssetInstanceCreatorListener.Close();

            // Removed after closing, so later LogMessage calls, such as those in Main's finally
            // block, do not reach the closed listener.
            Trace.Listeners.Remove(AssetInstanceCreatorListener);
        }
        #endregion
    }
}
