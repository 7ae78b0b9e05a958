/*
 * COM interop view of an AutoCAD document, called through its dispatch ids. It adds the full file
 * name, the dictionaries and Close to the database members it inherits, and Close takes its save
 * flag and file name as optional variants.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Autodesk.AutoCAD.Interop
{
    [ComImport]
    [Guid("7F63D215-73CE-4BC0-80EA-83EBC7CFF905")]
    public interface IAcadDocument : Common.IAcadDatabase
    {
        [DispId(34)]
        string FullName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)] [DispId(34)] get; }
        [DispId(9)]
        Common.AcadDictionaries Dictionaries { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(9)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(58)]
        void Close([In][Optional][MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In][Optional][MarshalAs(UnmanagedType.Struct)] object FileName);
    }
}
