/*
 * Builds asset instance files whose name comes from a hash of the family id and the sorted
 * parameter values, so equal inputs give the same path. An existing file at that path is reused
 * unless GenerateNewInstance is set. For the DWG format the work goes to
 * OutputDWGUtility.Generate2DAsset with variant options. For the Inventor format the asset model
 * is opened in the server, its instance property set and matching model parameters get the values,
 * and a copy is saved under the instance name. The overload without a server uses FactoryCore's
 * server object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Autodesk.Factory.Collections;
using Autodesk.Factory.Core.AssetInstance;
using Autodesk.Factory.Core.Dwg;
using Autodesk.Factory.FactoryApiCurrency;
using Inventor;

namespace InventorFactoryUtility
{
    /// <summary>Makes asset instance files: the asset model with the instance's parameter values.</summary>
    public partial class InstanceUtility
    {
        /// <summary>Name of the property set the parameter values of an instance are written to.</summary>
        public const string InstanceParameterSetName = "Inventor User Defined Properties";

        /// <summary>Makes the instance in the host's own server (in-process use).</summary>
        public string GenerateAssetInstance(AssetInstanceOptions options, ref List<string> otherFiles)
        {
            return GenerateAssetInstance(options, Autodesk.Factory.Core.Main.FactoryCore.InventorServerObject, ref otherFiles);
        }

        /// <summary>
        /// Writes the instance of the asset model for these parameter values into the target folder (for the
        /// DWG format the model's drawing, made as a variant's is)
        /// (the same values give the same file, which is then reused unless a new instance is asked for)
        /// and gives its path;
        /// <paramref name="otherFiles"/> gets the files the instance consists of.
        /// </summary>
        public string GenerateAssetInstance(AssetInstanceOptions options, InventorServerObject server, ref List<string> otherFiles)
        {
            // A null InstanceType, or any type other than DWG or Inventor, ends in the
            // NotSupportedException below.
            bool dwg = options.InstanceType != null && options.InstanceType.Type == FactoryApiWellKnownFormats.DWGFormat.Type;
            if (!dwg && (options.InstanceType == null || options.InstanceType.Type != FactoryApiWellKnownFormats.InventorFormat.Type))
                throw new NotSupportedException("Only instances in the Inventor or DWG format are made here.");

            // Sorting by name makes the order of Parameters irrelevant; {W=2, H=5} and {H=5, W=2}
            // both give "H=5;W=2".
            string key = string.Join(";", options.Parameters.OrderBy(p => p.Name, StringComparer.Ordinal).Select(p => p.Name + "=" + p.Value));
            string hash;
            // The hash is SHA-1 over "FamilyId|key" in UTF-8, written as uppercase hex without
            // dashes and cut to 16 characters.
            using (var sha1 = SHA1.Create())
                hash = BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(options.FamilyId + "|" + key))).Replace("-", "").Substring(0, 16);
            // For example, asset "Pump.ipt" gives "Pump_<16 hex>.ipt" in the target folder; the
            // DWG format uses ".dwg" instead.
            string instanceFile = Path.Combine(options.InstanceFileTargetFolder,
                Path.GetFileNameWithoutExtension(options.AssetFilePath) + "_" + hash + (dwg ? ".dwg" : Path.GetExtension(options.AssetFilePath)));

            if (dwg && (!File.Exists(instanceFile) || options.GenerateNewInstance))
            {
                Publish2dDWGOptions options2d = options.Publish2dDWGOptions ?? new Publish2dDWGOptions();
                options2d.AssetModelFileName = options.AssetFilePath;
                // The base name is the instance path without its extension.
                options2d.AssetVariantBaseFileName = Path.Combine(options.InstanceFileTargetFolder, Path.GetFileNameWithoutExtension(instanceFile));
                options2d.VariantParameters = new SerializableDictionary<string, string>();
                // A later parameter with the same name overwrites an earlier one.
                foreach (AssetInstanceParameter parameter in options.Parameters)
                    options2d.VariantParameters[parameter.Name] = parameter.Value;
                OutputDWGUtility.Generate2DAsset(options2d, server, null);
            }
            else if (!File.Exists(instanceFile) || options.GenerateNewInstance)
            {
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(options.InstanceFileTargetFolder);
                // The asset model is opened invisibly; its edits go only to the copy saved below.
                _Document asset = server.Documents.Open(options.AssetFilePath, false);
                try
                {
                    PropertySet values = null;
                    // Name matching is case-sensitive; the last set with the name is used.
                    foreach (PropertySet set in asset.PropertySets)
                        if (set.Name == InstanceParameterSetName)
                            values = set;
                    if (values == null)
                        values = asset.PropertySets.Add(InstanceParameterSetName);
                    foreach (AssetInstanceParameter parameter in options.Parameters)
                    {
                        Property existing = null;
                        foreach (Property p in values)
                            if (p.Name == parameter.Name)
                                existing = p;
                        // A missing property is added with the parameter value under the
                        // parameter's name.
                        if (existing != null)
                            existing.Value = parameter.Value;
                        else
                            values.Add(parameter.Value, parameter.Name);
                    }
                    // A document that is not a part is cast to an assembly, so any other document
                    // kind throws here.
                    ComponentDefinition definition = asset is PartDocument part ? (ComponentDefinition)part.ComponentDefinition : ((AssemblyDocument)asset).ComponentDefinition;
                    // Only model parameters whose names match exactly get the value, and it is set
                    // as an expression (for example "25 mm").
                    foreach (Parameter modelParameter in definition.Parameters)
                        foreach (AssetInstanceParameter parameter in options.Parameters)
                            if (parameter.Name == modelParameter.Name)
                                modelParameter.Expression = parameter.Value;
                    // Saved as a copy, so the open document keeps pointing at the asset model
                    // file.
                    asset.SaveAs(instanceFile, true);
                }
                finally
                {
                    // Closing without saving keeps the model file unchanged, even when an edit
                    // above throws.
                    asset.Close(true);
                }
            }

            // The caller's list is replaced, even when an existing file was reused, and holds only
            // the instance file.
            otherFiles = new List<string> { instanceFile };
            return instanceFile;
        }
    }
}
