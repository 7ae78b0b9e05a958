// The product's own core entry point: the signed-in user (publish command's cloud login hook).
namespace Autodesk.Factory.Core.Main
{
    public static partial class FactoryCore
    {
        public static UserIdentity UserIdentity { get; } = new UserIdentity();
    }
}
