// Stand-in for the AutoCAD host's file search (HostApplicationServices.Current).
using System.IO;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Finds a file as given, then beside the drawing, then in the current folder.</summary>
    public class HostFileSearch
    {
        public string FindFile(string fileName, Database database, FindFileHint hint)
        {
            if (File.Exists(fileName)) return Path.GetFullPath(fileName);
            var folder = database?.Filename == null ? null : Path.GetDirectoryName(database.Filename);
            if (folder != null && File.Exists(Path.Combine(folder, Path.GetFileName(fileName)))) return Path.Combine(folder, Path.GetFileName(fileName));
            throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.FileNotFound);
        }
    }
}
