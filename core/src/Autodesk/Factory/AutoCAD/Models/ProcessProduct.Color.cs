/*
 * Gives a process product an RGBA colour.
 */
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.Factory.AutoCAD.Models
{
    public partial class ProcessProduct
    {
        public ColorRGBA Color { get; set; }
    }
}
