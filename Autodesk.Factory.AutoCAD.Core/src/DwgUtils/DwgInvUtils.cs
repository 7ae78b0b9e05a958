/*
 * Reads and writes the Inventor project file path kept in the drawing's factory dictionary, and
 * finds project details from the data model or a running Inventor session. The path is stored
 * relative to the drawing file where possible and turned back into a full path on read.
 * InitializeProjectInfo fills the entry in from the layout data model only when none is stored
 * yet. ResetInventorProjectFile re-bases a stored relative path when the drawing gets a new file
 * name, and both the writer and the re-baser go through MakeRelativePath.
 */
using System;
using System.Diagnostics;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.DataManagement;
using Autodesk.Factory.Interop;

namespace Autodesk.Factory.DwgUtils
{
    public static class DwgInvUtils
    {
        public static string GetInventorProjectFile(Database database)
        {
            string projectFile = string.Empty;
            // An open-close transaction is used only for reading; it is never committed, so
            // nothing in the database changes.
            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                DBDictionary factoryDictionary = namedObjectsDictionary.GetFactoryDictionary(OpenMode.ForRead, transaction);
                
                if (factoryDictionary != null)
                {
                    projectFile = factoryDictionary.GetInventorProjectFile(transaction);
                    // The FileInfo constructor throws ArgumentException for a malformed path, so a
                    // stored value that is not a usable path is returned as empty.
                    try
                    {
                        // Just to make sure the value stored in the db is a valid path
                        new FileInfo(projectFile);
                    }
                    catch (ArgumentException)
                    {
                        projectFile = string.Empty;
                    }
                    // A relative value is resolved against the drawing's folder, e.g. drawing
                    // C:\Plant\Layout.dwg with stored Proj\a.ipj gives C:\Plant\Proj\a.ipj.
                    if (!string.IsNullOrEmpty(projectFile) && !Path.IsPathRooted(projectFile))
                    {
                        projectFile = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(database.Filename), projectFile));
                    }
                }
            }
            return projectFile;
        }

        public static void InitializeProjectInfo(Database database)
        {
            // Every failure below is swallowed and only traced, so opening a drawing never fails
            // because of this lookup.
            try
            {
                if (database == null) return;
                // An existing entry is kept; the data model is consulted only when the drawing has
                // no project file yet.
                if (!string.IsNullOrEmpty(GetInventorProjectFile(database)))
                    return;
                string drawingFile = database.Filename;
                if (string.IsNullOrEmpty(drawingFile) || !File.Exists(drawingFile))
                    return;

                // Each guard returns quietly, so the entry stays empty when the drawing is
                // unsaved, unmanaged, has no layout model, or names a project file that is not on
                // disk.
                if (!DataManagementSystem.CanManageData(drawingFile))
                    return;

                // Get the Data Model associated with the active drawing/layout
                FactoryModel factoryModel = DataManagementSystem.GetFactoryModelForLayout(drawingFile);
                if (factoryModel == null)
                    return;

                FactoryLayoutModel fLayout = factoryModel.LayoutDomain as FactoryLayoutModel;
                if (fLayout == null)
                    return;

                string invFileName = fLayout.InventorProjectName;
                if (string.IsNullOrEmpty(invFileName) || !File.Exists(invFileName))
                    return;
                SetInventorProjectFile(database, invFileName);
            }
            catch
            {
                Trace.WriteLine("Set Project File From Data Model failed");
            }
        }

        /// <summary>
        /// An empty or missing file still gets written, which clears the entry in the factory
        /// dictionary.
        /// </summary>
        public static void SetInventorProjectFile(Database database, string projectFile)
        {
            // If the projectFile passed in doesn't exist, clear it.
            if(string.IsNullOrEmpty(projectFile) || !File.Exists(projectFile))
                projectFile = string.Empty;

            // Try to make project file path as a relative path if it's possible.
            if (!string.IsNullOrEmpty(projectFile))
            {
                // An unsaved drawing has no file name to be relative to, so the full path is
                // stored instead.
                if(!string.IsNullOrEmpty(database.Filename))
                    projectFile = MakeRelativePath(database.Filename, projectFile);
            }
            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
                DBDictionary factoryDictionary = namedObjectsDictionary.GetFactoryDictionary(OpenMode.ForWrite, transaction);
                if (factoryDictionary != null)
                {
                    factoryDictionary.SetInventorProjectFile(projectFile,transaction);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Re-bases the stored project path onto fileName, the drawing's new location, while
        /// database.Filename still holds the old one.
        /// </summary>
        public static void ResetInventorProjectFile(Database database, string fileName)
        {
            using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
            {
                var namedObjectsDictionary = transaction.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
                DBDictionary factoryDictionary = namedObjectsDictionary.GetFactoryDictionary(OpenMode.ForRead, transaction);
                string projectFile = string.Empty;
                if (factoryDictionary != null)
                {
                    projectFile = factoryDictionary.GetInventorProjectFile(transaction);
                }
                if (!string.IsNullOrEmpty(projectFile))
                {
                    // Path.Combine returns projectFile unchanged when it is already rooted, so
                    // absolute entries pass through and are only re-expressed relative to the new
                    // name.
                    string oldFullName = Path.Combine(Path.GetDirectoryName(database.Filename), projectFile);
                    oldFullName = Path.GetFullPath(oldFullName);
                    string newProjectFile = MakeRelativePath(fileName, oldFullName);
                    // The commit happens only when the path really changes; otherwise the
                    // transaction is disposed uncommitted and the database is left as it was.
                    if (!newProjectFile.PathsAreEqual(projectFile))
                    {
                        factoryDictionary.SetInventorProjectFile(newProjectFile, transaction);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Both arguments must be absolute paths or URIs, because the Uri constructor rejects
        /// relative ones; when no relative form exists, toPath comes back unchanged.
        /// </summary>
        public static string MakeRelativePath(string fromPath, string toPath)
        {
            if (string.IsNullOrEmpty(fromPath)) throw new ArgumentNullException("fromPath");
            if (string.IsNullOrEmpty(toPath)) throw new ArgumentNullException("toPath");

            Uri fromUri = new Uri(fromPath);
            Uri toUri = new Uri(toPath);

            if (fromUri.Scheme != toUri.Scheme) return toPath; // path can't be made relative.

            // The result is relative to the folder of fromPath, e.g. C:\Plant\Layout.dwg to
            // C:\Plant\Proj\a.ipj gives Proj/a.ipj.
            Uri relativeUri = fromUri.MakeRelativeUri(toUri);
            if (relativeUri.IsAbsoluteUri) return toPath; // path can't be made relative.

            // MakeRelativeUri returns an escaped URI with forward slashes, so escapes such as %20
            // are decoded back to spaces first.
            string relativePath = Uri.UnescapeDataString(relativeUri.ToString());
            if (toUri.Scheme.ToUpperInvariant() == "FILE")
            {
                // For file URIs the forward slashes are turned into the platform separator, so
                // Proj/a.ipj becomes Proj\a.ipj on Windows.
                relativePath = relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            }

            return relativePath;
        }

        /// <summary>
        /// Both outputs stay empty unless a factory automation object can be obtained from
        /// Inventor.
        /// </summary>
        public static void GetInvProjectInfo(out string projectFileFullName, out string vaultVirtualFolderName)
        {
            projectFileFullName = string.Empty;
            vaultVirtualFolderName = string.Empty;

            var appInfo = new InventorAutomation();
            object factoryAutomation;
            string errorMessage;
            if (appInfo.TryGetFactoryAutomation(out factoryAutomation, out errorMessage))
            {
                projectFileFullName = appInfo.GetProjectFileFullName();
                vaultVirtualFolderName = appInfo.GetVaultVirtualFolderName();
            }
        }
    }
}
