/*
 * Contract for a ribbon layer combo: mark it for refresh, read the current selection, and select
 * by index or by layer name.
 */
namespace Autodesk.Factory.Common
{
    public interface IFactoryLayerRibbonCombo
    {
        void SetNeedsUpdate();

        string CurrentSelection { get; }

        void SetCurrentSelectionIndex(int index);

        void SetCurrentLayer(string layerName);
    }
}
