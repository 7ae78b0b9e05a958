using System;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>The domains of a factory model to read; flags, combined with |.</summary>
    [Flags]
    public enum DomainType
    {
        Layout = 1,
        Process = 2,
        MFA = 4,
        /// <summary>The asset instances and their properties (read through the layout).</summary>
        AssetDomain = Layout,
        /// <summary>The design data of the layout (read through the layout).</summary>
        Design = Layout,
        /// <summary>Every domain of the factory.</summary>
        DomainFactory = Layout | Process | MFA
    }
}
