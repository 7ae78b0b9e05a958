// Stand-in for the Inventor API: the camera of a view, or one made by TransientObjects.CreateCamera that
// pictures its scene object (a component definition).
namespace Inventor
{
    public interface Camera
    {
        Point Eye { get; set; }
        Point Target { get; set; }
        UnitVector UpVector { get; set; }
        object SceneObject { get; set; }
        void Fit();
        void Apply();
        void SaveAsBitmap(string FileName, int Width, int Height);
    }
}
