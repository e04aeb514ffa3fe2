/*
 * Declares the COM interfaces and integer enums that a .NET caller uses to reach a COM library's
 * tab, user, user-preference, workspace and folder-search objects. None of the members has a
 * managed body, so every call goes through the runtime's COM interop. Properties hand back further
 * interface pointers, so a caller walks from a workspace to its Tabs, SubFolders or
 * DocumentFolders, and from a tab to its own folders. The enums cross the boundary as plain
 * integers, for example imPreferenceType as the argument of IManUserPreferences.GetCaptionByID.
 * The TypeIdentifier attribute puts each type into type equivalence, so a type elsewhere with the
 * same identity is treated as this one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IManage
{
    /// <summary>
    /// A tab viewed as a folder: reads return its database, parent, subfolders and document folders
    /// as interface pointers, and Description and Name can also be written. With ComImport and
    /// InterfaceIsIUnknown, each member maps to a vtable slot in declaration order. Reordering,
    /// inserting or removing members would therefore send calls to the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("C9277A0A-C9B2-45A0-A68F-80B70BEA0C58")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IManTab : IManFolder
    {
        /// <summary>
        /// DispId is the dispatch identifier that a late-bound IDispatch caller would use. Calls
        /// through this IUnknown-based interface go by vtable slot instead, but the number still
        /// has to match the COM type description.
        /// </summary>
        [DispId(1610743810)]
        IManDatabase Database
        {
            // InternalCall marks an accessor with no managed body, which the runtime forwards to
            // the COM object. MarshalAs Interface wraps the returned pointer in a runtime callable
            // wrapper, and a null pointer comes back as null.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610743811)]
        string Description
        {
            // BStr marshaling copies the returned BSTR into a managed string and frees the native
            // copy. A null BSTR arrives as null.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The value travels one way only because of [In]. It is converted to a temporary BSTR
            // for the length of the call, so the COM side must copy it if it needs to keep it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both Name accessors follow the same BSTR rules as Description.
        /// </summary>
        [DispId(1610743819)]
        string Name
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
        /// Parent is typed as the base IManFolder view. Reaching a more specific interface needs a
        /// cast, which on a COM wrapper becomes a QueryInterface call and throws
        /// InvalidCastException if the object does not support that interface.
        /// </summary>
        [DispId(1610743824)]
        IManFolder Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the child folders as an IManFolders collection pointer, not as a managed list.
        /// </summary>
        [DispId(1610743827)]
        IManFolders SubFolders
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Update has no parameters or result. As with every member here, a failing HRESULT from
        /// the COM object is turned by interop into a thrown COMException rather than returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update();

        /// <summary>
        /// Gives the tab's document folders as a separate collection from SubFolders.
        /// </summary>
        [DispId(1610809347)]
        IManDocumentFolders DocumentFolders
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// A read-only user view whose only member is the user's Name, returned as a BSTR.
    /// </summary>
    [ComImport]
    [Guid("D36BDFA4-4381-46A4-A8D4-7E06C966958F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IManUser : IManObject
    {
        [DispId(1610743808)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// Looks up display captions for user preference categories.
    /// </summary>
    [ComImport]
    [Guid("8BE146A1-2F06-4777-B626-A6A867629C87")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IManUserPreferences : IManObject
    {
        /// <summary>
        /// The imPreferenceType argument is passed by value as its integer, so
        /// imPreferenceFavorites goes across as 5. The caption comes back as a managed string
        /// copied from the BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCaptionByID([In] imPreferenceType idx);
    }

    /// <summary>
    /// A user collection whose only declared member is its enumerator. A foreach over it yields
    /// each item as object, and the caller casts each one to the interface it needs.
    /// </summary>
    [ComImport]
    [Guid("F2A125D1-EBA7-456E-A9BB-9E148EB659C3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IManUsers : IManObject
    {
        /// <summary>
        /// The custom marshaler wraps the IEnumVARIANT returned by COM in a managed IEnumerator, so
        /// foreach can walk it. The marshaler is named by its assembly-qualified string, so the
        /// call fails if that assembly cannot be loaded. The new modifier hides any inherited
        /// GetEnumerator, so calls through IManUsers use this slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler,
             MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// A workspace viewed as a profiled folder. Besides the folder members it adds an ObjectID, a
    /// writable Hidden flag and a Tabs collection. From Tabs a caller reaches each IManTab and,
    /// through it, that tab's DocumentFolders.
    /// </summary>
    [ComImport]
    [Guid("170D30D1-0A0E-483D-805A-D40F2AB1983F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IManWorkspace : IManProfiledFolder
    {
        /// <summary>
        /// ObjectID is read-only and is copied out as a BSTR on each read.
        /// </summary>
        [DispId(1610678274)]
        string ObjectID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610743810)]
        IManDatabase Database
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610743811)]
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1610743819)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1610743824)]
        IManFolder Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610743827)]
        IManFolders SubFolders
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Hidden carries no MarshalAs, so the default Boolean marshaling for COM interface calls
        /// applies in both directions.
        /// </summary>
        [DispId(1610743832)]
        bool Hidden
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This DocumentFolders has a different DispId from the one on IManTab, so each interface
        /// keeps its own dispatch number.
        /// </summary>
        [DispId(1610874903)]
        IManDocumentFolders DocumentFolders
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Tabs returns the workspace's tabs as an IManTabs collection pointer.
        /// </summary>
        [DispId(1610874907)]
        IManTabs Tabs
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Search parameters for workspace queries, built up one attribute and value pair at a time.
    /// </summary>
    [ComImport]
    [Guid("1A8E26EB-8022-4330-BF91-E6AF17D90EBF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IManWorkspaceSearchParameters : IManFolderSearchParameters
    {
        /// <summary>
        /// Add pairs an imFolderAttributeID with a string value, sent as a BSTR, and returns the
        /// created parameter object. The new modifier hides the base Add, so calls through this
        /// interface use this slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IManFolderSearchParameter Add([In] imFolderAttributeID AttributeToAdd,
             [In] [MarshalAs(UnmanagedType.BStr)] string ValueToAdd);
    }

    /// <summary>
    /// A workspace collection that adds an ObjectID and its own enumerator to the IManFolders view.
    /// </summary>
    [ComImport]
    [Guid("C43501E5-413B-4D75-8ABD-A88B66D801FD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IManWorkspaces : IManFolders
    {
        [DispId(1610678274)]
        string ObjectID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Enumeration uses the same IEnumVARIANT-to-IEnumerator wrapping as
        /// IManUsers.GetEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler,
             MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Attribute value type codes, passed to and from COM as integers, so existing values must not
    /// be renumbered. The numbering jumps from 14 to 17, and imArray is 8192 (0x2000), a single bit
    /// far above every other member.
    /// </summary>
    [TypeIdentifier("cf424ca8-866f-45bf-be09-a239048a3dbd", "IManage.imAttributeType")]
    public enum imAttributeType
    {
        imEmpty = 0,
        imNull = 1,
        imInteger = 2,
        imLong = 3,
        imSingle = 4,
        imDouble = 5,
        imCurrency = 6,
        imDate = 7,
        imString = 8,
        imObject = 9,
        imError = 10,
        imBoolean = 11,
        imVariant = 12,
        imDataObject = 13,
        imDecimal = 14,
        /// <summary>
        /// imByte is 17, not 15; no member uses 15 or 16.
        /// </summary>
        imByte = 17,
        imArray = 8192
    }

    /// <summary>
    /// A zero value, as in default(imCheckOutOptions), means imDontReplaceExistingFile.
    /// </summary>
    [TypeIdentifier("cf424ca8-866f-45bf-be09-a239048a3dbd", "IManage.imCheckOutOptions")]
    public enum imCheckOutOptions
    {
        imDontReplaceExistingFile = 0,
        imReplaceExistingFile = 1
    }

    /// <summary>
    /// Check-in dispositions are numbered 0 to 4, so an uninitialized value reads as
    /// imCheckinNewVersion.
    /// </summary>
    [TypeIdentifier("cf424ca8-866f-45bf-be09-a239048a3dbd", "IManage.imCheckinDisposition")]
    public enum imCheckinDisposition
    {
        imCheckinNewVersion = 0,
        imCheckinNewDocument = 1,
        imCheckinReplaceOriginal = 2,
        imCheckinReplaceDocumentOnly = 3,
        imCheckinReplaceProfileOnly = 4
    }

    /// <summary>
    /// 0 and 1 act as a yes/no pair; the default 0 is imDontKeepCheckedOut.
    /// </summary>
    [TypeIdentifier("cf424ca8-866f-45bf-be09-a239048a3dbd", "IManage.imCheckinOptions")]
    public enum imCheckinOptions
    {
        imDontKeepCheckedOut = 0,
        imKeepCheckedOut = 1
    }

    /// <summary>
    /// Object type codes run without gaps from 0 to 165. The default value 0 is
    /// imTypeAdditionalProperties, not imTypeNone, so a zero-initialized field of this type already
    /// names a real type.
    /// </summary>
    [TypeIdentifier("cf424ca8-866f-45bf-be09-a239048a3dbd", "IManage.imObjectType")]
    public enum imObjectType
    {
        imTypeAdditionalProperties = 0,
        imTypeAdditionalProperty = 1,
        imTypeAndQuery = 2,
        imTypeAttachment = 3,
        imTypeAttachments = 4,
        imTypeAttributeDefinition = 5,
        imTypeAttributeDefinitions = 6,
        imTypeAttributeSelections = 7,
        imTypeBodiedFolder = 8,
        imTypeCancel = 9,
        imTypeCaptions = 10,
        imTypeCheckinResult = 11,
        imTypeConnectorFolder = 12,
        imTypeConnectorFolders = 13,
        imTypeContent = 14,
        imTypeContents = 15,
        imTypeContentShortcut = 16,
        imTypeContentShortcuts = 17,
        imTypeControl = 18,
        imTypeControls = 19,
        imTypeCustomAttribute = 20,
        imTypeCustomAttributes = 21,
        imTypeCustomProperties = 22,
        imTypeCustomProperty = 23,
        imTypeDatabase = 24,
        imTypeDatabases = 25,
        imTypeDate = 26,
        imTypeDateRange = 27,
        imTypeDMS = 28,
        imTypeDocument = 29,
        imTypeDocumentClass = 30,
        imTypeDocumentClasses = 31,
        imTypeDocumentFolder = 32,
        imTypeDocumentFolders = 33,
        imTypeDocumentHistory = 34,
        imTypeDocuments = 35,
        imTypeDocumentSearchFolder = 36,
        imTypeDocumentSearchFolders = 37,
        imTypeDocumentType = 38,
        imTypeDocumentTypes = 39,
        imTypeEvent = 40,
        imTypeEventFolder = 41,
        imTypeEventFolders = 42,
        imTypeEventHandler = 43,
        imTypeEventHandlers = 44,
        imTypeEvents = 45,
        imTypeEventSearchParameter = 46,
        imTypeEventSearchParameters = 47,
        imTypeFavoritesFolder = 48,
        imTypeFavoritesFolders = 49,
        imTypeFieldQuery = 50,
        imTypeFolder = 51,
        imTypeFolders = 52,
        imTypeFolderSearchParameter = 53,
        imTypeFolderSearchParameters = 54,
        imTypeFolderShortcut = 55,
        imTypeFolderShortcuts = 56,
        imTypeForm = 57,
        imTypeForms = 58,
        imTypeGenericBodiedFolder = 59,
        imTypeGenericBodiedFolders = 60,
        imTypeGroup = 61,
        imTypeGroupACL = 62,
        imTypeGroupACLs = 63,
        imTypeGroups = 64,
        imTypeHasLocation = 65,
        imTypeHasProfile = 66,
        imTypeHasProfiles = 67,
        imTypeHistoryList = 68,
        imTypeLaunchMethod = 69,
        imTypeLaunchMethods = 70,
        imTypeLinkListFolder = 71,
        imTypeLinkListFolders = 72,
        imTypeLocation = 73,
        imTypeMessage = 74,
        imTypeMessageFolder = 75,
        imTypeMessageFolders = 76,
        imTypeMessages = 77,
        imTypeMessageSearchParameter = 78,
        imTypeMessageSearchParameters = 79,
        imTypeNoteFolder = 80,
        imTypeNoteFolders = 81,
        imTypeObject = 82,
        imTypeObjects = 83,
        imTypeObjectSort = 84,
        imTypeObjectTypes = 85,
        imTypeOrQuery = 86,
        imTypeProfile = 87,
        imTypeProfiled = 88,
        imTypeProfiledContent = 89,
        imTypeProfiledFolder = 90,
        imTypeProfileError = 91,
        imTypeProfileErrors = 92,
        imTypeProfileFullTextSearchParameter = 93,
        imTypeProfiles = 94,
        imTypeProfileSearchParameter = 95,
        imTypeProfileSearchParameters = 96,
        imTypeProfileUpdateResult = 97,
        imTypeQueries = 98,
        imTypeQuery = 99,
        imTypeRelatedDocuments = 100,
        imTypeRelativeDate = 101,
        imTypeRole = 102,
        imTypeRoleEditCreate = 103,
        imTypeRoleEditCreates = 104,
        imTypeRoles = 105,
        imTypeRoleSearchProfile = 106,
        imTypeRoleSearchProfiles = 107,
        imTypeRule = 108,
        imTypeRuleEventType = 109,
        imTypeRuleEventTypes = 110,
        imTypeRules = 111,
        imTypeSecurity = 112,
        imTypeSecurityTemplate = 113,
        imTypeSecurityTemplates = 114,
        imTypeSession = 115,
        imTypeSessions = 116,
        imTypeSessionSearchNotification = 117,
        imTypeStream = 118,
        imTypeStrings = 119,
        imTypeSubscriptionFolder = 120,
        imTypeSubscriptionFolders = 121,
        imTypeSubscriptionFolderSearchParameters = 122,
        imTypeSubscriptionFolderShortcuts = 123,
        imTypeSyncResult = 124,
        imTypeTab = 125,
        imTypeTabContents = 126,
        imTypeTabs = 127,
        imTypeTask = 128,
        imTypeTaskFolder = 129,
        imTypeTaskFolders = 130,
        imTypeTasks = 131,
        imTypeTaskSearchParameter = 132,
        imTypeTaskSearchParameters = 133,
        imTypeType = 134,
        imTypeUser = 135,
        imTypeUserACL = 136,
        imTypeUserACLs = 137,
        imTypeUserPreferences = 138,
        imTypeUsers = 139,
        imTypeWorkArea = 140,
        imTypeWorkspace = 141,
        imTypeWorkspaces = 142,
        imTypeWorkspaceSearchFolder = 143,
        imTypeWorkspaceSearchFolders = 144,
        imTypeWorkspaceSearchParameters = 145,
        imTypeWorkspaceShortcuts = 146,
        /// <summary>
        /// imTypeNone is 147, in the middle of the range, so a check for "no type" must compare
        /// against 147 and not against 0.
        /// </summary>
        imTypeNone = 147,
        imTypeCacheableContent = 148,
        imTypeContained = 149,
        imTypeSyncPrefs = 150,
        imTypeWorkArea2 = 151,
        imTypeFolderShortcut2 = 152,
        imTypeDMS2 = 153,
        imTypeDatabaseStats = 154,
        imTypeSessionStats = 155,
        imTypeFolderMapping = 156,
        imTypeFolderMappings = 157,
        imTypeFilingRequest = 158,
        imTypeFilingRequests = 159,
        imTypeArtifact = 160,
        imTypeEMFilingRequest = 161,
        imTypeEMFilingRequests = 162,
        imTypeEMFolderMapping = 163,
        imTypeEMFolderMappings = 164,
        imTypeGOBSResult = 165
    }

    /// <summary>
    /// These are the codes accepted by IManUserPreferences.GetCaptionByID, numbered 0 to 6.
    /// </summary>
    [TypeIdentifier("cf424ca8-866f-45bf-be09-a239048a3dbd", "IManage.imPreferenceType")]
    public enum imPreferenceType
    {
        imPreferenceExplorer = 0,
        imPreferenceWorklist = 1,
        imPreferenceCheckedOutDocuments = 2,
        imPreferenceSearchHistory = 3,
        imPreferenceSubscriptions = 4,
        imPreferenceFavorites = 5,
        imPreferenceRecentWorkspaces = 6
    }

    /// <summary>
    /// Profile attribute identifiers, passed to COM as integers. The numbering has gaps: 55 to 59,
    /// 86 to 88 and 90 to 95 have no member, so code must not assume the values are contiguous.
    /// </summary>
    [TypeIdentifier("cf424ca8-866f-45bf-be09-a239048a3dbd", "IManage.imProfileAttributeID")]
    public enum imProfileAttributeID
    {
        imProfileDatabase = 0,
        imProfileDocNum = 1,
        imProfileVersion = 2,
        imProfileDescription = 3,
        imProfileName = 4,
        imProfileAuthor = 5,
        imProfileOperator = 6,
        imProfileType = 7,
        imProfileClass = 8,
        imProfileSubClass = 9,
        imProfileEditDate = 10,
        imProfileCreateDate = 11,
        imProfileRetainDays = 12,
        imProfileSize = 13,
        imProfileIndexable = 14,
        imProfileIsRelated = 15,
        imProfileLocation = 16,
        imProfileDefaultSecurity = 17,
        imProfileLastUser = 18,
        imProfileInUseBy = 19,
        imProfileNetNode = 20,
        imProfileInUse = 21,
        imProfileCheckedOut = 22,
        imProfileArchived = 23,
        imProfileComment = 24,
        imProfileCustom1 = 25,
        imProfileCustom2 = 26,
        imProfileCustom3 = 27,
        imProfileCustom4 = 28,
        imProfileCustom5 = 29,
        imProfileCustom6 = 30,
        imProfileCustom7 = 31,
        imProfileCustom8 = 32,
        imProfileCustom9 = 33,
        imProfileCustom10 = 34,
        imProfileCustom11 = 35,
        imProfileCustom12 = 36,
        imProfileCustom13 = 37,
        imProfileCustom14 = 38,
        imProfileCustom15 = 39,
        imProfileCustom16 = 40,
        imProfileCustom17 = 41,
        imProfileCustom18 = 42,
        imProfileCustom19 = 43,
        imProfileCustom20 = 44,
        imProfileCustom21 = 45,
        imProfileCustom22 = 46,
        imProfileCustom23 = 47,
        imProfileCustom24 = 48,
        imProfileCustom25 = 49,
        imProfileCustom26 = 50,
        imProfileCustom27 = 51,
        imProfileCustom28 = 52,
        imProfileCustom29 = 53,
        imProfileCustom30 = 54,
        /// <summary>
        /// The description entries run from 60 to 73 and cover Custom1 to Custom12, Custom29 and
        /// Custom30 only.
        /// </summary>
        imProfileCustom1Description = 60,
        imProfileCustom2Description = 61,
        imProfileCustom3Description = 62,
        imProfileCustom4Description = 63,
        imProfileCustom5Description = 64,
        imProfileCustom6Description = 65,
        imProfileCustom7Description = 66,
        imProfileCustom8Description = 67,
        imProfileCustom9Description = 68,
        imProfileCustom10Description = 69,
        imProfileCustom11Description = 70,
        imProfileCustom12Description = 71,
        /// <summary>
        /// Custom29Description is 72, directly after Custom12Description at 71.
        /// </summary>
        imProfileCustom29Description = 72,
        imProfileCustom30Description = 73,
        imProfileAuthorDescription = 74,
        imProfileOperatorDescription = 75,
        imProfileTypeDescription = 76,
        imProfileClassDescription = 77,
        imProfileSubClassDescription = 78,
        imProfileLastUserDescription = 79,
        imProfileInUseByDescription = 80,
        imProfileEditTime = 81,
        imProfileExtension = 82,
        imProfileFullText = 83,
        imProfileSubType = 84,
        imProfileEditProfileTime = 85,
        /// <summary>
        /// ContainerID is 89, after EditProfileTime at 85.
        /// </summary>
        imProfileContainerID = 89,
        /// <summary>
        /// Custom31 is 96, well apart from Custom1 to Custom30 (25 to 54), so a custom field number
        /// cannot be turned into its code by adding a fixed offset past 30.
        /// </summary>
        imProfileCustom31 = 96,
        imProfileMarkedForArchive = 97,
        imProfileEchoEnabled = 98,
        imProfileAccessTime = 99,
        imProfileMessageUniqueID = 100,
        imProfileIsExternal = 101,
        imProfileHasAttachment = 102,
        imProfileExternalAsNormal = 103,
        imProfileProjectItemSID = 104,
        imProfileProjectItemParentSID = 105,
        imProfileCheckoutPath = 106,
        imProfileCheckoutDueDate = 107,
        imProfileCheckoutComments = 108,
        imProfileCheckoutWhen = 109,
        imProfileQuickRetrieve = 110,
        imProfileFrozen = 111,
        imProfileDeclareDate = 112,
        imProfileFileCreateDate = 113,
        imProfileFileModifyDate = 114,
        imProfileSystemCreateDate = 115,
        imProfileSystemModifyDate = 116
    }

    /// <summary>
    /// Search-by codes. imSearchBoth is 3, numerically equal to imSearchID | imSearchFullName (1 |
    /// 2), and imSearchExactMatch takes the next bit, 4.
    /// </summary>
    [TypeIdentifier("cf424ca8-866f-45bf-be09-a239048a3dbd", "IManage.imSearchAttributeType")]
    public enum imSearchAttributeType
    {
        imSearchID = 1,
        imSearchFullName = 2,
        imSearchBoth = 3,
        imSearchExactMatch = 4
    }

    /// <summary>
    /// imSearchEnabledOnly (1024) and imSearchDisabledOnly (2048) are single distinct bits.
    /// imSearchEnabledOrDisabled is 0, so it is also the default value of this enum.
    /// </summary>
    [TypeIdentifier("cf424ca8-866f-45bf-be09-a239048a3dbd", "IManage.imSearchEnabledDisabled")]
    public enum imSearchEnabledDisabled
    {
        imSearchEnabledOnly = 1024,
        imSearchDisabledOnly = 2048,
        imSearchEnabledOrDisabled = 0
    }
}
