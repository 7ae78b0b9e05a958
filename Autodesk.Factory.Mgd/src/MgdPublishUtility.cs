/*
 * Keeps a document's asset publish data as string properties in one named property set. GetValue
 * reads them and gives null when the set or property is missing; SetValue writes them and creates
 * the set when needed. Component type, descriptors, landing surface and the plan-view sketch name
 * are stored as plain strings. Variants and instance properties are stored as XML text from
 * SerializableUtil, and definition properties as data-contract XML. On top of this store sit the
 * publishing steps: copying into a family folder, drawing a placeholder thumbnail, naming DWG
 * outputs and stamping the published copy. WriteDocumentInfo opens files through the server passed
 * to AddInventorServerObject, so that call must come first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Utils;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetVariant.Utilities;
using Autodesk.Factory.FileManagementSystem.Common;

public sealed partial class MgdPublishUtility: IPublishUtilities, IDisposable
{
    public MgdPublishUtility()
    {
        // Registers itself as the host's publish utilities (InvAssetCreator relies on this).
        PublishUtilitiesWrapper.Implementation = this;
    }

    /// <summary>The property set a document keeps its asset publish data in.</summary>
    public const string PublishPropertySetName = "Factory Asset Publish";

    /// <summary>
    /// Set only by AddInventorServerObject and used by WriteDocumentInfo, so it stays null until
    /// that call.
    /// </summary>
    private Inventor.InventorServerObject m_server;

    private void Cleanup()
    {
    }

    public bool AddRenamedParameterDataToFamily(Inventor.Document document, Family family)
    {
        ICollection<InventorParameter> parameters = new Collection<InventorParameter>();

        // The helper fills parameters; the family changes only when it reports them found.
        var found= AssetVariantsHelper.GetInventorDocumentRenamedParameters(document, parameters);

        if (found)
        {
            foreach(var parameter in parameters)
            {
                // Appended without checking for parameters the family already holds.
                family.FamilyParameters.Add(parameter);
            }
        }

        return found;
    }

    /// <summary>
    /// Only marks the file editable in the vault, returning that call's result.
    /// </summary>
    public bool UploadToVault(string fullFileName)
    {
        return FactoryFileManagementSystem.MakeFileEditable(fullFileName, false);
    }

    public void AddInventorServerObject(Inventor.InventorServerObject inventorServer)
    {
        m_server = inventorServer;
    }

    private static string GetValue(Inventor.Document document, string name)
    {
        Inventor.PropertySet set;
        Inventor.Property property;
        // Both lookups must succeed. A property whose value is not a string also yields null, so
        // callers using IsNullOrEmpty treat missing, non-string and empty values alike.
        return Autodesk.Factory.Common.Utility.Inv.PropertyUtils.TryGetPropertySet(document, PublishPropertySetName, out set)
            && Autodesk.Factory.Common.Utility.Inv.PropertyUtils.TryGetProperty(set, name, out property) ? property.Value as string : null;
    }

    private static void SetValue(Inventor.Document document, string name, string value)
    {
        // Because of GetOrCreatePropertySet, the first write to a document adds the publish
        // property set.
        Autodesk.Factory.Common.Utility.Inv.PropertyUtils.SetPropertyValue(
            Autodesk.Factory.Common.Utility.Inv.PropertyUtils.GetOrCreatePropertySet(document, PublishPropertySetName), name, value);
    }

    /// <summary>A thumbnail image of the document (no renderer here: a plain picture naming the model).</summary>
    public string[] GetThumbnails(Inventor.Document document)
    {
        string name = Path.GetFileNameWithoutExtension(document.FullFileName);
        // The name comes from the model file, e.g. Pump.ipt gives Pump_thumbnail.png in the temp
        // folder, and a later call for a model with the same name overwrites it.
        string file = Path.Combine(Path.GetTempPath(), name + "_thumbnail.png");
        using (var bitmap = new Bitmap(128, 128))
        using (var graphics = Graphics.FromImage(bitmap))
        using (var font = new Font(FontFamily.GenericSansSerif, 10))
        {
            graphics.Clear(Color.White);
            // With a one-pixel pen, a 111-wide rectangle at 8 spans pixels 8 through 119, leaving
            // an 8-pixel margin on each side of the 128-pixel image.
            graphics.DrawRectangle(Pens.Gray, 8, 8, 111, 111);
            // The name is laid out in a 104 by 40 box that starts 4 pixels inside the border.
            graphics.DrawString(name, font, Brushes.Black, new RectangleF(12, 52, 104, 40));
            // Saved before the using blocks dispose the bitmap; the file stays on disk for the
            // caller.
            bitmap.Save(file, ImageFormat.Png);
        }
        return new[] { file };
    }

    public bool HasValidLandingSurface(Inventor.Document document)
    {
        return !string.IsNullOrEmpty(GetValue(document, "LandingSurface"));
    }

    public bool HasVariants(Inventor.Document document)
    {
        var variants = new Collection<Variant>();
        // Parses all of the stored variant XML just to count it, and a missing or empty property
        // gives zero.
        GetVariants(document, variants);
        return variants.Count > 0;
    }

    public int GetComponentType(Inventor.Document document)
    {
        string value = GetValue(document, "ComponentType");
        // Missing or empty gives 0. SetComponentType writes with the invariant culture, and a
        // non-numeric stored value makes int.Parse throw.
        return string.IsNullOrEmpty(value) ? 0 : int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetComponentType(Inventor.Document document, int componentType)
    {
        SetValue(document, "ComponentType", componentType.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>Writes a copy of the document into the family folder under the family name; gives its path.</summary>
    public string CopyAssetFiles(Inventor.Document document, string familyName, string familyFolder)
    {
        Directory.CreateDirectory(familyFolder);
        // The copy keeps the source's extension, e.g. Pump.iam published as family Conveyor
        // becomes Conveyor.iam in the family folder.
        string target = Path.Combine(familyFolder, familyName + Path.GetExtension(document.FullFileName));
        // Passing true saves a copy, so the open document keeps its own file name.
        document.SaveAs(target, true);
        return target;
    }

    /// <summary>Adds the document's variants to the family; true when it has any.</summary>
    public bool AddVariantDataToFamily(Inventor.Document document, Family family)
    {
        var variants = new Collection<Variant>();
        GetVariants(document, variants);
        foreach (Variant variant in variants)
            family.Variants.Add(variant);
        // Counts what was read from the document, not the family's total after adding.
        return variants.Count > 0;
    }

    public string Get2dAssetVariantOutputDwgFilePath(string strFamilyFolder, string strFamilyName, string variantName)
    {
        // E.g. family Rack with variant Tall gives Rack_Tall.dwg inside the family folder.
        return Path.Combine(strFamilyFolder, strFamilyName + "_" + variantName + ".dwg");
    }

    public string Get2dAssetOutputDwgFilePath(string strFamilyFolder, string strFamilyName)
    {
        return Path.Combine(strFamilyFolder, strFamilyName + ".dwg");
    }

    /// <summary>Deletes the unwanted DWG side files (backups and lock files) left in the asset folder.</summary>
    public void DeleteUnwantedFiles(string mgdAssetFolder)
    {
        if (!Directory.Exists(mgdAssetFolder))
            return;
        // Each pattern also searches subfolders, so side files anywhere under the folder are
        // removed.
        foreach (string pattern in new[] { "*.bak", "*.dwl", "*.dwl2" })
            foreach (string file in Directory.GetFiles(mgdAssetFolder, pattern, SearchOption.AllDirectories))
                File.Delete(file);
    }

    public void GetVariants(Inventor.Document document, Collection<Variant> variants)
    {
        string xml = GetValue(document, "Variants");
        // With no stored XML the caller's collection is left untouched; otherwise the variants
        // read are appended to whatever it already holds.
        if (string.IsNullOrEmpty(xml))
            return;
        // The XML must have the List<Variant> shape that SetVariants writes.
        using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)))
            foreach (Variant variant in SerializableUtil.Load<List<Variant>>(stream))
                variants.Add(variant);
    }

    public void SetVariants(Inventor.Document document, Collection<Variant> variants)
    {
        // Copied into a List so the stored XML has the type that GetVariants loads.
        SetValue(document, "Variants", SerializableUtil.SerializeToString(new List<Variant>(variants)));
    }

    /// <summary>Writes the asset's type, descriptor and 2D setting into the published copy of the document.</summary>
    public void WriteDocumentInfo(Inventor.Document document, string FullFileName, bool IsPublish2D, int ComponentType)
    {
        // Opened invisibly on the stored server. This is a separate document from the one passed
        // in, which only supplies the descriptor.
        Inventor.Document published = m_server.Documents.Open(FullFileName, false);
        try
        {
            SetComponentType(published, ComponentType);
            SetValue(published, "IsPublish2D", IsPublish2D ? "true" : "false");
            string descriptor, extended;
            // Descriptors are copied only when the source has a non-empty main descriptor;
            // otherwise the published copy keeps what it had.
            if (GetDescriptorText(document, out descriptor, out extended))
            {
                SetValue(published, "Descriptor", descriptor);
                SetValue(published, "DescriptorExt", extended);
            }
            published.Save();
        }
        finally
        {
            // Closed in finally so a failed write does not leave the document open. True skips
            // saving, so only the explicit Save above keeps changes.
            published.Close(true);
        }
    }

    public bool HasDescriptor(Inventor.Document document)
    {
        return !string.IsNullOrEmpty(GetValue(document, "Descriptor"));
    }

    public bool GetDescriptorText(Inventor.Document document, out string descriptorText, out string extendedDescriptorText)
    {
        descriptorText = GetValue(document, "Descriptor");
        extendedDescriptorText = GetValue(document, "DescriptorExt");
        // Only the main descriptor decides the result; the extended text may still be null.
        return !string.IsNullOrEmpty(descriptorText);
    }

    public void GetAssetPropertiesDataModel(Inventor.Document document, AssetPropertiesDataModel dataModel)
    {
        string definition = GetValue(document, "DefinitionProperties");
        // The two parts are independent: a missing definition does not stop the instance part from
        // loading, and a missing part leaves the data model's current value.
        if (!string.IsNullOrEmpty(definition))
            using (var reader = System.Xml.XmlReader.Create(new StringReader(definition)))
                dataModel.DefinitionPropertiesDataModel = (DefinitionPropertiesDataModel)new DataContractSerializer(typeof(DefinitionPropertiesDataModel)).ReadObject(reader);
        string xml = GetValue(document, "InstanceProperties");
        if (string.IsNullOrEmpty(xml))
            return;
        using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)))
            dataModel.InstancePropertiesDataModel = SerializableUtil.Load<FactoryAssetInstancePropertyModel>(stream);
    }

    public void SetAssetPropertiesDataModel(Inventor.Document document, AssetPropertiesDataModel dataModel)
    {
        // Each part is written with the same serializer that GetAssetPropertiesDataModel uses to
        // read it back.
        SetValue(document, "InstanceProperties", SerializableUtil.SerializeToString(dataModel.InstancePropertiesDataModel));
        // The layer and the simulation values (a dictionary, which XmlSerializer cannot write) as a data contract.
        var definition = new StringWriter();
        using (var writer = System.Xml.XmlWriter.Create(definition))
            new DataContractSerializer(typeof(DefinitionPropertiesDataModel)).WriteObject(writer, dataModel.DefinitionPropertiesDataModel);
        // The writer is disposed before ToString, which flushes the XML into the StringWriter.
        SetValue(document, "DefinitionProperties", definition.ToString());
    }

    /// <summary>The sketch the user chose as the 2D plan view (its name is kept with the publish data); null when none.</summary>
    public Inventor.PlanarSketch GetUser2dPlanViewSketch(Inventor.Document document)
    {
        string name = GetValue(document, "User2dPlanViewSketch");
        if (string.IsNullOrEmpty(name))
            return null;
        // Only part and assembly documents are searched for sketches; any other document type
        // gives null.
        Inventor.ComponentDefinition definition = document is Inventor.PartDocument part ? (Inventor.ComponentDefinition)part.ComponentDefinition
            : document is Inventor.AssemblyDocument assembly ? assembly.ComponentDefinition : null;
        if (definition == null)
            return null;
        // Returns the first sketch whose name matches exactly, compared case-sensitively.
        foreach (Inventor.PlanarSketch sketch in definition.Sketches)
            if (sketch.Name == name)
                return sketch;
        return null;
    }

    protected void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
