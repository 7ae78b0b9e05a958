using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.DataModel;
using Acad = Autodesk.Factory.AutoCAD.Core.DataModel;

namespace Autodesk.Factory.Design.AddIn
{
    public partial class FactoryAddInServer
    {
        /// <summary>
        /// The "ACAD" handlers, for the drawings (underlays) a layout reads through part 002.
        /// </summary>
        partial void RegisterAutoCADHandlers()
        {
            EntityHandlerRegistry acad = EntityHandlerRegistry.RegistryCache[EntityHandlerRegistry.AutoCADHostName];
            acad.RegisterHandler(typeof(DWGUnderlayEntity), new Acad.DWGUnderlayHandler());
            acad.RegisterHandler(typeof(PointCloudEntity), new Acad.PointCloudHandler());
            acad.RegisterHandler(typeof(FactoryLayerModel), new Acad.LayerHandler());
            acad.RegisterHandler(typeof(FactoryFloor), new Acad.FloorHandler());
        }
    }
}
