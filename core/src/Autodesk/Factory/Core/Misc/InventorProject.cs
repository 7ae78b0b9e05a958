using System.IO;
using System.Xml.Linq;
using System.Linq;

namespace Autodesk.Factory.Core.Misc
{
    /// <summary>Inventor project files (.ipj, XML).</summary>
    public static class InventorProject
    {
        /// <summary>
        /// The project's workspace folder: its Workspace/Path element, relative to the project file's
        /// folder; the project's folder when it names none; empty when the file cannot be read.
        /// </summary>
        public static string GetInventorProjectWorkspace(string projectFilePath)
        {
            if (!File.Exists(projectFilePath)) return string.Empty;
            string folder = Path.GetDirectoryName(Path.GetFullPath(projectFilePath));
            try
            {
                var path = XDocument.Load(projectFilePath).Descendants().FirstOrDefault(e => e.Name.LocalName == "Workspace")
                    ?.Elements().FirstOrDefault(e => e.Name.LocalName == "Path")?.Value;
                return string.IsNullOrWhiteSpace(path) ? folder : Path.GetFullPath(Path.Combine(folder, path.Trim()));
            }
            catch (System.Xml.XmlException)
            {
                return string.Empty;
            }
        }
    }
}
