// Stand-in for the Inventor API: the kinds of host objects the callers tell apart (values of the stand-in's own).
namespace Inventor
{
    public enum ObjectTypeEnum
    {
        kPartComponentDefinitionObject = 1,
        kAssemblyComponentDefinitionObject = 2,
        kSubstituteComponentDefinitionObject = 3,
        kVirtualComponentDefinitionObject = 4,
        kImportedAssemblyComponentObject = 5,
        kImportedPartComponentObject = 6,
        kImportedDWGComponentObject = 7,
        kSketchLineObject = 8,
        kSketchArcObject = 9
    }
}
