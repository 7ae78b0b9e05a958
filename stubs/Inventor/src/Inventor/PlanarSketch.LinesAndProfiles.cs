// Stand-in for the Inventor API: drawing in a planar sketch (lines, projected entities) and its profiles.
namespace Inventor
{
    public partial interface PlanarSketch
    {
        SketchLines SketchLines { get; }
        Profiles Profiles { get; }
        void Edit();
        void ExitEdit();
        object AddByProjectingEntity(object Entity);
    }
}
