// Stand-in for the Inventor API: the stand-in edits no occurrence in place.
namespace Inventor
{
    internal partial class ComponentDefinitionObject
    {
        public ComponentOccurrence ActiveOccurrence => null;
    }
}
