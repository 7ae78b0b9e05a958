// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        /// <summary>Takes layer, linetype, color, linetype scale, line weight, transparency and visibility from another entity.</summary>
        public void SetPropertiesFrom(Entity entity)
        {
            LayerId = entity.LayerId;
            LinetypeId = entity.LinetypeId;
            Color = entity.Color;
            LinetypeScale = entity.LinetypeScale;
            LineWeight = entity.LineWeight;
            Transparency = entity.Transparency;
            Visible = entity.Visible;
        }
    }
}
