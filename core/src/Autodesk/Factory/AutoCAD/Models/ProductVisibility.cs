
namespace Autodesk.Factory.AutoCAD.Models
{
    public enum ProductVisibility { Definition = 0, Usage = 1 }
}
