// The product's own connector-class record (missing from the sources), written from its callers: the
// connector class combo box, AssetPropertyForm and ConditionContext.
using System;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>
    /// One connector class file of an asset library. The empty record (no file) is not valid; the
    /// combo box compares records with Equals.
    /// </summary>
    public class ConnectorClassInfo : IEquatable<ConnectorClassInfo>
    {
        public ConnectorClassInfo() : this(string.Empty, string.Empty, string.Empty, false) { }

        public ConnectorClassInfo(string name, string filePath, string libraryName, bool isSystem)
        {
            Name = name; FilePath = filePath; LibraryName = libraryName; IsSystem = isSystem;
        }

        public string Name { get; }
        public string FilePath { get; }
        public string LibraryName { get; }
        public bool IsSystem { get; }

        /// <summary>A record is valid when it names a class whose file exists.</summary>
        public bool IsValid => !string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(FilePath) && System.IO.File.Exists(FilePath);

        public bool Equals(ConnectorClassInfo other) =>
            other != null && Name == other.Name && string.Equals(FilePath, other.FilePath, StringComparison.OrdinalIgnoreCase);

        public override bool Equals(object obj) => Equals(obj as ConnectorClassInfo);
        public override int GetHashCode() => (Name ?? string.Empty).GetHashCode();
    }
}
