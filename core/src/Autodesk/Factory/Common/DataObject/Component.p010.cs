using System.Globalization;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Misc;

namespace Autodesk.Factory.Common.DataObject
{
    public static partial class Component
    {
        /// <summary>A thumbnail of the document as the host's active view shows it (a temporary PNG file); null without a view.</summary>
        public static string CreateComponentThumbnail(Inventor.Document document)
        {
            Inventor.Application app = FactoryCore.InventorApplication;
            Inventor.View view = app == null ? null : app.ActiveView;
            if (view == null)
                return null;
            string file = FileUtil.GetTemporaryFilePath("png");
            view.Fit();
            view.SaveAsBitmap(file, 256, 256);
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
