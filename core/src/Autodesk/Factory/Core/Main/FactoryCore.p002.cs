using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.Main
{
    public static partial class FactoryCore
    {
    }
}
