using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Inventor;
using InventorFactoryUtility;

using Autodesk.Factory.Common;
using Autodesk.Factory.ContentBuilder.Publish;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Dwg;
using Autodesk.Factory.Core.FDMUtils;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.FactoryHost;
using Component = Autodesk.Factory.Common.DataObject.Component;

namespace Autodesk.Factory.Design.AddIn
{
    /// <summary>
    /// The add-in's design API behind its automation object: each operation works on the host's
    /// documents through the data-model handler, the asset libraries and the publish command.
    /// </summary>
    public class FactoryDesignApi : IFactoryDesignApi
    {
        private readonly Inventor.Application m_application;

        public FactoryDesignApi(Inventor.Application application)
        {
            m_application = application;
        }

        /// <summary>
        /// A new assembly from the host's assembly template, stamped as a factory layout.
        /// </summary>
        public Document NewLayout()
        {
            string template = m_application.FileManager.GetTemplateFile(DocumentTypeEnum.kAssemblyDocumentObject,
                SystemOfMeasureEnum.kDefaultSystemOfMeasure, DraftingStandardEnum.kDefault_DraftingStandard, System.Reflection.Missing.Value);
            Document layout = (Document)m_application.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject, template, true);
            Host.FactoryDataModelHandler.EnsureLayoutDocumentFactoryDataModelSchemaIsUpToDate(layout);
            return layout;
        }

        /// <summary>
        /// Opens the file and brings its factory data model schema up to date; true when it is a
        /// layout (an assembly).
        /// </summary>
        public bool OpenLayout(string layoutFilePath)
        {
            Document layout = (Document)m_application.Documents.Open(layoutFilePath, true);
            Host.FactoryDataModelHandler.EnsureLayoutDocumentFactoryDataModelSchemaIsUpToDate(layout);
            return layout.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject;
        }

        /// <summary>
        /// Places the file in the active assembly with the transform.
        /// </summary>
        public ComponentOccurrence InsertAsset(string fullDocumentName, Matrix transform)
        {
            AssemblyDocument assembly = (AssemblyDocument)m_application.ActiveDocument;
            return assembly.ComponentDefinition.Occurrences.Add(fullDocumentName, transform);
        }

        /// <summary>
        /// A custom file is placed and its occurrence upgraded to an asset of the family. Otherwise
        /// the family from the asset libraries is placed as a new asset instance with the key
        /// parameter values of the variant of that id (an empty id: the family's default variant).
        /// </summary>
        public ComponentOccurrence PlaceAsset(Document document, Guid familyId, Guid variantId, string customAssetFileName, Matrix transform)
        {
            AssemblyDocument assembly = (AssemblyDocument)document;
            if (!string.IsNullOrEmpty(customAssetFileName))
            {
                ComponentOccurrence occurrence = assembly.ComponentDefinition.Occurrences.Add(customAssetFileName, transform);
                Host.FactoryDataModelHandler.UpgradeNativeObjectToFactoryInstance(occurrence, familyId.ToString());
                return occurrence;
            }

            Family family = FactoryCore.AssetDataService.SearchResult(familyId);
            Variant variant = variantId == Guid.Empty ? family.DefaultVariant : family.Variants.FirstOrDefault(v => v.Id == variantId);
            FactoryAssetInstanceModel instance = new FactoryAssetInstanceModel();
            instance.EntityId = Guid.NewGuid().ToString();
            instance.Recipe = new RecipeDefinition() { AssetID = familyId.ToString(), Version = family.Version, FamilyName = family.Name };
            instance.VariantID = variant == null ? string.Empty : variant.Id.ToString();
            instance.KeyParameterList = KeyParameterList(family, variant == null ? null : variant.Parameters);
            instance.LayerName = FDM_InventorAPI.FactoryData.GetCurrentLayerName(document);
            instance.Position = FDMSyncUtils.ConvertMatrixToMatrix3D(transform);
            Host.FactoryDataModelHandler.AddAssetInstances(document, new List<FactoryAssetInstanceModel> { instance });
            return instance.NativeObject as ComponentOccurrence;
        }

        /// <summary>
        /// Sets the asset's key parameters named in the map (database values or expressions) and
        /// updates the instance; gives the number of key parameters set.
        /// </summary>
        public int ResizeComponent(ComponentOccurrence componentOccurrence, NameValueMap parameters, bool isDatabaseValue)
        {
            FactoryAssetInstanceModel current = Host.FactoryDataModelHandler.GetAssetInstanceModel(componentOccurrence);
            FactoryAssetInstanceModel resized = Host.FactoryDataModelHandler.GetAssetInstanceModel(componentOccurrence);
            int count = 0;
            for (int i = 1; i <= parameters.Count; i++)
            {
                AssetKeyParameter keyParameter = resized.KeyParameterList.FirstOrDefault(p => p.Name == parameters.get_Name(i));
                if (keyParameter == null)
                    continue;
                string value = Convert.ToString(parameters.get_Value(i), CultureInfo.InvariantCulture);
                if (isDatabaseValue)
                    keyParameter.Value = value;
                else
                {
                    // The expression's value in the asset document's units, as the asset editor sets it.
                    keyParameter.Expression = value;
                    UnitsOfMeasure units = ((Document)componentOccurrence.Definition.Document).UnitsOfMeasure;
                    if (keyParameter.UnitsType == "Length")
                        keyParameter.Value = units.GetValueFromExpression(value, UnitsTypeEnum.kDefaultDisplayLengthUnits).ToString(CultureInfo.InvariantCulture);
                    else if (keyParameter.UnitsType == "Angularity")
                        keyParameter.Value = units.GetValueFromExpression(value, UnitsTypeEnum.kDefaultDisplayAngleUnits).ToString(CultureInfo.InvariantCulture);
                    else
                        keyParameter.Value = value;
                }
                count++;
            }
            Host.FactoryDataModelHandler.UpdateAssetInstances(componentOccurrence.Parent.Document,
                new List<FactoryAssetInstanceModel> { resized }, new List<FactoryAssetInstanceModel> { current });
            return count;
        }

        /// <summary>
        /// Writes the document's 2D drawing (DWG) to the target file.
        /// </summary>
        public void Generate2DView(Document document, string targetFile)
        {
            Publish2dDWGOptions options = new Publish2dDWGOptions
            {
                AssetModelFileName = document.FullFileName,
                AssetVariantBaseFileName = System.IO.Path.ChangeExtension(targetFile, null)
            };
            new OutputDWGUtility().Generate2DAsset(options);
        }

        /// <summary>
        /// A sketch on the layout's XY plane.
        /// </summary>
        public PlanarSketch CreateSketch(Document document)
        {
            AssemblyComponentDefinition definition = ((AssemblyDocument)document).ComponentDefinition;
            return definition.Sketches.Add(definition.WorkPlanes[3]);
        }

        /// <summary>
        /// Imports the DWG's solids into the active assembly, into one part when asked.
        /// </summary>
        public void ImportDwgSolidsAsset(string fullDocumentName, bool solidsToSinglePart)
        {
            ImportedComponents importedComponents = ((AssemblyDocument)m_application.ActiveDocument).ComponentDefinition.ImportedComponents;
            ImportedDWGComponentDefinition definition = (ImportedDWGComponentDefinition)importedComponents.CreateDefinition(fullDocumentName);
            definition.ImportSolids = true;
            definition.SolidsToSinglePart = solidsToSinglePart;
            importedComponents.Add(definition);
        }

        /// <summary>
        /// Imports the DWG into the active assembly as 2D graphics.
        /// </summary>
        public void ImportAsset(string fullDocumentName)
        {
            ImportedComponents importedComponents = ((AssemblyDocument)m_application.ActiveDocument).ComponentDefinition.ImportedComponents;
            importedComponents.Add(importedComponents.CreateDefinition(fullDocumentName));
        }

        /// <summary>
        /// Replaces the asset's occurrence with an instance of the family's variant of that name.
        /// </summary>
        public void ChangeIAssetMember(ComponentOccurrence componentOccurrence, string variantName)
        {
            Document document = (Document)componentOccurrence.Parent.Document;
            FactoryAssetInstanceModel instance = Host.FactoryDataModelHandler.GetAssetInstanceModel(componentOccurrence);
            Family family = FactoryCore.AssetDataService.SearchResult(new Guid(instance.Recipe.AssetID));
            VariantInfo variant = family.GetVariantWithName(variantName);
            instance.VariantID = family.Variants.First(v => v.VariantName == variant.Name).Id.ToString();
            instance.KeyParameterList = KeyParameterList(family, variant.Parameters);
            Host.FactoryDataModelHandler.AddAssetInstances(document, new List<FactoryAssetInstanceModel> { instance });
            InstanceUtility.ReplaceAssetComponentOccurrence(document, componentOccurrence, instance.NativeObject as ComponentOccurrence);
            document.Update();
        }

        /// <summary>
        /// Writes the document's thumbnail image to the target file.
        /// </summary>
        public void GenerateThumbnail(Document document, string targetFile)
        {
            System.IO.File.Copy(Component.CreateComponentThumbnail(document), targetFile, true);
        }

        /// <summary>
        /// Opens the component of the asset folder's family and publishes it again in edit mode.
        /// </summary>
        public void EditInvAsset(string assetDirectory)
        {
            FamilySerializer family = FamilySerializer.CreateFromDirectory(assetDirectory);
            Document document = (Document)m_application.Documents.Open(family.ComponentFilePath, true);
            using (PublishCommand command = new PublishCommand(document, true))
            {
                if (command.ShowPublishDialog())
                    command.ExecuteRequest();
            }
        }

        /// <summary>
        /// The family's key parameters with the variant's values where it has them.
        /// </summary>
        private static List<AssetKeyParameter> KeyParameterList(Family family, IDictionary<string, VariantParameterInfo> variantValues)
        {
            List<AssetKeyParameter> keyParameters = new List<AssetKeyParameter>();
            foreach (InventorParameter parameter in family.FamilyParameters.Where(p => p.IsKey))
            {
                VariantParameterInfo value;
                keyParameters.Add(new AssetKeyParameter
                {
                    Name = parameter.ParameterName,
                    Value = variantValues != null && variantValues.TryGetValue(parameter.ParameterName, out value) ? value.Value : parameter.ParameterValue
                });
            }
            return keyParameters;
        }
    }
}
