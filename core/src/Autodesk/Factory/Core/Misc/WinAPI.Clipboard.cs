// The product's own Win32 helpers (missing from the sources), from their callers.
using System.Runtime.InteropServices;

namespace Autodesk.Factory.Core.Misc
{
    public static partial class WinAPI
    {
        [DllImport("user32.dll", EntryPoint = "RegisterClipboardFormatW", CharSet = CharSet.Unicode)]
        private static extern uint RegisterClipboardFormatNative(string format);

        /// <summary>The id Windows gives the named clipboard format (the same name gives the same id).</summary>
        public static ushort RegisterClipboardFormat(string format) => (ushort)RegisterClipboardFormatNative(format);
    }
}
