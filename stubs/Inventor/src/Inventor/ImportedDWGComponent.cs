// Stand-in for the Inventor API: an imported DWG component (an underlay).
namespace Inventor
{
    public interface ImportedDWGComponent : ImportedComponent
    {
        new ImportedDWGComponentDefinition Definition { get; }
        object Application { get; }
        bool Visible { get; set; }
        Box2d Crop { get; set; }
        object Origin { get; }
    }
}
