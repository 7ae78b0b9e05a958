/*
 * Thin wrappers over user32 calls: one gets a window's first child handle through GetWindow, and
 * the other sends EM_SETREADONLY to make an edit control read-only.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Autodesk.Factory.Common.Utility
{
    internal static class WindowUtil
    {
        internal static IntPtr GetFirstChildWindow(IntPtr hWnd)
        {
            return NativeMethods.GetWindow(hWnd, NativeMethods.GW_CHILD);
        }

        internal static void SetWindowReadonly(IntPtr hWnd)
        {
            // In Win32, EM_SETREADONLY with wParam 1 sets the read-only style and 0 clears it;
            // lParam is unused, so 0 is passed.
            NativeMethods.SendMessage(hWnd, NativeMethods.EM_SETREADONLY, new IntPtr(1), new IntPtr(0));
        }
        
        private static class NativeMethods
        {
            internal const int GW_CHILD = 5;
            internal const int EM_SETREADONLY = 0xCF;

            [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
            internal static extern IntPtr GetWindow(IntPtr hWnd, int uCmd); // 5 means GW_CHILD
            
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        }
    }
}
