// PLACEHOLDERS ONLY, so that core/ compiles alone before the merge. Each type below is written
// by another developer; the lead deletes this file at merge. Only the members core/ uses.
using System.Collections.Generic;

namespace Autodesk.Factory.Utils
{
    // Placeholder for SerializableUtil (another developer). Used by FactoryAssetInstancePropertyModel.SaveToString.
    public static class SerializableUtil
    {
        public static string SerializeToString<T>(T value) { throw new System.NotImplementedException("placeholder"); }
    }
}

namespace Autodesk.Factory.Core.Utilities
{
    // Placeholder for TimeUnit (another developer: Core.Utilities units). Used by DMStation, DMOperation, DMOperationConnection.
    public enum TimeUnit { }
}

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    // Placeholder for FactoryMFAModel (another developer: the MFA classes). It must derive from
    // FactoryDomainModel (core/), which gives it DomainProperties, so FactoryModel.Domains can hold it.
    public class FactoryMFAModel : FactoryDomainModel { }
}
