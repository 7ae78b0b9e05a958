/*
 * COM interop view of AutoCAD's collection of open documents. Item takes an index as a variant and
 * is the default member, GetEnumerator is marshaled from the COM enumerator so foreach works, and
 * Add opens a new document from an optional template name.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Autodesk.AutoCAD.Interop
{
    [ComImport]
    [DefaultMember("Item")]
    [Guid("6F757C41-D9ED-4137-B111-D363F6791C7D")]
    public interface IAcadDocuments : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcadDocument Item([In][MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Dispatch id -4 is the standard COM id for a collection's enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a") ]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60020004)]
        AcadDocument Add([In][Optional][MarshalAs(UnmanagedType.Struct)] object TemplateName);
    }
}
