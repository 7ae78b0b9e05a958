// The product's own asset data service (missing from the sources), written from its callers: the
// connector-class look-ups of part 008 (combo box, AssetPropertyForm, ConnectorClassUtil, publish).
// Libraries are folders; a library's connector classes are the .xml files of its ConnectorClasses
// folder, named after the class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Browser.ViewModels;
using Autodesk.Factory.Core.Main;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class AssetDataService
    {
        public const string ConnectorClassFolderName = "ConnectorClasses";
        public const string ConnectorClassFileExtension = ".xml";

        private static readonly List<LibraryInfo> s_libraries = new List<LibraryInfo>();

        /// <summary>The name the cloud library is listed under.</summary>
        public static string CloudAssetLibraryName => "Cloud";

        /// <summary>Whether the browsers list connector classes beside assets.</summary>
        public static bool UseConnectorClasses { get; set; }

        /// <summary>Adds a library folder (the host does this when it loads its data sources).</summary>
        public static void AddAssetLibrary(LibraryInfo library)
        {
            s_libraries.RemoveAll(l => string.Equals(l.Path, library.Path, StringComparison.OrdinalIgnoreCase));
            s_libraries.Add(library);
        }

        public static List<LibraryInfo> GetAllAssetLibraries() => new List<LibraryInfo>(s_libraries);

        public static string GetConnectorClassFilePath(string libraryPath, string connectorClassName) =>
            Path.Combine(libraryPath, ConnectorClassFolderName, connectorClassName + ConnectorClassFileExtension);

        /// <summary>The file of the named class in the first library that holds it; empty when none does.</summary>
        public static string GetConnectorClassFilePath(string connectorClassName) => FindConnectorClass(connectorClassName).FilePath;

        /// <summary>Every library's connector classes, one group per library.</summary>
        public static IEnumerable<IEnumerable<ConnectorClassInfo>> GetAllConnectorClasses()
        {
            var groups = new List<IEnumerable<ConnectorClassInfo>>();
            foreach (var library in s_libraries)
            {
                string folder = Path.Combine(library.Path, ConnectorClassFolderName);
                if (!Directory.Exists(folder))
                    continue;
                groups.Add(Directory.GetFiles(folder, "*" + ConnectorClassFileExtension)
                    .OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                    .Select(f => new ConnectorClassInfo(Path.GetFileNameWithoutExtension(f), f, library.Name, library.IsSystem))
                    .ToList());
            }
            return groups;
        }

        /// <summary>The named class from the first library that holds it; a record with no file (not valid) otherwise.</summary>
        public static ConnectorClassInfo FindConnectorClass(string connectorClassName)
        {
            foreach (var library in s_libraries)
            {
                string path = GetConnectorClassFilePath(library.Path, connectorClassName);
                if (File.Exists(path))
                    return new ConnectorClassInfo(connectorClassName, path, library.Name, library.IsSystem);
            }
            return new ConnectorClassInfo(connectorClassName, string.Empty, string.Empty, false);
        }

        /// <summary>Which assets the browsers show.</summary>
        public static AssetDataFilter AssetFilter { get; set; }

        public void LoadDataSources(DataSourceType dataSourceType, bool refresh = false, bool wait = false)
        {
            // A refresh tells the browsers before and after (no asset to select), so they keep their state across it.
            if (refresh)
                FactoryCore.Messenger.Send("DataSourceBeforeUpdate");
            foreach (DataSourceType kind in Enum.GetValues(typeof(DataSourceType)))
            {
                if (kind != DataSourceType.None && (dataSourceType & kind) == kind)
                    AssetDataSource.Load(kind);
            }
            if (refresh)
                FactoryCore.Messenger.Send<AssetInfoViewModel>("DataSourceUpdated", null);
        }

        public void Refresh(DataSourceType dataSourceType) => LoadDataSources(dataSourceType, true);
    }
}
