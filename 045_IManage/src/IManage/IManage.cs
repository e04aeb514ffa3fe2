/*
 * Declares managed views of a document-management COM library, so the program can call its objects
 * with no runtime type library. A DMS object builds parameter objects (profile, folder and
 * workspace searches, date ranges) and resolves objects by ID; a database takes those parameters
 * to search and returns collection interfaces; documents expose profile attributes, check-out and
 * check-in. Because these interfaces are ComImport with TypeIdentifier and a Guid, the runtime
 * treats each one as the same type as any other declaration with that Guid. Every collection here
 * enumerates through an IEnumVARIANT that the custom marshaler wraps as an IEnumerator, so foreach
 * works on them.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IManage
{
	/// <summary>
	/// DefaultMember("Name") marks Name as the default member, which goes with its DispId(0), the
	/// COM default-value slot.
	/// </summary>
	[ComImport]
	[DefaultMember("Name")]
	[Guid("57182871-CE4A-4CA6-AA5D-593E9B6C8EA1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeIdentifier]
	public interface IManAdditionalProperty : IManObject
	{
		/// <summary>
		/// The new modifier hides a Name inherited from IManObject; this version adds a setter and
		/// its own dispatch ID, so a call through an IManObject reference reaches the base member
		/// instead.
		/// </summary>
		[DispId(0)]
		new string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The string crosses the COM boundary as a BSTR both ways, so null and empty may reach the
		/// server in different forms.
		/// </summary>
		[DispId(1)]
		string Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
	/// <summary>
	/// In a ComImport interface the order of declarations fixes the vtable slots after those of
	/// IManObject, so reordering or inserting members here sends calls to the wrong native method.
	/// </summary>
	[ComImport]
	[Guid("9597F75C-ACA5-4A5D-9407-71D6C1AD2870")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeIdentifier]
	public interface IManAttributeDefinition : IManObject
	{
		[DispId(1610743808)]
		new string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Both properties are read-only and return enum values taken from the native integer with
		/// no range check.
		/// </summary>
		[DispId(1610743812)]
		imAttributeType Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610743813)]
		imProfileAttributeID AttrID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
	/// <summary>
	/// DefaultMember("Item") makes Item the member that late-bound callers use when they index the
	/// collection.
	/// </summary>
	[ComImport]
	[DefaultMember("Item")]
	[Guid("38AFB5A8-B589-446D-A0AE-DFADF18CB229")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeIdentifier]
	public interface IManAttributeDefinitions : IManObject
	{
		/// <summary>
		/// Index is passed as a VARIANT, so either a number or a string can be boxed into it; what
		/// each kind selects is up to the server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IManAttributeDefinition Item([In][MarshalAs(UnmanagedType.Struct)] object Index);

		/// <summary>
		/// The custom marshaler turns the native IEnumVARIANT into an IEnumerator, which is what
		/// lets foreach walk the collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}
	[DefaultMember("Item")]
	[ComImport]
	[Guid("7FE71414-0866-4933-8F66-C76A7439DC84")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IManAttributeSelections : IManObject
	{
		/// <summary>
		/// Unlike the other collections, Item takes an attribute enum value and returns a bool
		/// instead of an element.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Item([In] imProfileAttributeID Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}
	[ComImport]
	[Guid("9FE92CF6-D09D-4129-A1B2-B9C69D6D4151")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeIdentifier]
	public interface IManCheckinResult : IManObject
	{
		/// <summary>
		/// Read Succeeded before ErrorMessage; the message is only of interest when the check-in
		/// did not succeed.
		/// </summary>
		[DispId(1610743808)]
		bool Succeeded
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610743810)]
		string ErrorMessage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
	[Guid("3D98E148-806A-432C-ABA1-2837B0B44715")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	[TypeIdentifier]
	public interface IManContents : IManObject
	{
		/// <summary>
		/// Overflow is a separate flag, so an enumeration that ends does not by itself show whether
		/// the server sent every match.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[DispId(1610743811)]
		bool Overflow
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The odd parameter name is kept as declared; the sort object is passed as a plain
		/// interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Sort([In][MarshalAs(UnmanagedType.Interface)] IManObjectSort __MIDL__IManContents0000);
	}

	/// <summary>
	/// Only the getter is declared here, so this Name is read-only even though the base interface
	/// has a Name.
	/// </summary>
	[DefaultMember("Name")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	[Guid("F6670B95-3E1D-4E7D-A1D5-B28929D79B32")]
	[TypeIdentifier]
	public interface IManCustomAttribute : IManObject
	{
		[DispId(0)]
		new string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("884EE2A8-5E57-4907-BD5A-F9B51BE9D1B0")]
	[ComImport]
	public interface IManCustomAttributes : IManObject
	{
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IEnumerator GetEnumerator();
	}
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeIdentifier]
	[Guid("F94677CE-B268-4D65-8BC9-D8FDAB4AD714")]
	[ComImport]
	public interface IManDMS : IManObject
	{
		/// <summary>
		/// The three Create methods return empty parameter objects; fill one in and pass it to a
		/// search such as IManDatabase.SearchDocuments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IManFolderSearchParameters CreateFolderSearchParameters();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IManWorkspaceSearchParameters CreateWorkspaceSearchParameters();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IManProfileSearchParameters CreateProfileSearchParameters();

		[DispId(1610743815)]
		IManSessions Sessions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The result is marshaled as IDispatch and typed object, so the caller must cast it to the
		/// interface that matches the kind of ID given.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetObjectByID([In][MarshalAs(UnmanagedType.BStr)] string ObjectID);

		/// <summary>
		/// Calls made on objects from this DMS after Close are left to the server to handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Close();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IManDateRange CreateDateRange();
	}
	[ComImport]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("1E458DD7-B14D-4539-B1B7-BD2AD0C5E51C")]
	public interface IManDatabase : IManObject
	{
		/// <summary>
		/// ObjectID and Name redeclare base members as read-only with new dispatch IDs.
		/// </summary>
		[DispId(1610678274)]
		new string ObjectID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610743808)]
		new string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// searchtree is passed straight to the server as a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IManContents SearchDocuments([In] [MarshalAs(UnmanagedType.Interface)] IManProfileSearchParameters profparams, [In] bool searchtree);

		[DispId(1610743820)]
		IManAttributeDefinitions AttributeDefinitions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1610743821)]
		IManFolder Root
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1610743829)]
		IManWorkspaces Workspaces
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IManDocument CreateDocument();

		/// <summary>
		/// searchType and SearchAtBegin shape how SearchCriteria is matched; the matching itself
		/// happens on the server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IManUsers SearchUsers([MarshalAs(UnmanagedType.BStr), In] string SearchCriteria, [In] imSearchAttributeType searchType, [In] bool SearchAtBegin);

		/// <summary>
		/// tableType picks which custom-attribute table is searched, and EnabledOrDisabled filters
		/// the results by state.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IManCustomAttributes SearchCustomAttributes([MarshalAs(UnmanagedType.BStr), In] string SearchCriteria, [In] imProfileAttributeID tableType, [In] imSearchAttributeType searchType, [In] imSearchEnabledDisabled EnabledOrDisabled, [In] bool SearchAtBegin);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IManDocumentTypes SearchDocumentTypes([In][MarshalAs(UnmanagedType.BStr)] string SearchCriteria, [In] imSearchAttributeType searchType, [In] bool SearchAtBegin);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IManDocumentClasses SearchDocumentClasses([MarshalAs(UnmanagedType.BStr), In] string SearchCriteria, [In] imSearchAttributeType searchType, [In] bool SearchAtBegin);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("0CBC26A0-BA99-403F-A454-B41028821A56")]
	[TypeIdentifier]
	[ComImport]
	public interface IManDatabases : IManObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}
	/// <summary>
	/// Value is the default member (DispId 0), so late-bound callers can read the date without
	/// naming it.
	/// </summary>
	[ComImport]
	[Guid("FC12FD15-B83B-4D2E-AEED-5CAAB651DEA2")]
	[DefaultMember("Value")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeIdentifier]
	public interface IManDate : IManObject
	{
		/// <summary>
		/// DateTime marshals as an OLE Automation DATE, which holds less precision and range than
		/// DateTime, so values may round when they cross.
		/// </summary>
		[DispId(0)]
		DateTime Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			get;
			[param: In]
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
	}
	[Guid("59A71135-4904-4955-A7A3-394A9CE4AC7B")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	[TypeIdentifier]
	public interface IManDateRange : IManObject
	{
		/// <summary>
		/// AbsoluteStartDate returns an IManDate whose Value can then be read or set.
		/// </summary>
		[DispId(1610743816)]
		IManDate AbsoluteStartDate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
	/// <summary>
	/// Derives from IManProfiledContent, so its vtable starts after that interface's slots, not
	/// straight after IManObject's.
	/// </summary>
	[ComImport]
	[Guid("68A9B2E3-0E4B-4738-97AB-378A7BD34F58")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeIdentifier]
	public interface IManDocument : IManProfiledContent
	{
		[DispId(1610678274)]
		new string ObjectID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610809344)]
		IManDatabase Database
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1610809348)]
		bool Locked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The bool result reports whether the unlock took effect; Locked can be read again to
		/// confirm it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool UnlockContent();

		[DispId(1610874890)]
		new string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610874892)]
		new string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// duedate goes across as a DATE and the strings as BSTRs; options is an enum that controls
		/// how the checkout happens.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CheckOut([In][MarshalAs(UnmanagedType.BStr)] string filename, [In] imCheckOutOptions options, [In] DateTime duedate, [MarshalAs(UnmanagedType.BStr), In] string comments);

		[DispId(1610874925)]
		IManFolders Folders
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The attribute comes back as a VARIANT unpacked into object, so its runtime type depends
		/// on which attribute is asked for and the caller must convert it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetAttributeByID([In] imProfileAttributeID Attribute);

		/// <summary>
		/// pVal is packed into a VARIANT, so the boxed type passed in decides the VARIANT type the
		/// server receives.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetAttributeByID([In] imProfileAttributeID Attribute, [MarshalAs(UnmanagedType.Struct), In] object pVal);

		/// <summary>
		/// Returns a result object, so check its Succeeded flag and read ErrorMessage, not just
		/// that the call itself did not throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IManCheckinResult CheckInWithResults([In][MarshalAs(UnmanagedType.BStr)] string filename, [In] imCheckinDisposition action, [In] imCheckinOptions options);
	}
}
