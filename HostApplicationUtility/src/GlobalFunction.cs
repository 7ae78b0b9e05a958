// 009's native helper functions that the managed classes call (declarations only, as the native glue's
// own declarations are written; none of it runs here).
using System.Runtime.InteropServices;

internal static class GlobalFunction
{
    [DllImport("  ", CallingConvention = CallingConvention.Cdecl)]
    public static extern void ShowHelp(int helpContext);

    [DllImport("  ", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe bool IsTransactionEnded(Transaction* transaction);
}
