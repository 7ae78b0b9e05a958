// Stand-in for the Inventor API: an imported drawing is of the imported-DWG kind.
namespace Inventor
{
    internal partial class ImportedDWGComponentObject
    {
        public ObjectTypeEnum Type => ObjectTypeEnum.kImportedDWGComponentObject;
    }
}
