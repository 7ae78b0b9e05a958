using System;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.DwgUtils
{
    /// <summary>
    /// Holds a resolved xref database for editing: its original symbol names are restored while
    /// it is held, and when disposed the database is saved back to its file (unless the file is
    /// read-only or SetSaveBackToXrefFile(false) was called) and the xref symbols are forwarded
    /// again.
    /// </summary>
    public class XrefFileLocker : IDisposable
    {
        private readonly Database xrefDatabase;
        private bool saveBackToXrefFile;

        public XrefFileLocker(Database xrefDatabase)
        {
            this.xrefDatabase = xrefDatabase;
            saveBackToXrefFile = !string.IsNullOrEmpty(xrefDatabase.Filename) && File.Exists(xrefDatabase.Filename)
                && !new FileInfo(xrefDatabase.Filename).IsReadOnly;
            xrefDatabase.RestoreOriginalXrefSymbols();
        }

        public void SetSaveBackToXrefFile(bool saveBack)
        {
            saveBackToXrefFile = saveBack && saveBackToXrefFile;
        }

        public void Dispose()
        {
            if (saveBackToXrefFile)
            {
                xrefDatabase.SaveAs(xrefDatabase.Filename, DwgVersion.Current);
            }
            xrefDatabase.RestoreForwardingXrefSymbols();
        }
    }
}
