// The user's asset libraries (no source keeps them), kept as ReplaceWithAssetSettings keeps its own, in the
// suite's application data folder: the host adds each to the asset data service when it starts.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Factory.Core.Main;

namespace Autodesk.Factory.Core.Settings
{
    public class AssetLibrarySettings
    {
        public static string SettingsFilePath => Path.Combine(FactoryCoreSettings.FactorySuiteAppDataPath, "AssetLibrarySettings.xml");

        /// <summary>The library folders, each with the name it is listed under.</summary>
        [XmlArrayItem("Library")]
        public List<AssetLibrarySetting> Libraries { get; set; } = new List<AssetLibrarySetting>();

        /// <summary>The saved settings (no libraries when none were saved or the file cannot be read).</summary>
        public static AssetLibrarySettings Load()
        {
            if (File.Exists(SettingsFilePath))
            {
                try
                {
                    using (var stream = File.OpenRead(SettingsFilePath))
                        return (AssetLibrarySettings)new XmlSerializer(typeof(AssetLibrarySettings)).Deserialize(stream);
                }
                catch (System.InvalidOperationException)
                {
                }
            }
            return new AssetLibrarySettings();
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath));
            using (var stream = File.Create(SettingsFilePath))
                new XmlSerializer(typeof(AssetLibrarySettings)).Serialize(stream, this);
        }
    }

    public class AssetLibrarySetting
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Path { get; set; }
    }
}
