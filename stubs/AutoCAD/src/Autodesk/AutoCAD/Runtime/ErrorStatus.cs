// Stand-in for the AutoCAD runtime API (Autodesk.AutoCAD.Runtime).
namespace Autodesk.AutoCAD.Runtime
{
    public enum ErrorStatus { OK = 0, NotImplementedYet = 4, InvalidInput = 5, KeyNotFound = 52, DuplicateRecordName = 53, InvalidExtents = 62, NullObjectId = 74, NotInDatabase = 76, WasErased = 80, UnknownHandle = 83, AlreadyInDb = 87, NotTopTransaction = 404, InvalidDxfCode = 418, RegAppIdNotFound, FileNotFound, NotApplicable, NullHandle, NullObjectPointer, LinetypeHasReferences, InvalidMatrix, BoundingBoxCannotBeComputed }
}
