using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Autodesk.Factory.Core.AssetInstance;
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
        /// Writes the instance of the asset model for these parameter values into the target folder
        /// (the same values give the same file, which is then reused unless a new instance is asked for)
        /// and gives its path;
        /// <paramref name="otherFiles"/> gets the files the instance consists of.
        /// </summary>
        public string GenerateAssetInstance(AssetInstanceOptions options, InventorServerObject server, ref List<string> otherFiles)
        {
            if (options.InstanceType == null || options.InstanceType.Type != FactoryApiWellKnownFormats.InventorFormat.Type)
                throw new NotSupportedException("Only instances in the Inventor format are made here.");

            string key = string.Join(";", options.Parameters.OrderBy(p => p.Name, StringComparer.Ordinal).Select(p => p.Name + "=" + p.Value));
            string hash;
            using (var sha1 = SHA1.Create())
                hash = BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(options.FamilyId + "|" + key))).Replace("-", "").Substring(0, 16);
            string instanceFile = Path.Combine(options.InstanceFileTargetFolder,
                Path.GetFileNameWithoutExtension(options.AssetFilePath) + "_" + hash + Path.GetExtension(options.AssetFilePath));

            if (!File.Exists(instanceFile) || options.GenerateNewInstance)
            {
                Directory.CreateDirectory(options.InstanceFileTargetFolder);
                _Document asset = server.Documents.Open(options.AssetFilePath, false);
                try
                {
                    PropertySet values = null;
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
                        if (existing != null)
                            existing.Value = parameter.Value;
                        else
                            values.Add(parameter.Value, parameter.Name);
                    }
                    asset.SaveAs(instanceFile, true);
                }
                finally
                {
                    asset.Close(true);
                }
            }

            otherFiles = new List<string> { instanceFile };
            return instanceFile;
        }
    }
}
