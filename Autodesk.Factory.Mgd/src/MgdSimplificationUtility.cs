using System;
using System.IO;
using Autodesk.Factory.Common.Utility;
using Autodesk.Factory.Core.Main;

/// <summary>
/// The simplification steps of publishing: the derived part, copies of asset data and sketch, cleanup.
/// </summary>
public sealed class MgdSimplificationUtility : ISimplificationUtilities
{
    public MgdSimplificationUtility()
    {
        // Registers itself as the host's simplification utilities, as MgdPublishUtility does for publishing.
        SimplificationUtilitiesWrapper.Implementation = this;
    }

    private static Inventor.ComponentDefinition Definition(Inventor.Document document)
    {
        return document is Inventor.PartDocument part ? (Inventor.ComponentDefinition)part.ComponentDefinition
            : document is Inventor.AssemblyDocument assembly ? assembly.ComponentDefinition : null;
    }

    /// <summary>
    /// Makes the simplified (derived) part of the document at <paramref name="derivedPartFilePath"/>:
    /// a part derived from the document's saved file (it holds the model's bodies), with the document's parameters.
    /// The simplify options file, when named, must exist.
    /// Needs the host's server (FactoryCore.InventorServerObject); true when the part was written.
    /// </summary>
    public bool CreateDerivedPartForContentBuilderDocument(Inventor.Document document, string derivedPartFilePath, string simplifyOptionFilePath)
    {
        Inventor.InventorServerObject server = FactoryCore.InventorServerObject;
        Inventor.ComponentDefinition source = Definition(document);
        if (server == null || source == null || (!string.IsNullOrEmpty(simplifyOptionFilePath) && !File.Exists(simplifyOptionFilePath)))
            return false;

        var derived = (Inventor.PartDocument)server.Documents.Add(Inventor.DocumentTypeEnum.kPartDocumentObject, "", false);
        try
        {
            Inventor.ReferenceComponents references = derived.ComponentDefinition.ReferenceComponents;
            if (document is Inventor.AssemblyDocument)
                references.DerivedAssemblyComponents.Add(references.DerivedAssemblyComponents.CreateDefinition(document.FullFileName));
            else
                references.DerivedPartComponents.Add((Inventor.DerivedPartDefinition)references.DerivedPartComponents.CreateDefinition(document.FullFileName));
            foreach (Inventor.Parameter parameter in source.Parameters)
                derived.ComponentDefinition.Parameters.UserParameters.AddByExpression(parameter.Name, parameter.Expression, parameter.Units);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(derivedPartFilePath)));
            derived.SaveAs(derivedPartFilePath, false);
        }
        finally
        {
            derived.Close(true);
        }
        return File.Exists(derivedPartFilePath);
    }

    /// <summary>Copies the document's property sets (the asset data) into the target, replacing the target's sets of the same names, and saves it.</summary>
    public bool CopyAssetData(Inventor.Document sourceDoc, Inventor.Document targetDoc, bool isShrinkwrapAssembly)
    {
        foreach (Inventor.PropertySet sourceSet in sourceDoc.PropertySets)
        {
            Inventor.PropertySet existing;
            if (Autodesk.Factory.Common.Utility.Inv.PropertyUtils.TryGetPropertySet(targetDoc, sourceSet.Name, out existing))
                existing.Delete();
            Inventor.PropertySet targetSet = targetDoc.PropertySets.Add(sourceSet.Name);
            foreach (Inventor.Property property in sourceSet)
                targetSet.Add(property.Value, property.Name);
        }
        targetDoc.Save();
        return true;
    }

    /// <summary>Copies the named sketch and its contents into the target document; false when the source has none of that name.</summary>
    public bool CopySketch(Inventor.Document sourceDoc, Inventor.Document targetDoc, string sketchName)
    {
        Inventor.ComponentDefinition source = Definition(sourceDoc), target = Definition(targetDoc);
        if (source == null || target == null)
            return false;
        foreach (Inventor.PlanarSketch sketch in source.Sketches)
        {
            if (sketch.Name != sketchName)
                continue;
            Inventor.PlanarSketch copy = target.Sketches.Add(null);
            copy.Name = sketchName;
            sketch.CopyContentsTo((Inventor.Sketch)copy);
            targetDoc.Save();
            return true;
        }
        return false;
    }

    /// <summary>Deletes the original model files copied into the temporary publish folder, keeping the derived part.</summary>
    public void DeleteOriginalFilesInTempPublishDirectory(string derivedPartFilePath)
    {
        string derived = Path.GetFullPath(derivedPartFilePath);
        foreach (string file in Directory.GetFiles(Path.GetDirectoryName(derived)))
        {
            string extension = Path.GetExtension(file).ToLowerInvariant();
            if ((extension == ".ipt" || extension == ".iam") && !string.Equals(Path.GetFullPath(file), derived, StringComparison.OrdinalIgnoreCase))
                File.Delete(file);
        }
    }
}
