using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using TorroVan.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorroVan.Messages
{
  // **************************************************************************
  // Message MDashboardMessage
  // **************************************************************************

  /// <summary>
  /// Content which consist in a message.
  /// </summary>
  [Serializable]
  public class MDashboardMessage : IMessage
  {
    // **********************
    // Accepted values of MDashboardMessage.Type
    // **********************
    
    /// <summary>
    /// The constant MDashboardMessage.Type.PRIMARY.
    /// </summary>
    public static readonly string TYPE_PRIMARY = "P";
    
    /// <summary>
    /// The constant MDashboardMessage.Type.SECONDARY.
    /// </summary>
    public static readonly string TYPE_SECONDARY = "C";
    
    /// <summary>
    /// The constant MDashboardMessage.Type.INFO.
    /// </summary>
    public static readonly string TYPE_INFO = "I";
    
    /// <summary>
    /// The constant MDashboardMessage.Type.WARNING.
    /// </summary>
    public static readonly string TYPE_WARNING = "W";
    
    /// <summary>
    /// The constant MDashboardMessage.Type.DANGER.
    /// </summary>
    public static readonly string TYPE_DANGER = "E";
    
    /// <summary>
    /// The constant MDashboardMessage.Type.SUCCESS.
    /// </summary>
    public static readonly string TYPE_SUCCESS = "S";
    
    /// <summary>
    /// The constant MDashboardMessage.Type.DARK.
    /// </summary>
    public static readonly string TYPE_DARK = "D";
    
    /// <summary>
    /// The constant MDashboardMessage.Type.LIGHT.
    /// </summary>
    public static readonly string TYPE_LIGHT = "L";
    
    /// <summary>
    /// All accepted values for MDashboardMessage.Type.
    /// </summary>
    public static readonly string[] ALL_TYPE =
        {
            TYPE_PRIMARY,
            TYPE_SECONDARY,
            TYPE_INFO,
            TYPE_WARNING,
            TYPE_DANGER,
            TYPE_SUCCESS,
            TYPE_DARK,
            TYPE_LIGHT,
        };
    
    /// <summary>
    /// The unique identifier of the message.
    /// </summary>
    [JsonProperty(PropertyName = "uuid")]
    public string Uuid;

    /// <summary>
    /// Type of message.
    ///
    /// <para><strong>Accepted values</strong>: <see cref="ALL_TYPE"/></para>
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public string Type;

    /// <summary>
    /// Number of columns of the content on small devices, on medium devices, on large devices and on extra-large devices.
    /// </summary>
    [JsonProperty(PropertyName = "size")]
    public MResponsiveNumberOfColumns Size;
    
    /// <summary>
    /// Result of the evaluation of the content. The evaluation consists in interpreting the content according to the translated language and its rules.
    /// </summary>
    [JsonProperty(PropertyName = "htmlTexts")]
    public IList<MLocalizedString> HtmlTexts = new List<MLocalizedString>();
    
    /// <summary>
    /// List of codes identifying the user groups who can access the dashboard.
    /// </summary>
    [JsonProperty(PropertyName = "userGroups")]
    public IList<MCode> UserGroups = new List<MCode>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public MDashboardMessage()
    {
      // Type defaults to INFO, while Size and Uuid start as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MDashboardMessage to copy</param>
    public MDashboardMessage(MDashboardMessage toCopy)
    {
      // Uuid is copied unchanged, so the copy has the same identifier as the source.
      Uuid = toCopy.Uuid;
      Type = toCopy.Type;
      // The lists are new, but their elements are shared with the source. A null source list
      // throws.
      HtmlTexts = new List<MLocalizedString>(toCopy.HtmlTexts);
      UserGroups = new List<MCode>(toCopy.UserGroups);
      // Size is cloned by its runtime type, so the copy can resize independently.
      Size = toCopy.Size != null ? (MResponsiveNumberOfColumns) Activator.CreateInstance(toCopy.Size.GetType(), toCopy.Size) : null;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
      // This must stay a member of ALL_TYPE.
      this.Type = MDashboardMessage.TYPE_INFO;
    }
  }

  // **************************************************************************
  // Message MDashboardWidgetParameter
  // **************************************************************************

  /// <summary>
  /// Paramaters of a content widget. Each type of widget brings specific paramters. Please refer to each content description for further details.
  /// </summary>
  [Serializable]
  [JsonConverter(typeof(JsonSubtypes), "sdstype")]
  public abstract class MDashboardWidgetParameter : IMessage
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public MDashboardWidgetParameter()
    {
      // The class is abstract, so this runs only as part of a subclass constructor.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MDashboardWidgetParameter to copy</param>
    public MDashboardWidgetParameter(MDashboardWidgetParameter toCopy)
    {
    }

    /// <summary>
    /// The type of message. <strong>Internal use only.</strong>
    /// </summary>
    [JsonProperty(PropertyName = "sdstype")]
    public string SdsType { get { return GetType().Name; } }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      // Initialize is a no-op until a subclass overrides it.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Shared by the constructor and Initialize; it sets nothing.
    /// </summary>
    private void InitializeSpecificFields()
    {
    }
  }

  // **************************************************************************
  // Message MDashboardWidget
  // **************************************************************************

  /// <summary>
  /// Content which consist in a widget.
  /// </summary>
  [Serializable]
  public class MDashboardWidget : IMessage
  {
    /// <summary>
    /// The unique identifier of the widget.
    /// </summary>
    [JsonProperty(PropertyName = "uuid")]
    public string Uuid;

    /// <summary>
    /// Type of widget.
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public string Type;

    /// <summary>
    /// Number of columns of the content on small devices, on medium devices, on large devices and on extra-large devices.
    /// </summary>
    [JsonProperty(PropertyName = "size")]
    public MResponsiveNumberOfColumns Size;

    /// <summary>
    /// Parameters of the widget.
    /// </summary>
    [JsonProperty(PropertyName = "parameters")]
    public IList<MDashboardWidgetParameter> Parameters = new List<MDashboardWidgetParameter>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public MDashboardWidget()
    {
      // Parameters starts as an empty list, while Size, Uuid and Type start as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MDashboardWidget to copy</param>
    public MDashboardWidget(MDashboardWidget toCopy)
    {
      // Uuid is copied unchanged, so the copy has the same identifier as the source.
      Uuid = toCopy.Uuid;
      Type = toCopy.Type;
      // Size is cloned by its runtime type, and null stays null.
      Size = toCopy.Size != null ? (MResponsiveNumberOfColumns) Activator.CreateInstance(toCopy.Size.GetType(), toCopy.Size) : null;
      // Only the list is new; the parameter instances are shared with the source.
      Parameters = new List<MDashboardWidgetParameter>(toCopy.Parameters);
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }

  // **************************************************************************
  // Message MDashboardContents
  // **************************************************************************

  /// <summary>
  /// Contents of a dashboard factoring messages, shortcuts, widgets.
  /// </summary>
  [Serializable]
  public class MDashboardContents : IMessage
  {
    /// <summary>
    /// Messages.
    /// </summary>
    [JsonProperty(PropertyName = "messages")]
    public IList<MDashboardMessage> Messages = new List<MDashboardMessage>();

    /// <summary>
    /// Shortcuts.
    /// </summary>
    [JsonProperty(PropertyName = "shortcuts")]
    public IList<MDashboardShortcut> Shortcuts = new List<MDashboardShortcut>();

    /// <summary>
    /// Widgets.
    /// </summary>
    [JsonProperty(PropertyName = "widgets")]
    public IList<MDashboardWidget> Widgets = new List<MDashboardWidget>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public MDashboardContents()
    {
      // All three lists start empty, not null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MDashboardContents to copy</param>
    public MDashboardContents(MDashboardContents toCopy)
    {
      // Each list is new, but its messages, shortcuts and widgets are shared with the source; they
      // are not cloned. A null source list throws.
      this.Messages = new List<MDashboardMessage>(toCopy.Messages);
      Shortcuts = new List<MDashboardShortcut>(toCopy.Shortcuts);
      Widgets = new List<MDashboardWidget>(toCopy.Widgets);
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }

  // **************************************************************************
  // Message MDashboardUpdateData
  // **************************************************************************

  /// <summary>
  /// Business container fields.
  /// </summary>
  [Serializable]
  public class MDashboardUpdateData : IMessage
  {
    /// <summary>
    /// Dashboard custom content composed of widgets (messages, shortcuts, charts, quick views).
    /// </summary>
    [JsonProperty(PropertyName = "contents")]
    public MDashboardContents Contents;

    /// <summary>
    /// Localized labels of object.
    /// </summary>
    [JsonProperty(PropertyName = "labels")]
    public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
    
    /// <summary>
    /// Localized descriptions of object.
    /// </summary>
    [JsonProperty(PropertyName = "descriptions")]
    public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();
    
    /// <summary>
    /// Sharing rules that allow specified user groups to access shared folders.
    /// </summary>
    [JsonProperty(PropertyName = "sharingRules")]
    public IList<MSharingRule> SharingRules = new List<MSharingRule>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public MDashboardUpdateData()
    {
      // Contents starts as null, and the three lists start empty.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MDashboardUpdateData to copy</param>
    public MDashboardUpdateData(MDashboardUpdateData toCopy)
    {
      // The label, description and sharing rule lists are new, but their elements are shared with
      // the source.
      Labels = new List<MLocalizedLabel>(toCopy.Labels);
      Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
      // Contents is cloned by runtime type, which makes new top-level lists but shares the items
      // inside them.
      Contents = toCopy.Contents != null ? (MDashboardContents) Activator.CreateInstance(toCopy.Contents.GetType(), toCopy.Contents) : null;
      SharingRules = new List<MSharingRule>(toCopy.SharingRules);
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }

  // **************************************************************************
  // Message MDashboardCreateData
  // **************************************************************************

  /// <summary>
  /// Business fields that can be modified on creation or update.
  /// </summary>
  [Serializable]
  public class MDashboardCreateData : MDashboardUpdateData
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public MDashboardCreateData()
    {
      // This type adds no fields, so it carries only the update data.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MDashboardCreateData to copy</param>
    public MDashboardCreateData(MDashboardCreateData toCopy) : base(toCopy)
    {
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public override void Initialize()
    {
      // Initialize only delegates to the base reset.
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }

  // **************************************************************************
  // Message MDashboardInfo
  // **************************************************************************

  /// <summary>
  /// Information of a dashboard.
  /// </summary>
  [Serializable]
  public class MDashboardInfo : MDashboardCreateData
  {
    /// <summary>
    /// Unique identifier of dashboard (container).
    /// </summary>
    [JsonProperty(PropertyName = "id")]
    public MCode Id;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MDashboardInfo()
    {
      // Id starts as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MDashboardInfo to copy</param>
    public MDashboardInfo(MDashboardInfo toCopy) : base(toCopy)
    {
      // Id is cloned by runtime type after the base has copied contents, labels, descriptions and
      // sharing rules.
      Id = toCopy.Id != null ? (MCode) Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public override void Initialize()
    {
      // Initialize only delegates to the inherited reset, which leaves Id as it is.
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }

  // **************************************************************************
  // Message MDashboardSearchCriteria
  // **************************************************************************

  /// <summary>
  /// Criteria parameters to filter the list of dashboards to be returned by a search.
  /// </summary>
  [Serializable]
  public class MDashboardSearchCriteria : MSearchCriteria
  {
    // **********************
    // Accepted values of MDashboardSearchCriteria.Sorting.SortColumn
    // **********************
    
    /// <summary>
    /// The constant MDashboardSearchCriteria.Sorting.SortColumn.ID.
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_ID = "ID";
    
    /// <summary>
    /// The constant MDashboardSearchCriteria.Sorting.SortColumn.LABEL.
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
    
    /// <summary>
    /// The constant MDashboardSearchCriteria.Sorting.SortColumn.DESCRIPTION.
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
    
    /// <summary>
    /// All accepted values for MDashboardSearchCriteria.Sorting.SortColumn.
    /// </summary>
    public static readonly string[] ALL_SORTING_SORTCOLUMN =
        {
            SORTING_SORTCOLUMN_ID,
            SORTING_SORTCOLUMN_LABEL,
            SORTING_SORTCOLUMN_DESCRIPTION,
        };
    
    /// <summary>
    /// Required substring within label.
    /// </summary>
    [JsonProperty(PropertyName = "labelContaining")]
    public string LabelContaining;
    
    /// <summary>
    /// Required substring within description.
    /// </summary>
    [JsonProperty(PropertyName = "descriptionContaining")]
    public string DescriptionContaining;

    /// <summary>
    /// Specify if the dashboard is a main dashboard used for admin purposes (e.g. main, personal, administration).
    /// </summary>
    [JsonProperty(PropertyName = "forAdministration")]
    public bool ForAdministration;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MDashboardSearchCriteria()
    {
      // ForAdministration starts as false, so the search returns non-administration dashboards
      // unless this is set.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MDashboardSearchCriteria to copy</param>
    public MDashboardSearchCriteria(MDashboardSearchCriteria toCopy) : base(toCopy)
    {
      // The base copy constructor has already copied the shared search criteria.
      LabelContaining = toCopy.LabelContaining;
      DescriptionContaining = toCopy.DescriptionContaining;
      ForAdministration = toCopy.ForAdministration;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public override void Initialize()
    {
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
      // This field is a plain bool, so it cannot be left unset, and Initialize forces it back to
      // false.
      this.ForAdministration = false;
    }
  }
}
