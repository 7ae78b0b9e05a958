/*
 * Sends an Inventor layout to Navisworks. ExecuteRequest runs a pre-check through a
 * NavisworksAutomation created on first use, writes a separate assembly holding the layout's
 * non-factory components, then syncs using the layout's own file path. The non-factory assembly
 * comes from a recursive walk that descends into factory sublayouts, accumulating each level's
 * transform. The walk collects the file and placement of every unsuppressed occurrence that is
 * neither an asset nor a sublayout. Exceptions anywhere in the request are caught, and only their
 * stack traces are written to trace output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Factory;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.Core.FDMUtils;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.Interop.ApplicationRemoting;
using Inventor;
using inventorApp = Autodesk.Factory.Common.Global;

namespace Autodesk.Factory.Design.Commands
{
    public sealed class SendToNavisworksCommand
    {
        private NavisworksAutomation m_NWAutomation;
        private const string NonFactoryAssemblySuffix = "_NonFactory3D";

        public SendToNavisworksCommand()
        {
        }

        #region Properties

        public NavisworksAutomation NWAutomation
        {
            get
            {
                // Created on first access and reused for the life of the command.
                if (m_NWAutomation == null)
                {
                    m_NWAutomation = new NavisworksAutomation();
                }
                return m_NWAutomation;
            }
        }

        #endregion

        #region methods

        public void ExecuteRequest(Document document)
        {
            try
            {
                if (document == null)
                {
                    // This throw lands in the catch below, so for the caller a null document only
                    // produces a trace line.
                    throw new ArgumentNullException("document");
                }

                // pre check
                if (!SyncNWUtility.PreCheckBeforeSync(NWAutomation))
                {
                    // A failed pre-check ends the request before any file is generated.
                    return;
                }

                // The path of a DWG with the layout's name is kept only if that file exists;
                // otherwise it becomes empty.
                string sourceDWGLayoutFileName = System.IO.Path.ChangeExtension(document.FullFileName, "dwg");
                if (!System.IO.File.Exists(sourceDWGLayoutFileName))
                {
                    sourceDWGLayoutFileName = string.Empty;
                }

                string sourceNonFactoryModelingDWGLayoutFileName = GenerateNonFactoryAssembly(document);
                if (sourceNonFactoryModelingDWGLayoutFileName == null)
                {
                    sourceNonFactoryModelingDWGLayoutFileName = string.Empty;
                }

                string message = string.Join(Environment.NewLine, new string[] { sourceDWGLayoutFileName, sourceNonFactoryModelingDWGLayoutFileName });

                SyncNWUtility.DoSyncToNavisworks(NWAutomation, document.FullFileName);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.StackTrace);
            }
        }

        private void GetNonFactoryModelInfo(Document document, Matrix accumlateTrasform, List<NonFactoryModelInfo> results)
        {

            // Non-assembly documents contribute nothing, which also ends the recursion at part
            // files.
            AssemblyDocument assemblyDoc = document as AssemblyDocument;
            if (assemblyDoc == null)
            {
                return;
            }

            foreach (ComponentOccurrence occurrence in assemblyDoc.ComponentDefinition.Occurrences)
            {
                if (!FDM_InventorAPI.FactoryData.GetOccurrenceIsFactoryAsset(occurrence) && !occurrence.Suppressed)
                {
                    if (FDM_InventorAPI.FactoryData.GetOccurrenceIsFactorySublayout(occurrence))
                    {
                        Document subDoc = occurrence.Definition.Document as Document;
                        Matrix subTrasform = occurrence.Transformation;
                        // Combines the occurrence's placement with the accumulated one so nested
                        // items land in top-level space: a sublayout offset by (100, 0, 0) holding
                        // a part at (5, 0, 0) yields (105, 0, 0).
                        subTrasform.TransformBy(accumlateTrasform);

                        GetNonFactoryModelInfo(subDoc, subTrasform, results);
                        // The sublayout itself is not collected; only its contents are.
                        continue;
                    }

                    Document refDoc = occurrence.Definition.Document as Document;
                    // Documents without a file name are skipped, since each item is later
                    // re-inserted by path.
                    if (refDoc != null && !string.IsNullOrEmpty(refDoc.FullFileName))
                    {
                        string filePath = refDoc.FullFileName;
                        Matrix trans = occurrence.Transformation;
                        trans.TransformBy(accumlateTrasform);

                        results.Add(new NonFactoryModelInfo { ModelFilePath = filePath, Transform = trans });
                    }
                }
            }

        }

        private string GenerateNonFactoryAssembly(Document document)
        {
            if (!(document is AssemblyDocument))
                return null;
            
            InventorServerObject inventorServer = FactoryCore.InventorServerObject;
            List<NonFactoryModelInfo> results = new List<NonFactoryModelInfo>();
            // The walk starts from a new identity matrix created by Inventor's transient geometry.
            GetNonFactoryModelInfo(document, inventorServer.TransientGeometry.CreateMatrix(), results);

            string nonFactoryIamFileName = FDMSyncUtils.GenerateNonFactoryIamName(document.FullFileName);

            // Generation is skipped only when there is nothing to add and no earlier file exists;
            // an earlier file is rewritten even when there are no occurrences to add.
            if (!System.IO.File.Exists(nonFactoryIamFileName) && !(results.Any()))
                return null;

            var templFile = inventorServer.FileManager.GetTemplateFile(DocumentTypeEnum.kAssemblyDocumentObject,
                SystemOfMeasureEnum.kDefaultSystemOfMeasure, DraftingStandardEnum.kDefault_DraftingStandard, System.Reflection.Missing.Value);

            // The new assembly is created invisible from the default assembly template.
            AssemblyDocument nonFactoryDoc = inventorServer.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject, templFile, false) as AssemblyDocument;
            nonFactoryDoc.FullFileName = nonFactoryIamFileName;

            foreach (var result in results)
            {
                nonFactoryDoc.ComponentDefinition.Occurrences.Add(result.ModelFilePath, result.Transform);
            }
            // Saved with its dependents, then closed without saving again.
            nonFactoryDoc.Save2(true);
            nonFactoryDoc.Close(false);

            return nonFactoryIamFileName;
        }

        #endregion

    }
}
