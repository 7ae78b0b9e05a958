// The product's own replace-with-asset settings (missing from the sources), written from their callers:
// the user's last choice, kept in the suite's application data folder.
using System.IO;
using System.Xml.Serialization;
using Autodesk.Factory.Core.Main;

namespace Autodesk.Factory.Core.Settings
{
    public class ReplaceWithAssetSettings
    {
        private static ReplaceWithAssetSettings s_current;

        public static string SettingsFilePath => Path.Combine(FactoryCoreSettings.FactorySuiteAppDataPath, "ReplaceWithAssetSettings.xml");

        /// <summary>Whether the replacing asset takes over the replaced instance's key parameter values.</summary>
        public bool CopyAssetInstanceParameterValues { get; set; }

        /// <summary>The saved settings (defaults when none were saved or the file cannot be read).</summary>
        public static ReplaceWithAssetSettings CurrentSettings
        {
            get
            {
                if (s_current == null)
                {
                    s_current = new ReplaceWithAssetSettings();
                    if (File.Exists(SettingsFilePath))
                    {
                        try
                        {
                            using (var stream = File.OpenRead(SettingsFilePath))
                                s_current = (ReplaceWithAssetSettings)new XmlSerializer(typeof(ReplaceWithAssetSettings)).Deserialize(stream);
                        }
                        catch (System.InvalidOperationException)
                        {
                        }
                    }
                }
                return s_current;
            }
        }

        /// <summary>Saves the current settings.</summary>
        public static void UpdateCurrentSettings()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath));
            using (var stream = File.Create(SettingsFilePath))
                new XmlSerializer(typeof(ReplaceWithAssetSettings)).Serialize(stream, CurrentSettings);
        }
    }
}
