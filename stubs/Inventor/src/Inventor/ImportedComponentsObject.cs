// Stand-in for the Inventor API: an assembly's imported DWG components held in memory. A definition can be made
// only from an existing .dwg file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Inventor
{
    internal class ImportedComponentsObject : ImportedComponents
    {
        private readonly ComponentDefinitionObject m_owner;
        internal readonly List<ImportedComponent> Items = new List<ImportedComponent>();

        internal ImportedComponentsObject(ComponentDefinitionObject owner) { m_owner = owner; }

        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.ToArray().GetEnumerator();

        public ImportedComponentDefinition CreateDefinition(string FullFileName)
        {
            if (!File.Exists(FullFileName) || !string.Equals(Path.GetExtension(FullFileName), ".dwg", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Not a DWG file that can be imported: " + FullFileName);
            return new ImportedDWGComponentDefinitionObject(Path.GetFullPath(FullFileName));
        }

        public ImportedComponent Add(ImportedComponentDefinition Definition)
        {
            var c = new ImportedDWGComponentObject(this, (ImportedDWGComponentDefinitionObject)Definition, m_owner.Application);
            Items.Add(c);
            return c;
        }
    }
}
