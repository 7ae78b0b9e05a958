/*
 * Inventor-side layer properties view model. It loads layers from the default layer file on
 * creation and converts AutoCAD colour indexes to RGB values through the AutoCAD colour table.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.Factory.Core.AssetPublish.ViewModels;
using Autodesk.Factory.Core.Data.AssetService.Objects;

namespace Autodesk.Factory.Common.AssetProperties.ViewModels
{
    internal sealed class INVLayerPropertiesViewModel : LayerPropertiesViewModel
    {
        public INVLayerPropertiesViewModel(FactoryLayer layer)
            : base(layer)
        {
            ImportLayersFromDefaultLayerFile();
        }

        public override int GetACADColorIndexRGBValue(byte colorIndex)
        {
            return EntityColor.LookUpRgb(colorIndex);
        }
    }
}
