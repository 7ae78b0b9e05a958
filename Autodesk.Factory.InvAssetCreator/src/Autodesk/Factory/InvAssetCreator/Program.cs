using System;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections.Generic;

using Inventor;

using Autodesk.Factory.Core.Data;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.AssetPublish.Exception;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Misc;

namespace Autodesk.Factory.InvAssetCreator
{
    /// <summary>
    /// Builds one asset per run from the publish XML named on the command line, and reports the
    /// result through a trace file, an .exitStatus file and the return value of Main.
    /// </summary>
    class Program : IDisposable
    {
        /// <summary>
        /// Starts at ErrorExitCode (0), so any path that never assigns it still records failure in
        /// the exit status file.
        /// </summary>
        private static int exitCode = ErrorExitCode;
        /// <summary>
        /// Failure is 0 and success is 5, so callers must test for 5 or 7 rather than treat 0 as
        /// success.
        /// </summary>
        private const int WarningExitCode = 7;
        private const int SuccessExitCode = 5;
        private const int ErrorExitCode = 0;

        /// <summary>
        /// Set by the bounding-box and IGES paths when the part came out without volume; the copy
        /// path leaves it false.
        /// </summary>
        private bool m_bPartCreationWarnings;


        private InventorServer m_InventorServer;
        private Inventor.Document m_InvDocument;
        private string m_invFilePath;
        private Acad3dAssetPublishInformation m_publishInfo;

        private string m_inputfileName;
        private string m_assetTraceFile;
        private string m_assetExitStatusFile;

        private System.Diagnostics.TextWriterTraceListener InvAssetCreatorListener;

        /// <summary>
        /// The Inventor Server is created through COM, so the main thread is marked as a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            InvAssetCreatorUtils.LogMessage("------ Starting InvAssetCreator...");
            Console.WriteLine("------ Starting InvAssetCreator...");
            // Logged before the argument count is checked, so an empty argument list logs an empty
            // line.
            InvAssetCreatorUtils.LogMessage(args.Length > 0 ? args[0] : string.Empty);
            try
            {
                // The constructor throws unless there is exactly one argument. That happens
                // outside the inner try, so only the outer catch runs and no exit status file is
                // written.
                Program ACADProgram = new Program(args);
                try
                {
                    String InventorBin = System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"Inventor Server\Bin");
                    
                    // A failure here is only reported, and startup continues.
                    if (!WinAPI.SetDllDirectory(InventorBin))
                    {
                        Console.WriteLine("Failed call to append 'Inventor Server/Bin' directory by call to SetDllDirectory");
                    }

                    //
                    //  Read the publish information from a file
                    //
                    ACADProgram.ReadPublishInformation();

                    //
                    //  Since we're successfully reading the publish 
                    //  information, try to initialize the trace listener...
                    //  Any errors after this can be captured and written
                    //  to a trace file, which can then be read by the invoking
                    //  process to give details about why the asset failed
                    //  to build.
                    //
                    ACADProgram.SetupTraceListener();

                    InvAssetCreatorUtils.LogMessage("InventorServer Search directory is: {0}\n", InventorBin);

                    //
                    //  Start Inventor Server COM object
                    //
                    ACADProgram.InitializeInventorServer();

                    // Order matters: the part file must exist before it is opened to embed
                    // properties, and PublishAsset uses the document opened in that step.
                    ACADProgram.CreateInventorAsset();

                    ACADProgram.AddPublishPropertiesToInventorDocument();

                    ACADProgram.PublishAsset();

                    if (ACADProgram.m_bPartCreationWarnings)
                    {
                        InvAssetCreatorUtils.LogMessage("InvAssetCreator finished with a warning:");
                        InvAssetCreatorUtils.LogMessage(" - The created 3d part has no volume due to a problem encountered during the Inventor extrude process.");
                        exitCode = WarningExitCode;
                    }
                    else
                    {
                        InvAssetCreatorUtils.LogMessage("InvAssetCreator finished successfully");
                        exitCode = SuccessExitCode;
                    }

                    InvAssetCreatorUtils.LogMessage(String.Format(CultureInfo.InvariantCulture, " - InvAssetCreator returning Exit Code:  {0}", exitCode));
                    // Closing the listener here writes the "Ending" line, which a failed run never
                    // gets.
                    ACADProgram.CloseTraceListener(false);

                    return exitCode;
                }
                catch (System.SystemException ex)
                {
                    // Reached only for SystemException. Other exception types skip the trace dump
                    // and reach the outer catch after cleanup.
                    if (ACADProgram.InvAssetCreatorListener != null)
                    {
                        ACADProgram.CloseTraceListener(true);
                    }

                    // The trace file name is relative, so it is looked up in the process's current
                    // directory, not in the working directory from the publish information.
                    if (File.Exists(ACADProgram.m_assetTraceFile))
                    {
                        string contents = File.ReadAllText(ACADProgram.m_assetTraceFile);
                        Console.Error.WriteLine(contents);
                    }

                    Console.Error.WriteLine("** Exception occurred during processing:\n" + ex.ToString());
                    Console.Error.WriteLine("=============================================================");
                    Console.Error.WriteLine(" - InvAssetCreator returning Exit Code:  0");
                    exitCode = ErrorExitCode;

                    return exitCode;
                }
                finally
                {
                    InvAssetCreatorUtils.LogMessage("In InvAssetCreator Cleanup");

                    try
                    {
                        // Runs on success and failure alike and writes into the working directory
                        // named in the publish information. If this write throws, CleanUp is
                        // skipped.
                        File.WriteAllText(Path.Combine(ACADProgram.m_publishInfo.WorkingDirectoryPath, ACADProgram.m_assetExitStatusFile), exitCode.ToString(CultureInfo.InvariantCulture));
                        ACADProgram.CleanUp();
                    }
                    catch
                    {
                        //  Catch any exception here so we always log finishing message
                    }
                    InvAssetCreatorUtils.LogMessage("Finished InvAssetCreator Cleanup");
                }
            }
            catch (Exception e)
            {
                // Also reached for exceptions that are not SystemException, after the inner
                // finally has already run.
                exitCode = ErrorExitCode;
                Console.Error.WriteLine("** Exception occurred during processing:  program arguments:\n" + e.ToString());
                Console.Error.WriteLine(" - InvAssetCreator returning Exit Code:  {0}", exitCode);
                return exitCode;
            }
            finally
            {
                // Runs after every return above, so the process is terminated rather than left to
                // exit on its own. By then the exit status file already holds the result.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        public void Dispose()
        {
            // Null when the publish information could not be read, since the listener is created
            // only after that.
            if (InvAssetCreatorListener != null)
            {
                this.InvAssetCreatorListener.Close();
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reads m_publishInfo, so it must run after ReadPublishInformation.
        /// </summary>
        private void SetupTraceListener()
        {
            //
            //  Since success in generating a file may vary depending on the state of the asset,
            //  we'll create a trace file (which is simply an ascii format file) and record
            //  what happened with creation.  This will be useful for both logging as well
            //  as helping users diagnose any issues that might occur.
            //
            this.m_assetTraceFile = m_publishInfo.AssetName + ".trace";
            // Relative path: the file lands in the current directory as AssetName.trace, for
            // example "Pump.trace".
            this.InvAssetCreatorListener = new System.Diagnostics.TextWriterTraceListener(this.m_assetTraceFile, "InvAssetCreatorListener");

            string startInfo = String.Format(CultureInfo.InvariantCulture, "Starting Asset Creation Process for Asset '{0}' ...", m_publishInfo.AssetName);

            this.InvAssetCreatorListener.WriteLine("====================================");
            this.InvAssetCreatorListener.WriteLine(startInfo);
            this.InvAssetCreatorListener.WriteLine(DateTime.Now.ToString(CultureInfo.CurrentCulture));
            this.InvAssetCreatorListener.WriteLine("");

            System.Diagnostics.Trace.Listeners.Add(this.InvAssetCreatorListener);
            // Flushes on every write, so the trace survives the process being killed at the end of
            // Main.
            System.Diagnostics.Trace.AutoFlush = true;
        }

        private void CloseTraceListener(bool bErrorOccurred)
        {
            this.InvAssetCreatorListener.WriteLine("");

            if (!bErrorOccurred)
            {
                this.InvAssetCreatorListener.WriteLine("Ending Asset Creation Process...");
            }

            this.InvAssetCreatorListener.WriteLine(DateTime.Now.ToString(CultureInfo.CurrentCulture));
            this.InvAssetCreatorListener.WriteLine("================================\n");

            // Close comes before Remove, and the listener must not be written to after this call.
            this.InvAssetCreatorListener.Close();
            System.Diagnostics.Trace.Listeners.Remove(InvAssetCreatorListener);
        }

        /// <summary>
        /// Exactly one argument, the path of the publish XML, is accepted; anything else throws
        /// ArgumentException.
        /// </summary>
        private Program(String[] args)
        {
            //  For this version of the code, we only expect
            //  to see one argument, which is the filename
            //  of the XML that contains all the publish information
            //  needed to build the asset.
            //
            if (args.Length != 1)
            {
                throw new ArgumentException("Invalid number of arguments");
            }

            m_inputfileName = args[0];
        }

        private void InitializeInventorServer()
        {
            try
            {
                // Creates the Inventor Server (the stand-in: no COM here).
                m_InventorServer = new Inventor.InventorServerClass();

                // The license response is the server's challenge with a fixed acceptance text
                // appended, answered before any other call to the server.
                string challenge = m_InventorServer.LicenseChallenge() + "I Accept InvAssetCreator Application";
                m_InventorServer.LicenseResponse(challenge);
                string version = m_InventorServer.SoftwareVersion.DisplayName;
                InvAssetCreatorUtils.LogMessage("Connected to Inventor Server\n Version: {0}\n", version);
            }
            catch (System.SystemException ex)
            {
                InvAssetCreatorUtils.LogMessage(" -- Failure occurred while initializing Inventor Server:\n" + ex.ToString());
                // Logged here, then rethrown so Main records the failure.
                throw;
            }
        }

        private void ReadPublishInformation()
        {
            if (!System.IO.File.Exists(m_inputfileName))
            {
                // Thrown before m_publishInfo is set, so the cleanup in Main cannot write an exit
                // status file for this case.
                throw new ArgumentException("Input Filename");
            }

            InvAssetCreatorUtils.LogMessage("Input filename is: {0}", m_inputfileName);

            m_publishInfo = Acad3dAssetPublishInformation.LoadAcad3dAssetPublishInformationFromXml(m_inputfileName);
            // Named after the asset, for example "Pump.exitStatus", and written by Main into the
            // working directory.
            m_assetExitStatusFile = m_publishInfo.AssetName + ".exitStatus";
        }

        private void CreateInventorAsset()
        {
            //
            //  Here is the main function for creating an asset...
            //
            //  1)  We look to see if the extrusion is already specified
            //      and use this dimension along with the length of the
            //      side of the drawing to create part.  This is the
            //      standard case.
            //
            //  2)  If we can't create using the method above, then we
            //      export to Iges format and try to read the file.  We'll
            //      use the sketch plane with the extrusion amount to
            //      create the solid for the IPT file.
            //
            //
            InvAssetCreatorUtils.LogMessage("Creating Inventor asset...");
            // The part keeps the DWG's folder and base name with an .ipt extension, e.g.
            // C:\w\Pump.dwg becomes C:\w\Pump.ipt.
            m_invFilePath = System.IO.Path.ChangeExtension(m_publishInfo.DwgFilePath, "ipt");
            // Minimum extent in drawing units. A box 0.0005 wide counts as flat and sends the
            // asset to the IGES path.
            double epsilon = 0.001;

            // Choosing the copy skips both extrusion paths, even when the component file is
            // missing. The copy is the part file opened next (an older one is overwritten).
            if (m_publishInfo.KeepOriginal3D && !string.IsNullOrEmpty(m_publishInfo.OriginalAssetFoler))
            {
                FamilySerializer fmSeri = FamilySerializer.CreateFromDirectory(m_publishInfo.OriginalAssetFoler);
                string compFile = fmSeri.ComponentFilePath;
                if (File.Exists(compFile))
                {
                    File.Copy(compFile, m_invFilePath, true);
                    return;
                }
            } else if (m_publishInfo.CreateExtrusion && (Math.Abs(m_publishInfo.maxX - m_publishInfo.minX) > epsilon) && (Math.Abs(m_publishInfo.maxY - m_publishInfo.minY) > epsilon))
            {
                // Reached only when CreateExtrusion is set and both box extents exceed epsilon.
                // Every other case, including CreateExtrusion false, goes to IGES.
                this.CreateAssetUsingBoundingBox(m_publishInfo.minX, m_publishInfo.minY,
                        m_publishInfo.maxX, m_publishInfo.maxY, m_publishInfo.ExtrusionHeight);
            }
            else
            {
                this.CreateAssetUsingIGES(m_publishInfo.ExtrusionHeight);
            }
        }

        private void CreateAssetUsingBoundingBox(double minX, double minY, double maxX, double maxY, double extrusionHeight)
        {
            try
            {
                InvAssetCreatorUtils.LogMessage(" -- Creating Inventor part file using  bounding box...");

                // The box is in DocumentUnit and the height in ExtrusionUnit. A true result flags
                // a zero-volume part.
                m_bPartCreationWarnings = InvAssetCreatorUtils.CreateInvFromBoundingBox(m_publishInfo.InstanceProperties.Descriptor, m_publishInfo.InstanceProperties.DescriptorExt, m_InventorServer,
                                            this.m_invFilePath,
                                            m_publishInfo.DocumentUnit,
                                            minX,
                                            minY,
                                            maxX,
                                            maxY, m_publishInfo.ExtrusionUnit, extrusionHeight);
            }
            catch (System.SystemException ex2)
            {
                InvAssetCreatorUtils.LogMessage(" ---- Failed to create an Inventor file using bounding box:\n" + ex2.ToString());
                throw;
            }
        }

        private void CreateAssetUsingIGES(double extrusionHeight)
        {
            // The IGES export reads DwgFor3DFilePath, not DwgFilePath, so that file must exist.
            if (!File.Exists(m_publishInfo.DwgFor3DFilePath))
            {
                InvAssetCreatorUtils.LogMessage(" ---- Failure: Input DwgFor3D file does not exist: \n        " + m_publishInfo.DwgFor3DFilePath);
                throw new ArgumentException("DwgFor3DFilePath");
            }


            // The IGES file is written beside the main DWG, e.g. C:\w\Pump.dwg gives
            // C:\w\Pump.igs.
            String igsFilePath = System.IO.Path.ChangeExtension(m_publishInfo.DwgFilePath, "igs");

            try
            {
                InvAssetCreatorUtils.LogMessage(" -- Creating IGES file from DWG file...");
                InvAssetCreatorUtils.CreateIgesFromDwg(m_publishInfo.AcTranslatorsPath, m_publishInfo.DwgFor3DFilePath, igsFilePath);
            }
            catch (System.SystemException)
            {
                InvAssetCreatorUtils.LogMessage("Failed to create an IGES file from the DWG file.");
                throw;
            }


            // The export can return without producing a file, so its output is checked before use.
            if (File.Exists(igsFilePath))
            {
                try
                {
                    InvAssetCreatorUtils.LogMessage(" -- Creating Inventor part file from IGES file...");

                    m_bPartCreationWarnings = InvAssetCreatorUtils.CreateInvFromIges(m_publishInfo.InstanceProperties.Descriptor, m_publishInfo.InstanceProperties.DescriptorExt,
                            m_InventorServer, m_invFilePath, igsFilePath, m_publishInfo.CreateExtrusion, m_publishInfo.DocumentUnit, m_publishInfo.ExtrusionUnit, extrusionHeight);
                }
                catch (System.SystemException ex)
                {
                    InvAssetCreatorUtils.LogMessage(" ---- Failed to create an Inventor file from the IGES file:\n" + ex.ToString());
                    throw;
                }
            }
            else
            {
                InvAssetCreatorUtils.LogMessage(" ---- Failed to create IGES file.\n");

                throw new System.InvalidOperationException("Failed to create IGES file");
            }
        }

        private void AddPublishPropertiesToInventorDocument()
        {
            try
            {
                InvAssetCreatorUtils.LogMessage("Adding publish properties to Inventor document...\n");

                // Opened invisible. The document stays open for PublishAsset and is closed in
                // CleanUp.
                m_InvDocument = m_InventorServer.Documents.Open(this.m_invFilePath, false);

                //
                //  This code tells Inventor that the Inventor assets we're creating
                //  are being published with the ACAD Publisher.  This has important
                //  consequences as all the document properties will be stored in the
                //  Document Section, instead of the DataBase section...which is usually
                //  accessed through the Inventor API...and since we don't have Inventor
                //  running we need to write the data to the proper streams.
                AssetPropertiesDataModel aspdm = new AssetPropertiesDataModel();
                // Starts from an empty group list so that only the groups from the publish
                // information are stored.
                aspdm.InstancePropertiesDataModel.InstancePropertyGroups.Clear();
                foreach (PropertyGroup pg in m_publishInfo.InstanceProperties.InstancePropertyGroups)
                {
                    aspdm.InstancePropertiesDataModel.InstancePropertyGroups.Add(new PropertyGroup(pg));
                }
                if (m_publishInfo.SimulationProperty.Count > 0)
                {
                    // Only the first simulation entry is used. With none, HasSimulationProperties
                    // keeps its default.
                    aspdm.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory = m_publishInfo.SimulationProperty[0].Clone();
                    aspdm.DefinitionPropertiesDataModel.HasSimulationProperties = true;
                }
                aspdm.DefinitionPropertiesDataModel.LayerProperty = m_publishInfo.LayerProperty;
                if (PublishUtilitiesWrapper.Implementation == null)
                {
                    // The instance itself is discarded; the next line relies on this construction
                    // having set PublishUtilitiesWrapper.Implementation.
                    new MgdPublishUtility();
                }
                PublishUtilitiesWrapper.Implementation.SetAssetPropertiesDataModel(m_InvDocument, aspdm);
                // Saved here because CleanUp closes the document without saving.
                m_InvDocument.Save();
            }
            catch (System.SystemException ex)
            {
                InvAssetCreatorUtils.LogMessage(" -- Failure occurred while adding publish properties to the Inventor document:\n" + ex.ToString());
                throw;
            }
        }

        private void PublishAsset()
        {
            //
            //  In this function we will use our publish service to
            //  add the Inventor file to the vault.
            //
            InvAssetCreatorUtils.LogMessage("Starting Inventor publish operation...\n");
            try
            {
                // Constructed again for the same effect on PublishUtilitiesWrapper.Implementation,
                // which the following lines wrap.
                new MgdPublishUtility();
                // Sets SimplificationUtilitiesWrapper.Implementation, which a simplified publish uses.
                new MgdSimplificationUtility();
                ACADPublisherContext apc = new ACADPublisherContext();
                apc.Descriptor = m_publishInfo.InstanceProperties.Descriptor;
                apc.ExtendedDescriptor = m_publishInfo.InstanceProperties.DescriptorExt;
                apc.CurrentWorkingDirectory = m_publishInfo.WorkingDirectoryPath;


                apc.OutputThumbnailFullpath = m_publishInfo.ThumbnailPath;
                // Wraps whatever implementation is current, so it must come after the construction
                // above.
                PublishUtilitiesWrapper.Implementation = new ACADPublishUtilities(PublishUtilitiesWrapper.Implementation, apc);
                PublishUtilitiesWrapper.Implementation.AddInventorServerObject(m_InventorServer);

                ACAD_PublishCommand myACADPublisher = new ACAD_PublishCommand(m_InvDocument, m_publishInfo);
                // Needs m_InvDocument, so AddPublishPropertiesToInventorDocument must have run
                // first.
                myACADPublisher.ExecuteRequest(m_publishInfo.WorkingDirectoryPath, m_publishInfo.FamilyId, m_publishInfo.DwgFilePath);

            }
            catch (AssetPublishException ex)
            {
                InvAssetCreatorUtils.LogMessage(" -- Failure occurred during publish operation:\n" + ex.ToString());
                throw;
            }
            catch (System.SystemException ex2)
            {
                InvAssetCreatorUtils.LogMessage(" -- Failure occurred during publish operation:\n" + ex2.ToString());
                throw;
            }
        }

        private void CleanUp()
        {
            //
            //  Make sure we clean up the Inventor document object
            //  and Inventor COM server.
            //
            if (this.m_InvDocument != null)
            {
                // SkipSave is true, so only changes saved earlier are kept.
                this.m_InvDocument.Close(true);
            }

            // Only drops the reference. The collection at the end of this method lets the runtime
            // release the COM objects.
            this.m_InventorServer = null;

            //
            //  Remove the OldVersions directory that comes with Vault since
            //  we're writing directly to this directory with this publisher...
            //
            FileInfo dwgFileInfo = new FileInfo(m_publishInfo.DwgFilePath);
            // OldVersions sits beside the DWG, e.g. C:\w\OldVersions for C:\w\Pump.dwg.
            string oldVersionDir = System.IO.Path.Combine(dwgFileInfo.DirectoryName, "OldVersions");

            if (System.IO.Directory.Exists(oldVersionDir))
            {

                try
                {
                    // Only IOException is handled here. Other failures propagate to Main, which
                    // ignores them.
                    System.IO.Directory.Delete(oldVersionDir, true);
                }
                catch (System.IO.IOException ioe)
                {
                    Console.WriteLine(ioe.Message);
                }
            }

            //
            //  Clean up garbage collection
            //
            System.GC.Collect();
            // Waits so that finalizers of released COM wrappers have run before Main kills the
            // process.
            System.GC.WaitForPendingFinalizers();
        }
    }
}
