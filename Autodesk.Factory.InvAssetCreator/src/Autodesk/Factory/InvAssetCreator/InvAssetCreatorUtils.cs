/*
 * Builds Inventor part files for factory assets from AutoCAD data and writes trace messages while
 * doing so. A part can come from a DWG imported into a sketch, from a 2D bounding rectangle, or
 * from an IGES file. The IGES file itself can be produced from a DWG by running an external
 * translator process. The bounding-box and IGES paths share a sequence: set the document units,
 * optionally extrude a sketch, add factory data and descriptors, test whether the part is empty,
 * then always save and close in a finally block. Lengths are scaled to centimetres with
 * GetUnitFactor before being given to Inventor.
 */
using System;
using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.Core.Utilities;
using FactoryCommonDataObject = Autodesk.Factory.Common.DataObject;
namespace Autodesk.Factory.InvAssetCreator
{
    /// <summary>
    /// Utilities class for Inventor Asset Creator.
    /// </summary>
    internal static class InvAssetCreatorUtils
    {
        #region LogMessage
        /// <summary>
        /// Outputs a message to the listener for the Trace class.
        /// </summary>
        /// <param name="message">The message containing the message.</param>
        /// <param name="args">An Object array that contains zero or more objects to format.</param>
        internal static void LogMessage(string message, params object[] args)
        {
            // With no args the message is used verbatim, so braces in it are not treated as format
            // items. For example, ("a {0}", 5) gives "a 5".
            string traceMessage = args.Length == 0 ? message : string.Format(System.Globalization.CultureInfo.InvariantCulture, message, args);
            // Prefixes the process id, so a call from process 1234 traces "1234: a 5".
            System.Diagnostics.Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}: {1}", System.Diagnostics.Process.GetCurrentProcess().Id, traceMessage));
        }
        #endregion

        #region CreateIgesFromDwg
        /// <summary>
        /// Runs the translator executable at acTranslatorsPath with -i and -o arguments, from the
        /// DWG's own folder. It blocks until the process exits and returns no exit code, so callers
        /// learn nothing of the result beyond what appears on disk.
        /// </summary>
        internal static void CreateIgesFromDwg(string acTranslatorsPath, string dwgFilePath, string igesFilePath)
        {
            // Built before the try block, so a null or malformed dwgFilePath throws before any
            // process starts.
            System.IO.FileInfo fInfo = new System.IO.FileInfo(dwgFilePath);
            try
            {
                using (System.Diagnostics.Process proc = new System.Diagnostics.Process())
                {
                    proc.StartInfo.FileName = acTranslatorsPath;
                    // Command: "AcIgesImport.txv -i "C:\Test\Arrow.dwg" -o "C:\Test\Arrow.iges""
                    proc.StartInfo.Arguments = string.Format(System.Globalization.CultureInfo.CurrentCulture, "-i \"{0}\" -o \"{1}\"", dwgFilePath, igesFilePath);
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.WorkingDirectory = fInfo.DirectoryName;
                    proc.StartInfo.RedirectStandardOutput = false;
                    // Only standard error is redirected, and each line goes to
                    // IgesTranslatorErrorDataHandler. BeginErrorReadLine must follow Start for
                    // those lines to arrive.
                    proc.StartInfo.RedirectStandardError = true;
                    proc.EnableRaisingEvents = true;
                    proc.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(IgesTranslatorErrorDataHandler);
                    proc.Start();
                    proc.BeginErrorReadLine();
                    proc.WaitForExit();
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Writes the exit time and exit code of the process that raised the event to the console;
        /// the sender must be a Process.
        /// </summary>
        static void IgesTranslatorProcessExited(object sendingProcess, EventArgs e)
        {
            System.Diagnostics.Process proc = (System.Diagnostics.Process)sendingProcess;
            System.Console.WriteLine(
             "Exit time:    {0}\r\n" +
             "Exit code:    {1}",
                proc.ExitTime, proc.ExitCode);
        }
        /// <summary>
        /// Skips the null or empty line that arrives when the stream closes.
        /// </summary>
        static void IgesTranslatorErrorDataHandler(object sendingProcess, System.Diagnostics.DataReceivedEventArgs errLine)
        {
            // Write the error text to the console.
            if (!string.IsNullOrEmpty(errLine.Data))
            {
                System.Console.WriteLine("Error Info:    {0}", errLine.Data);
            }
        }
        #endregion

        #region CreateInvFromDwg
        /// <summary>
        /// Creates a new part without a template and imports the DWG into a sketch on the second
        /// work plane. It extrudes the profile along the positive direction and saves the part as
        /// invFilePath. Any exception is caught and reported as false, and true means the part was
        /// saved and closed.
        /// </summary>
        internal static bool CreateInvFromDwg(Inventor.InventorServer invServer, string invFilePath,
            string dwgFilePath, LengthUnit units, double extrusionHeight)
        {
            try
            {
                // Create Inventor part.
                Inventor.PartDocument partDoc = (Inventor.PartDocument)invServer.Documents.Add(Inventor.DocumentTypeEnum.kPartDocumentObject, string.Empty, true);
                
                // Set Inventor units.
                Inventor.UnitsTypeEnum unitsType = ConvertToInventorUnitsType(units);
                // Inventor takes lengths in centimetres, so the document units only affect
                // display; the extrusion below still needs GetUnitFactor.
                partDoc.UnitsOfMeasure.LengthUnits = unitsType;

                // Create 2d sketch and open it for edit.
                Inventor.PartComponentDefinition compDef = partDoc.ComponentDefinition;
                Inventor.PlanarSketch sketch = compDef.Sketches.Add(compDef.WorkPlanes[2], false);
                // The sketch is put into edit mode before the import so the translator can draw
                // into it; OpenIntoExisting points it there.
                sketch.Edit();

                // DWG import.
                Inventor.TranslatorAddIn translationAddIn = (Inventor.TranslatorAddIn)invServer.ApplicationAddIns.get_ItemById("{C24E3AC2-122E-11D5-8E91-0010B541CD80}");
                Inventor.DataMedium dataMedium = invServer.TransientObjects.CreateDataMedium();
                dataMedium.FileName = dwgFilePath;
                Inventor.TranslationContext translationContext = invServer.TransientObjects.CreateTranslationContext();
                translationContext.Type = Inventor.IOMechanismEnum.kFileBrowseIOMechanism;
                translationContext.OpenIntoExisting = sketch;  
                Inventor.NameValueMap nameValueMap = invServer.TransientObjects.CreateNameValueMap();
                // The file unit name is the LengthUnit enum name as text.
                nameValueMap.Add("FileUnits", units.ToString());  
                nameValueMap.Add("ConstrainEndPoints", true);
                object obj = null;
                translationAddIn.Open(dataMedium, translationContext, nameValueMap, out obj);
                
                sketch.ExitEdit();

                // Extrude profiles to create new part.
                Inventor.Profile profile = sketch.Profiles.AddForSolid(true, System.Type.Missing, System.Type.Missing);
                Inventor.ExtrudeDefinition extDef = compDef.Features.ExtrudeFeatures.CreateExtrudeDefinition(profile, Inventor.PartFeatureOperationEnum.kJoinOperation);

                double unitFactor = GetUnitFactor(unitsType);
                // The height is scaled to centimetres: 10 in inches becomes 25.4. A negative
                // height is passed as is, unlike in CreateExtrusion.
                extDef.SetDistanceExtent(extrusionHeight * unitFactor, Inventor.PartFeatureExtentDirectionEnum.kPositiveExtentDirection);
                compDef.Features.ExtrudeFeatures.Add(extDef);

                // Save new part.
                partDoc.SaveAs(invFilePath, false);
                
                partDoc.Close(true);

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        #endregion

        #region CreateInvFromBoundingBox
        /// <summary>
        /// Builds a part whose sketch is the rectangle from (minX, minY) to (maxX, maxY), scaled
        /// from documentUnit to centimetres, and extrudes it when a height is given. The return
        /// value is true only when a part was extruded and found empty; with zero height it is
        /// always false. Exceptions propagate, but the finally block still saves and closes any
        /// document that was created.
        /// </summary>
        internal static bool CreateInvFromBoundingBox(string descriptor, string extendedDescriptor, Inventor.InventorServer invServer, string invFilePath, LengthUnit documentUnit,
            double minX, double minY, double maxX, double maxY, LengthUnit extrusionUnit, double extrusionHeight)
        {
            Inventor.PartDocument invDoc = null;
            bool bEmpty = false;
            try
            {
                LogMessage("   -- Creating Inventor part file from template...");
                invDoc = invServer.Documents.Add(Inventor.DocumentTypeEnum.kPartDocumentObject,
                    invServer.FileManager.GetTemplateFile(Inventor.DocumentTypeEnum.kPartDocumentObject), true) as Inventor.PartDocument;
                Inventor.UnitsTypeEnum unitsType = ConvertToInventorUnitsType(documentUnit);
                invDoc.UnitsOfMeasure.LengthUnits = unitsType;

                Inventor.PartComponentDefinition compDef = invDoc.ComponentDefinition;
                Inventor.PlanarSketch sketch = compDef.Sketches.Add(compDef.WorkPlanes[3], false);  // XY_Plane

                LogMessage("   -- Creating 2d sketch from bounding box information...");
                double unitFactor = GetUnitFactor(unitsType);
                Inventor.TransientGeometry geo = invServer.TransientGeometry;
                // Both corners use the document unit factor: corners (0,0) and (2,3) in metres
                // become (0,0) and (200,300) centimetres.
                sketch.SketchLines.AddAsTwoPointRectangle(geo.CreatePoint2d(minX * unitFactor, minY * unitFactor), geo.CreatePoint2d(maxX * unitFactor, maxY * unitFactor));

                // A zero height skips both the extrusion and the emptiness test, leaving a
                // sketch-only part.
                if (extrusionHeight != 0d)
                {
                    LogMessage("   -- Creating extrusion...");
                    CreateExtrusion(extrusionHeight, ref sketch, ref compDef, extrusionUnit);
                }

                LogMessage("   -- Adding Factory Data to part document...");
                AddFactoryDataToPartDocument(ref invDoc, invServer, descriptor, extendedDescriptor);

                if (extrusionHeight != 0d)
                {
                    LogMessage("   -- Checking new Inventor part file is not empty...");
                    bEmpty = CheckForEmptyPart(ref compDef);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                // Runs even when an exception is thrown, so a partly built part is still saved to
                // invFilePath before the exception reaches the caller.
                CloseDocument(ref invDoc, invFilePath);
            }

            return bEmpty;
        }
        #endregion

        #region Helper functions
        // Helper function to determine if the part being created is an empty part.
        private static bool CheckForEmptyPart(ref Inventor.PartComponentDefinition compDef)
        {
            bool bEmpty = false;

            if (compDef.Features.NonParametricBaseFeatures.Count > 0)
            {
                return bEmpty;
            }

            // Check if there are any SurfaceBodies.
            if (compDef.SurfaceBodies.Count > 0)
            {
                return bEmpty;
            }

            if (Math.Abs(compDef.MassProperties.Volume) <= 0.000001)
            {
                bEmpty = true;
            }

            return bEmpty;
        }

        /// <summary>
        /// Imports an IGES file as a new part, sets its units and clears its user-defined
        /// properties. When bCreateExtrusion is set and the part has 3D sketches, it projects the
        /// first 3D sketch onto the XY plane and extrudes it. It then makes an imported composite
        /// surface opaque, adds factory data, and tests for emptiness. The return value is the
        /// emptiness flag, and exceptions propagate after the finally block saves and closes the
        /// part.
        /// </summary>
        internal static bool CreateInvFromIges(string descriptor, string extendedDescriptor, Inventor.InventorServer invServer, string invFilePath, string igesFilePath, bool bCreateExtrusion,
            LengthUnit documentUnits, LengthUnit extrusionUnits, double extrusionHeight)
        {
            Inventor.PartDocument partDoc = null;
            bool bEmpty = false;

            try
            {
                // Prepare the translator to import the IGES file. 
                Inventor.TranslatorAddIn translationAddIn = (Inventor.TranslatorAddIn)invServer.ApplicationAddIns.get_ItemById("{90AF7F44-0C01-11D5-8E83-0010B541CD80}");
                Inventor.DataMedium dataMedium = invServer.TransientObjects.CreateDataMedium();
                dataMedium.FileName = igesFilePath;
                Inventor.TranslationContext translationContext = invServer.TransientObjects.CreateTranslationContext();
                translationContext.Type = Inventor.IOMechanismEnum.kFileBrowseIOMechanism;
                Inventor.NameValueMap nameValueMap = invServer.TransientObjects.CreateNameValueMap();
                nameValueMap.Add("SaveToDisk", false);
                nameValueMap.Add("ImportSolid", true);
                nameValueMap.Add("ImportSurface", true);
                nameValueMap.Add("ImportWire", true);
                nameValueMap.Add("ImportAASP", true);
                nameValueMap.Add("ImportAASPIndex", 1);
                nameValueMap.Add("EmbedInDocument", false);

                LogMessage("   -- Importing IGES file into Inventor part document...");
                // This option is set on the server, not on the document, and nothing here restores
                // it, so it stays off for later work on the same server.
                invServer.PartOptions.EnableConstructionEnvironment = false;
                object importedDocument = null;
                // Translate the IGES file into an invServer part component.
                translationAddIn.Open(dataMedium, translationContext, nameValueMap, out importedDocument);
                // The translator's output object must be a PartDocument; otherwise the cast
                // throws, partDoc stays null and nothing is saved.
                partDoc = (Inventor.PartDocument)importedDocument;
                Inventor.UnitsTypeEnum unitsType = ConvertToInventorUnitsType(documentUnits);
                partDoc.UnitsOfMeasure.LengthUnits = unitsType;

                Inventor.PartComponentDefinition compDef = partDoc.ComponentDefinition;
                Inventor.Document doc = partDoc as Inventor.Document;
                if (doc != null)
                {
                    // Removes every user-defined property the import produced before descriptor
                    // data is written.
                    Autodesk.Factory.Common.Utility.Inv.PropertyUtils.ClearPropertySet(doc, "Inventor User Defined Properties");

                }

                if (bCreateExtrusion)
                {
                    if (compDef.Sketches3D.Count > 0) // Check if has 3D SKetches.
                    {
                        LogMessage("   -- Creating Inventor planar sketch...");
                        // Inventor collections are 1-based, so this takes the first 3D sketch and
                        // ignores any others.
                        Inventor.Sketch3D sketch3D = compDef.Sketches3D[1];
                        // Use XY_Plane to get a 2D Sketch.
                        Inventor.PlanarSketch sketch = compDef.Sketches.Add(compDef.WorkPlanes[3]);

                        // Open for edit
                        sketch.Edit();
                        foreach (object o in sketch3D.SketchEntities3D)
                        {
                            // Points are skipped, and any entity that cannot be projected is
                            // silently left out, so the 2D sketch may hold only part of the 3D
                            // geometry.
                            if (!(o is Inventor.SketchPoint3D))
                            {
                                try
                                {
                                    sketch.AddByProjectingEntity(o);
                                }
                                catch
                                {
                                }
                            }
                        }
                        sketch.ExitEdit();

                        if (extrusionHeight != 0d)
                        {
                            // With a planar sketch, can extrude all the sketches to get a solid body.
                            LogMessage("   -- Creating extrusion from 2d sketch...");
                            // An extrusion failure is swallowed inside CreateExtrusion, so the
                            // emptiness test below is what shows whether a solid was made.
                            CreateExtrusion(extrusionHeight, ref sketch, ref compDef, extrusionUnits);
                        }
                    }
                }

                MakeImportedSurfaceBodyOpaque(ref compDef);

                LogMessage("   -- Adding Factory Data to part document...");
                AddFactoryDataToPartDocument(ref partDoc, invServer, descriptor, extendedDescriptor);

                LogMessage("   -- Checking new Inventor part file is not empty...");
                bEmpty = CheckForEmptyPart(ref compDef);
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                CloseDocument(ref partDoc, invFilePath);
            }

            return bEmpty;
        }

        /// <summary>
        /// Does nothing when partDoc is null. Otherwise it writes a copy to invFilePath and closes
        /// the in-memory document without saving it again.
        /// </summary>
        private static void CloseDocument(ref Inventor.PartDocument partDoc, string invFilePath)
        {
            if (partDoc != null)
            {
                partDoc.SaveAs(invFilePath, true); // Close Inventor part doc, so GMD can be copied.
                partDoc.Close(true);
            }
        }

        /// <summary>
        /// Turns the part into a factory asset, adds a landing surface using the same id string,
        /// then writes the descriptor texts, in that order.
        /// </summary>
        private static void AddFactoryDataToPartDocument(ref Inventor.PartDocument partDoc, Inventor.InventorServer invServer, string descriptor, string extendedDescriptor)
        {
            FactoryCommonDataObject.Component.MakeFactoryAssetDocument(invServer, partDoc, "{031C8B05-13C0-4C6C-B8FD-5A19DACCB64F}");
            FactoryCommonDataObject.Component.AddLandingSurfaceToDocument(invServer, partDoc, "{031C8B05-13C0-4C6C-B8FD-5A19DACCB64F}");
            DescriptorUtils.SetDescriptorData(partDoc, descriptor, extendedDescriptor);
        }

        /// <summary>
        /// Extrudes the sketch profile by the height converted from extrusionUnits to centimetres.
        /// The direction follows the sign: -5 in millimetres becomes a 0.5 extent in the negative
        /// direction. Every exception is swallowed, so a failure leaves the part without the
        /// extrusion.
        /// </summary>
        private static void CreateExtrusion(double extrusionHeight, ref Inventor.PlanarSketch sketch, ref Inventor.PartComponentDefinition compDef, LengthUnit extrusionUnits)
        {
            try
            {
                double unitFactor = GetUnitFactor(ConvertToInventorUnitsType(extrusionUnits));
                Inventor.Profile profile = sketch.Profiles.AddForSolid(false, System.Type.Missing, System.Type.Missing);
                Inventor.ExtrudeDefinition extDef = compDef.Features.ExtrudeFeatures.CreateExtrudeDefinition(profile, Inventor.PartFeatureOperationEnum.kJoinOperation);

                if (extrusionHeight > 0)
                {
                    extDef.SetDistanceExtent(extrusionHeight * unitFactor, Inventor.PartFeatureExtentDirectionEnum.kPositiveExtentDirection);
                }
                else
                {
                    extDef.SetDistanceExtent(-extrusionHeight * unitFactor, Inventor.PartFeatureExtentDirectionEnum.kNegativeExtentDirection);
                }

                compDef.Features.ExtrudeFeatures.Add(extDef);
            }
            catch (System.ArgumentException)
            {
            }
            catch (System.Exception)
            {
            }
        }

        private static void MakeImportedSurfaceBodyOpaque(ref Inventor.PartComponentDefinition compDef)
        {
            // Only the first non-parametric base feature is examined, and only if it is composite
            // and holds at least one surface body.
            if (compDef.Features.NonParametricBaseFeatures.Count == 0)
            {
                return;
            }

            Inventor.NonParametricBaseFeature nonParaBase = compDef.Features.NonParametricBaseFeatures[1];
            if (!nonParaBase.IsComposite || nonParaBase.SurfaceBodies.Count == 0)
            {
                return;
            }

            Inventor.SurfaceBody surfaceBody = nonParaBase.SurfaceBodies[1];
            // Makes the first work surface whose first body is that surface body opaque, then
            // stops.
            foreach (Inventor.WorkSurface surface in compDef.WorkSurfaces)
            {
                if (surface.SurfaceBodies[1] == surfaceBody)
                {
                    LogMessage("   -- Making imported surface opaque...");
                    surface.Translucent = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Maps LengthUnit to Inventor units. Default, FeetLengthUnits and any unlisted value all
        /// map to centimetres, so their values are then scaled by 1.0.
        /// </summary>
        private static Inventor.UnitsTypeEnum ConvertToInventorUnitsType(LengthUnit lengthUnit)
        {
            switch (lengthUnit)
            {
                case LengthUnit.MillimetreLengthUnits:
                    return Inventor.UnitsTypeEnum.kMillimeterLengthUnits;
                case LengthUnit.CentimeterLengthUnits:
                    return Inventor.UnitsTypeEnum.kCentimeterLengthUnits;
                case LengthUnit.MeterLengthUnits:
                    return Inventor.UnitsTypeEnum.kMeterLengthUnits;
                case LengthUnit.FeetLengthUnits:
                    return Inventor.UnitsTypeEnum.kCentimeterLengthUnits; //Already use centimeter as AutoCAD unit as uniformed output.
                case LengthUnit.InchLengthUnits:
                    return Inventor.UnitsTypeEnum.kInchLengthUnits;
                case LengthUnit.FootLengthUnits:
                    return Inventor.UnitsTypeEnum.kFootLengthUnits;
                case LengthUnit.YardLengthUnits:
                    return Inventor.UnitsTypeEnum.kYardLengthUnits;
                case LengthUnit.MileLengthUnits:
                    return Inventor.UnitsTypeEnum.kMileLengthUnits;
                case LengthUnit.MicronLengthUnits:
                    return Inventor.UnitsTypeEnum.kMicronLengthUnits;
                case LengthUnit.Default:
                    return Inventor.UnitsTypeEnum.kCentimeterLengthUnits; //Already use centimeter as AutoCAD unit as uniformed output.
                default:
                    return Inventor.UnitsTypeEnum.kCentimeterLengthUnits; //Already use centimeter as AutoCAD unit as uniformed output.
            }
        }

        /// <summary>
        /// Returns how many centimetres one unit holds. For example, 2.54 for inches and 0.1 for
        /// millimetres turn 10 inches into 25.4 cm and 10 mm into 1 cm. Any unlisted unit gets 1.0.
        /// </summary>
        private static double GetUnitFactor(Inventor.UnitsTypeEnum eLengthUnits)
        {
            switch (eLengthUnits)
            {
                case Inventor.UnitsTypeEnum.kCentimeterLengthUnits:
                    return 1.0;
                case Inventor.UnitsTypeEnum.kFootLengthUnits:
                    return 30.48;
                case Inventor.UnitsTypeEnum.kInchLengthUnits:
                    return 2.54;
                case Inventor.UnitsTypeEnum.kMeterLengthUnits:
                    return 100;
                case Inventor.UnitsTypeEnum.kMicronLengthUnits:
                    return 0.0001;
                case Inventor.UnitsTypeEnum.kMileLengthUnits:
                    return 160934.4;
                case Inventor.UnitsTypeEnum.kMillimeterLengthUnits:
                    return 0.1;
                case Inventor.UnitsTypeEnum.kYardLengthUnits:
                    return 91.44;
                default:
                    return 1.0;
            }
        }
        #endregion
    }
}
