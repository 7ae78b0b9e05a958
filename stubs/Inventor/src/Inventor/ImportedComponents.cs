// Stand-in for the Inventor API: the imported (DWG) components of an assembly.
using System.Collections;

namespace Inventor
{
    public interface ImportedComponents : IEnumerable
    {
        int Count { get; }
        ImportedComponentDefinition CreateDefinition(string FullFileName);
        ImportedComponent Add(ImportedComponentDefinition Definition);
    }
}
