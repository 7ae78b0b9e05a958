// The product's own asset builder preference values (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetPublish.Utilities
{
    public enum MachineControl_CreateNWCModel
    {
        No,
        Yes
    }
}
