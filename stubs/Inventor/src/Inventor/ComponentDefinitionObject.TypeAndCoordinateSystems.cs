// Stand-in for the Inventor API: the stand-in edits no occurrence in place; a definition's kind and user
// coordinate systems.
namespace Inventor
{
    internal partial class ComponentDefinitionObject
    {
        public ComponentOccurrence ActiveOccurrence => null;

        internal readonly UserCoordinateSystemsObject UserCoordinateSystemsHeld = new UserCoordinateSystemsObject();
        public UserCoordinateSystems UserCoordinateSystems => UserCoordinateSystemsHeld;

        /// <summary>A part's or an assembly's definition, as its document is.</summary>
        public ObjectTypeEnum Type => ((DocumentObject)Document).DocumentType == DocumentTypeEnum.kAssemblyDocumentObject
            ? ObjectTypeEnum.kAssemblyComponentDefinitionObject : ObjectTypeEnum.kPartComponentDefinitionObject;
    }
}
