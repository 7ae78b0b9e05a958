/*
 * Declares the Inventor COM interfaces and enum this program calls through, as embedded
 * type-identifier types matched to the installed type library by GUID. Each interface is
 * dispatch-only, so every member is reached by its DispId at run time and the declared member
 * order carries no meaning. Program opens the generated part with Documents.Open, writes
 * properties, saves it with Document.Save, and later calls Document.Close(true) during cleanup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Inventor
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeIdentifier]
	[Guid("A0481EEA-2031-11D3-B78D-0060B0F159EF")]
	public interface ApplicationAddIns : IEnumerable
	{
		/// <summary>
		/// IndexerName makes this indexer appear as ItemById to the runtime; the client id key is
		/// marshalled as a BSTR.
		/// </summary>
		[IndexerName("ItemById")]
		[DispId(50335746)]
		ApplicationAddIn this[[In][MarshalAs(UnmanagedType.BStr)] string ClientId]
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(50335746)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeIdentifier]
	[Guid("70109AA2-63C1-11D2-B78B-0060B0EC020B")]
	[DefaultMember("Item")]
	public interface Documents : IEnumerable
	{
		/// <summary>
		/// Optional values are compiled into the caller, so omitting them passes an empty
		/// TemplateFileName and a CreateVisible of true.
		/// </summary>
		[DispId(50332417)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		_Document Add([In] DocumentTypeEnum DocumentType, [In][MarshalAs(UnmanagedType.BStr)] string TemplateFileName = "", [In] bool CreateVisible = true);

		/// <summary>
		/// Program passes false for OpenVisible; a caller that omits it gets true.
		/// </summary>
		[DispId(50332418)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		_Document Open([In][MarshalAs(UnmanagedType.BStr)] string FullDocumentName, [In] bool OpenVisible = true);
	}
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeIdentifier]
	[Guid("3098A39F-CCD6-4163-8ADC-2E9504F3E00C")]
	public interface ExtrudeDefinition
	{
		/// <summary>
		/// Distance is boxed into a VARIANT, so its type is checked by Inventor at run time rather
		/// than by the compiler.
		/// </summary>
		[DispId(84014095)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetDistanceExtent([In][ComAliasName("Inventor.VARIANT")][MarshalAs(UnmanagedType.Struct)] object Distance, [In] PartFeatureExtentDirectionEnum ExtentDirection);
	}
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeIdentifier]
	[Guid("F05DFBBD-F824-48A1-8272-A62F1A524F42")]
	[DefaultMember("Item")]
	public interface ExtrudeFeatures : IEnumerable
	{
		[DispId(83910920)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		ExtrudeFeature Add([In][MarshalAs(UnmanagedType.Interface)] ExtrudeDefinition Definition);

		/// <summary>
		/// Builds a definition from a profile and an operation; Add then takes that definition and
		/// returns the resulting feature.
		/// </summary>
		[DispId(83910921)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		ExtrudeDefinition CreateExtrudeDefinition([In][MarshalAs(UnmanagedType.Interface)] Profile Profile, [In] PartFeatureOperationEnum Operation);
	}
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeIdentifier]
	[Guid("6BA435DB-BBD6-11D4-8DE6-0010B541CAA8")]
	public interface DataMedium
	{
		[DispId(50350849)]
		string FileName
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(50350849)]
			get;
			// Getter and setter share one DispId, as COM property get and put do.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(50350849)]
			set;
		}
	}
	[ComImport]
	[TypeIdentifier]
	[DefaultMember("Type")]
	[Guid("70109AA1-63C1-11D2-B78B-0060B0EC020B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface Document
	{
		[DispId(0)]
		ObjectTypeEnum Type
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(0)]
			get;
		}

		/// <summary>
		/// Program passes true, so cleanup closes without saving; the earlier explicit Save is what
		/// keeps the written publish properties.
		/// </summary>
		[DispId(50332167)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Close([In] bool SkipSave = false);

		[DispId(50332169)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Save();
	}
	/// <summary>
	/// The scope and name in TypeIdentifier make this embedded enum equivalent to
	/// Inventor.IOMechanismEnum in the type library.
	/// </summary>
	[Guid("6BA435D1-BBD6-11D4-8DE6-0010B541CAA8")]
	[TypeIdentifier("D98A091D-3A0F-4C3E-B36E-61F62068D488", "Inventor.IOMechanismEnum")]
	public enum IOMechanismEnum
	{
		/// <summary>
		/// Members after this take consecutive values: 13058, 13059 and 13060.
		/// </summary>
		kUnspecifiedIOMechanism = 13057,
		kDataDropIOMechanism,
		kFileBrowseIOMechanism,
		kPasteSpecialIOMechanism
	}
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeIdentifier]
	[Guid("B00506C6-BEB7-47F6-8B1B-A5CB5DCD09B3")]
	[DefaultMember("Type")]
	public interface FileManager
	{
		[DispId(0)]
		ObjectTypeEnum Type
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(0)]
			get;
		}

		/// <summary>
		/// Omitted optional arguments fall back to their DefaultParameterValue members;
		/// DocumentSubType has no default and is sent as a missing VARIANT when omitted.
		/// </summary>
		[DispId(50378244)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		string GetTemplateFile([In] DocumentTypeEnum DocumentType, [In][Optional][DefaultParameterValue(SystemOfMeasureEnum.kDefaultSystemOfMeasure)] SystemOfMeasureEnum SystemOfMeasure, [In][DefaultParameterValue(DraftingStandardEnum.kDefault_DraftingStandard)][Optional] DraftingStandardEnum DraftingStandard, [In][ComAliasName("Inventor.VARIANT")][Optional][MarshalAs(UnmanagedType.Struct)] object DocumentSubType);
	}
}
