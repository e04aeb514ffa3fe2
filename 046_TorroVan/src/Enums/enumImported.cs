namespace TorroVan.Enums
{
    #region Basic enum

    /// <summary>
    /// Value of AccessControlListEntryScope.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EAccessControlListEntryScope
    {
        /// <summary>
        /// Applies to any user and group.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "W")]
        World = 0,

        /// <summary>
        /// Applies to a specific role.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "R")]
        Role = 1,

        /// <summary>
        /// Applies to a specific user group.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "G")]
        UserGroup = 2,

        /// <summary>
        /// Applies to a specific user.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "U")]
        User = 3
    }

    /// <summary>
    /// Value of ActionACLRoleTargetType.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionACLRoleTargetType
    {
        /// <summary>
        /// User computed from an expression.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "EU")]
        EvaluatedUser = 0,

        /// <summary>
        /// Specific user.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "FU")]
        FixedUser = 1,

        /// <summary>
        /// User group computed from an expression.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "EG")]
        EvaluatedGroup = 2,

        /// <summary>
        /// Specific user group.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "FG")]
        FixedGroup = 3
    }

    /// <summary>
    /// Value of ActionBinaryContentExpressionMode.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionBinaryContentExpressionMode
    {
        /// <summary>
        /// Relative to batch in workflow.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "R")]
        RelativeBatch = 0,

        /// <summary>
        /// Relative to binary content base directory.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "B")]
        RelativeBase = 1,

        /// <summary>
        /// Absolute, either local or UNC.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "A")]
        Absolute = 2
    }

    /// <summary>
    /// Value of ActionCompleteAuthorityListMatchMode.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionCompleteAuthorityListMatchMode
    {
        /// <summary>
        /// Matches the code of the authority.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "C")]
        Code = 0,

        /// <summary>
        /// Matches at least one of the labels of the authority.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "L")]
        Labels = 1,

        /// <summary>
        /// Matches the code of the authority with an input done from a Multi-valued Text.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "D")]
        CodeMultiple = 2,

        /// <summary>
        /// Matches at least one of the labels of the authority with an input done from a Multi-valued Text.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "M")]
        LabelsMultiple = 3
    }

    /// <summary>
    /// Value of ActionCreateObjectBinaryContentMode.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionCreateObjectBinaryContentMode
    {
        /// <summary>
        /// Adds the binary content as a new child.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "c")]
        AddChildren = 0,

        /// <summary>
        /// Creates a new revision of the existing binary content.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "m")]
        Minor = 1,

        /// <summary>
        /// * then the new revision is said Major.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "M")]
        Major = 2,

        /// <summary>
        /// * and the new revision is Draft.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "T")]
        Translation = 3
    }

    /// <summary>
    /// Value of ActionCreateObjectOperatingMode.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionCreateObjectOperatingMode
    {
        /// <summary>
        /// Creates the object or update it if exists.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "CU")]
        CreateOrUpdate = 0,

        /// <summary>
        /// Forces the creation of the object, even if it already exists.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "FC")]
        ForceCreate = 1,

        /// <summary>
        /// Tries to create the object, and does nothing if it already exists.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "TC")]
        TryCreate = 2,

        /// <summary>
        /// Forces the update of the object, fails if it does not exist.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "FU")]
        ForceUpdate = 3,

        /// <summary>
        /// Tries to update the object, does nothing if it does not exist.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "TU")]
        TryUpdate = 4
    }

    /// <summary>
    /// Value of ActionCreateObjectOrderInParent.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionCreateObjectOrderInParent
    {
        /// <summary>
        /// Sets the created object(s) to be the first children of the expression parent(s).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "FC")]
        FirstChildOf = 0,

        /// <summary>
        /// Sets the created object(s) to be the last children of the expression parent(s).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "LC")]
        LastChildOf = 1,

        /// <summary>
        /// Sets the created object(s) to be sorted by their label among their sibling in the expression parent(s).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "LS")]
        LabelSortedChildOf = 2
    }

    /// <summary>
    /// Value of ActionCreateObjectRetentionType.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionCreateObjectRetentionType
    {
        /// <summary>
        /// Sets the creation date of the object to a fixed date
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "F")]
        Fixed = 0,

        /// <summary>
        /// Sets the creation date of the object based on the evaluation of an expression.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "E")]
        Expression = 1
    }

    /// <summary>
    /// Value of ActionCreatePathRootType.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionCreatePathRootType
    {
        /// <summary>
        /// Fixed root.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "F")]
        FixedRoot = 0,

        /// <summary>
        /// Computed root.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "C")]
        ComputedRoot = 1
    }

    /// <summary>
    /// Value of ActionDeleteObjectDeletionType.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionDeleteObjectDeletionType
    {
        /// <summary>
        /// Puts the object in the trash basket.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "L")]
        LogicalDelete = 0,

        /// <summary>
        /// Deletes the specific object definition completely or eventually its binary content only (if any).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "D")]
        Delete = 1,

        /// <summary>
        /// Deletes also in the trash basket, and entirely destroys the object.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "P")]
        PrivilegeDelete = 2
    }

    /// <summary>
    /// Value of ActionExportToXtractBinarizationMode.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionExportToXtractBinarizationMode
    {
        /// <summary>
        /// Basic mode.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "BA")]
        Basic = 0,

        /// <summary>
        /// Advanced mode
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "AD")]
        Advanced = 1
    }

    /// <summary>
    /// Value of ActionExportToXtractBinarizeDropoutMode.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionExportToXtractBinarizeDropoutMode
    {
        /// <summary>
        /// None.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,

        /// <summary>
        /// Red.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Red")]
        Red = 1,

        /// <summary>
        /// Green.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Green")]
        Green = 2,

        /// <summary>
        /// Blue.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Blue")]
        Blue = 3,

        /// <summary>
        /// Grey.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Grey")]
        Grey = 4
    }

    /// <summary>
    /// Value of ActionExportToXtractBinarizeEngine.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionExportToXtractBinarizeEngine
    {
        /// <summary>
        /// None
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "None")]
        None = 0,

        /// <summary>
        /// Fixed
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Fixed")]
        Fixed = 1,

        /// <summary>
        /// Automatic
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Automatic")]
        Automatic = 2
    }

    /// <summary>
    /// Value of ActionExportToXtractPdfRasterColor.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionExportToXtractPdfRasterColor
    {
        /// <summary>
        /// Automatic.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Auto")]
        Auto = 0,

        /// <summary>
        /// Greyscale.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Greyscale")]
        Greyscale = 1,

        /// <summary>
        /// Color.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Color")]
        Color = 2
    }

    /// <summary>
    /// Value of ActionKind.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionKind
    {
        /// <summary>
        /// Import job management.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "IJ")]
        ImportJob = 0,

        /// <summary>
        /// Workflow management.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "WF")]
        Workflow = 1
    }

    /// <summary>
    /// Value of ActionSearchUniqueObjectMultipleResultsBehaviour.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionSearchUniqueObjectMultipleResultsBehaviour
    {
        /// <summary>
        /// Stops the execution of the workflow execution.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "SW")]
        StopWorkflow = 0,

        /// <summary>
        /// The value is null.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "NLV")]
        NullValue = 1,

        /// <summary>
        /// Selects the oldest value among values no null.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "OV")]
        OldestValue = 2,

        /// <summary>
        /// Selects the newest value among values no null.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "NV")]
        NewestValue = 3
    }

    /// <summary>
    /// Value of ActionSearchUniqueObjectNoResultBehaviour.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionSearchUniqueObjectNoResultBehaviour
    {
        /// <summary>
        /// Stops the execution of the workflow execution.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "SW")]
        StopWorkflow = 0,

        /// <summary>
        /// The value is null.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "NV")]
        NullValue = 1
    }

    /// <summary>
    /// Value of ActionSecuritySettingsAclType.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActionSecuritySettingsAclType
    {
        /// <summary>
        /// Based on a specific ACL.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "F")]
        Fixed = 0,

        /// <summary>
        /// Based on the evaluation of an expression computing an ACL.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "E")]
        Expression = 1
    }

    /// <summary>
    /// Value of ActiveTaskSource.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EActiveTaskSource
    {
        /// <summary>
        /// Fails, notified by a workflow Server (WFNTDispatch).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "W")]
        Workflow = 0,

        /// <summary>
        /// Badged waiting work (= a work on a basket), notified periodically by the Server.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "B")]
        Basket = 1
    }

    /// <summary>
    /// Value of ApplicationExportMode.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EApplicationExportMode
    {
        /// <summary>
        /// Active objects only.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "AO")]
        ActiveOnly = 0,

        /// <summary>
        /// Active objects and inactive binary content items.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "AI")]
        ActiveWithInactiveDeps = 1,

        /// <summary>
        /// Active objects and active binary content items.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "AA")]
        ActiveWithoutInactiveDeps = 2
    }

    /// <summary>
    /// Value of ApplicationExportType.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EApplicationExportType
    {
        /// <summary>
        /// Full Export (Unavailable if exporting including binary content(s)).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "F")]
        Full = 0,

        /// <summary>
        /// Custom Export
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "C")]
        Custom = 1
    }

    /// <summary>
    /// Value of ApplicationImportJobHandling.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EApplicationImportJobHandling
    {
        /// <summary>
        /// Add
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "A")]
        Add = 0,

        /// <summary>
        /// Update
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "U")]
        Update = 1,

        /// <summary>
        /// Replace All
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "R")]
        ReplaceAll = 2
    }

    /// <summary>
    /// Value of ApplicationImportSearchesHandling.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EApplicationImportSearchesHandling
    {
        /// <summary>
        /// Add
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "A")]
        Add = 0,

        /// <summary>
        /// Update
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "U")]
        Update = 1,

        /// <summary>
        /// Replace All
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "R")]
        ReplaceAll = 2
    }

    /// <summary>
    /// Value of BarcodeReconciliationSource.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EBarcodeReconciliationSource
    {
        /// <summary>
        /// Data coming from an attached file uploaded.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "UPLOAD")]
        Upload = 0,

        /// <summary>
        /// Data coming from the result of an import job.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "IMPORT")]
        Import = 1
    }

    /// <summary>
    /// Value of BinaryContentStorageMode.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EBinaryContentStorageMode
    {
        /// <summary>
        /// Managed internally by TorroVan.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "I")]
        Internal = 0,

        /// <summary>
        /// Managed by a third-party application.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "E")]
        External = 1,

        /// <summary>
        /// Managed by a third-party application but handled by TorroVan as a link.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "H")]
        Hyperlink = 2
    }

    /// <summary>
    /// Value of CSVSeparator.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ECSVSeparator
    {
        /// <summary>
        /// Semicolon.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = ";")]
        Semicolon = 0,

        /// <summary>
        /// Comma.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = ",")]
        Comma = 1
    }

    /// <summary>
    /// Value of DCObjectDeletedFilter.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EDCObjectDeletedFilter
    {
        /// <summary>
        /// The returned objects are not logically deleted.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "0")]
        NotLogicallyDeletedOnly = 0,

        /// <summary>
        /// The returned objects are all logically deleted.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "1")]
        LogicallyDeletedOnly = 1,

        /// <summary>
        /// The returned objects can be either logically deleted or not.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "2")]
        All = 2
    }

    /// <summary>
    /// Value of DCObject.Layout
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EDCObjectLayout
    {
        /// <summary>
        /// Image displayed on full screen.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "1")]
        Full = 0,

        /// <summary>
        /// Image displayed normally in the middle (on the right of the document list).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "2")]
        Horizontal = 1,

        /// <summary>
        /// Image displayed normally in the middle (under the document list).
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "3")]
        Vertical = 2,

        /// <summary>
        /// Image displayed normally in the middle (on the right) and indexation model on the left.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "4")]
        HorizontalLeftSplit = 3,

        /// <summary>
        /// Image displayed normally in the middle (on the left) and indexation model on the right.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "5")]
        HorizontalRightSplit = 4,

        /// <summary>
        /// Image displayed normally in the middle (below) and indexation model above.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "6")]
        VerticalUpSplit = 5,

        /// <summary>
        /// Image displayed normally in the middle (above) and indexation model below.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "7")]
        VerticalDownSplit = 6,

        /// <summary>
        /// Image displayed normally in the middle, indexation model on the left and search field on the right.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "8")]
        HorizontalLeftAndRightSplit = 7,

        /// <summary>
        /// Image displayed normally in the middle (above), indexation model below and search field above.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "9")]
        VerticalUpAndDownSplit = 8
    }

    #endregion
}
