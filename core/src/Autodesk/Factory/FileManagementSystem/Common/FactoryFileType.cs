namespace Autodesk.Factory.FileManagementSystem.Common
{
    /// <summary>Kinds of file the factory tools tell apart.</summary>
    public enum FactoryFileType
    {
        UnKnow,
        AssetInstanceFile,
        InventorLayoutFile,
        DWGLayoutFile,
        DWG3DFile,
        NavisUnmanageFile,
    }
}
