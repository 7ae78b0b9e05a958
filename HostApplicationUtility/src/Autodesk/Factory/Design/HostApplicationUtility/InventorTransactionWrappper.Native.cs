// The other half of InventorTransactionWrappper: its native end of the transaction (declaration only,
// as the native glue's own declarations are written; it does not run here).
using System.Runtime.InteropServices;

namespace Autodesk.Factory.Design.HostApplicationUtility
{
    internal partial class InventorTransactionWrappper
    {
        [DllImport("  ", CallingConvention = CallingConvention.Cdecl)]
        private static extern void tkl();
    }
}
