// The product's own interop names of the host's imported component kinds (missing from the sources; a
// native-side namespace), from their callers: the same values as the host's object types.
namespace InventorInterOp
{
    public enum ImportedComponentTypeEnum
    {
        ImportedAssemblyComponentObject = (int)Inventor.ObjectTypeEnum.kImportedAssemblyComponentObject,
        ImportedPartComponentObject = (int)Inventor.ObjectTypeEnum.kImportedPartComponentObject,
        ImportedDWGComponentObject = (int)Inventor.ObjectTypeEnum.kImportedDWGComponentObject
    }
}
