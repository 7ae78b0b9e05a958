// The product's own asset data source kinds (missing from the sources), from their callers (flags).
using System;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    [Flags]
    public enum DataSourceType
    {
        None = 0,
        Asset = 1,
        Database = 2,
        FCS = 4,
        LocalResource = 8,
        ThirdParty = 16,
        SP3DFileSystem = 32,
        Local = 64
    }
}
