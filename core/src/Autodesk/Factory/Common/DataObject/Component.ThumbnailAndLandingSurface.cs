using System.Globalization;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Misc;

namespace Autodesk.Factory.Common.DataObject
{
    public static partial class Component
    {
        /// <summary>A thumbnail of the document itself, pictured through a camera fitted to its definition (a temporary PNG file).</summary>
        public static string CreateComponentThumbnail(Inventor.Document document)
        {
            Inventor.Camera camera = FactoryCore.InventorServerObject.TransientObjects.CreateCamera();
            camera.SceneObject = document is Inventor.AssemblyDocument assembly ? (object)assembly.ComponentDefinition : ((Inventor.PartDocument)document).ComponentDefinition;
            string file = FileUtil.GetTemporaryFilePath("png");
            camera.Fit();
            camera.SaveAsBitmap(file, 256, 256);
            return file;
        }

        /// <summary>The landing surface of a converted asset: the floor plane's point and normal (model units),
        /// kept as "x,y,z;nx,ny,nz" where the publish utilities read the landing surface.</summary>
        public static void AddLandingSurfaceToConvertedAssetDocument(Inventor.Document document, Inventor.Point position, Inventor.UnitVector normal)
        {
            SetValue(document, "LandingSurface", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2};{3},{4},{5}",
                position.X, position.Y, position.Z, normal.X, normal.Y, normal.Z));
        }
    }
}
