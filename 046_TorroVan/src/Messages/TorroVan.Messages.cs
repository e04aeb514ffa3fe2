/*
 * Declares message classes whose public fields map to camelCase JSON names through Newtonsoft
 * JsonProperty attributes; each class also carries the Serializable attribute. Every class has
 * three members that work together: a parameterless constructor that applies its own defaults, a
 * copy constructor, and a virtual Initialize that reapplies those defaults to an existing object.
 * Search criteria subclasses inherit paging defaults of page 1 and size 20 from
 * MMobileCaptureSearchCriteria. MNotificationOptions, MNotificationCreateData and
 * MNotificationInfo form one chain in which each level copies and initializes its own fields after
 * its base. Copy constructors build new lists that share their elements, while single MCode fields
 * are cloned by runtime type.
 */
namespace TorroVan.Messages
{
	/// <summary>
	/// Per-language presentation entry for document settings. Id is a plain long, so a new instance
	/// serializes id as 0, not null.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureDocumentPresentationSettings : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// The fourteen language codes are plain strings. Nothing in this class checks Language
        /// against them, so any string deserializes and copies unchanged.
        /// </summary>
        public static readonly string LANGUAGE_ENGLISH = "EN";
        public static readonly string LANGUAGE_FRENCH = "FR";
        public static readonly string LANGUAGE_DUTCH = "NL";
        public static readonly string LANGUAGE_GERMAN = "DE";
        public static readonly string LANGUAGE_SPANISH = "ES";
        public static readonly string LANGUAGE_ITALIAN = "IT";
        public static readonly string LANGUAGE_PORTUGUESE = "PT";
        public static readonly string LANGUAGE_FINNISH = "FI";
        public static readonly string LANGUAGE_SWEDISH = "SV";
        public static readonly string LANGUAGE_DANISH = "DA";
        public static readonly string LANGUAGE_NORWEGIAN = "NO";
        public static readonly string LANGUAGE_RUSSIAN = "RU";
        public static readonly string LANGUAGE_JAPANESE = "JA";
        public static readonly string LANGUAGE_ARABIC = "AR";

        /// <summary>
        /// Static field initializers run in textual order, so this array must stay below the
        /// constants it lists. If it were placed above them it would capture nulls. Each constant
        /// appears once, in declaration order.
        /// </summary>
        public static readonly string[] ALL_LANGUAGE = new string[] {
            LANGUAGE_ENGLISH,
            LANGUAGE_FRENCH,
            LANGUAGE_DUTCH,
            LANGUAGE_GERMAN,
            LANGUAGE_SPANISH,
            LANGUAGE_ITALIAN,
            LANGUAGE_PORTUGUESE,
            LANGUAGE_FINNISH,
            LANGUAGE_SWEDISH,
            LANGUAGE_DANISH,
            LANGUAGE_NORWEGIAN,
            LANGUAGE_RUSSIAN,
            LANGUAGE_JAPANESE,
            LANGUAGE_ARABIC
        };

        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public long Id;

        [Newtonsoft.Json.JsonProperty(PropertyName = "language")]
        public string Language;

        [Newtonsoft.Json.JsonProperty(PropertyName = "settingsLabel")]
        public string SettingsLabel;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "settingsDescription")]
        public string SettingsDescription;
        
        /// <summary>
        /// Newtonsoft uses this parameterless constructor when it deserializes. It calls the
        /// private InitializeSpecificFields directly rather than the virtual Initialize, so no
        /// subclass override runs during construction.
        /// </summary>
        public MMobileCaptureDocumentPresentationSettings()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copies all four fields by assignment and does not run InitializeSpecificFields. A null
        /// toCopy throws NullReferenceException on the first read.
        /// </summary>
        public MMobileCaptureDocumentPresentationSettings( MMobileCaptureDocumentPresentationSettings toCopy )
        {
            Id = toCopy.Id;
            Language = toCopy.Language;
            SettingsLabel = toCopy.SettingsLabel;
            SettingsDescription = toCopy.SettingsDescription;
        }

        /// <summary>
        /// Reapplies this class's defaults to an existing instance. Because
        /// InitializeSpecificFields below is empty, every field is left as it is.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Document-level settings holding a list of per-language presentation entries. The bool? flags
	/// stay null until they are set, so JSON can carry null as a state distinct from false.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureDocumentSettings : TorroVan.LowLevel.IMessage
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public long Id;

        [Newtonsoft.Json.JsonProperty(PropertyName = "label")]
        public string Label;
        
        /// <summary>
        /// The field initializer runs before any constructor body, so a freshly constructed
        /// instance starts with an empty list rather than null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "presentationSettings")]
        public System.Collections.Generic.IList<MMobileCaptureDocumentPresentationSettings> PresentationSettings = new System.Collections.Generic.List<MMobileCaptureDocumentPresentationSettings>();
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "ocrByClient")]
        public bool? OcrByClient;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "binarization")]
        public bool? Binarization;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "isDeleted")]
        public bool? IsDeleted;
        
        public MMobileCaptureDocumentSettings()
        {
            InitializeSpecificFields();
        }

        public MMobileCaptureDocumentSettings( MMobileCaptureDocumentSettings toCopy )
        {
            Id = toCopy.Id;
            Label = toCopy.Label;
            // Builds a new List from the source's items. Adding or removing entries on the copy
            // leaves the original untouched, but both lists hold the same presentation objects, so
            // editing one element is seen through both. A null source list throws
            // ArgumentNullException.
            PresentationSettings = new System.Collections.Generic.List<MMobileCaptureDocumentPresentationSettings>( toCopy.PresentationSettings );
            OcrByClient = toCopy.OcrByClient;
            Binarization = toCopy.Binarization;
            IsDeleted = toCopy.IsDeleted;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Document settings search criteria. The MMobileCaptureSearchCriteria constructor runs first
	/// and sets PageNumber to 1 and PageSize to 20 before this class's empty initializer runs.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureDocumentSettingsSearchCriteria : MMobileCaptureSearchCriteria
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "isDeleted")]
        public bool? IsDeleted;
        
        public MMobileCaptureDocumentSettingsSearchCriteria()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// base(toCopy) copies Id, States and paging before the two local fields below are copied.
        /// </summary>
        public MMobileCaptureDocumentSettingsSearchCriteria( MMobileCaptureDocumentSettingsSearchCriteria toCopy ) : base ( toCopy )
        {
            LabelContaining = toCopy.LabelContaining;
            IsDeleted = toCopy.IsDeleted;
        }

        /// <summary>
        /// base.Initialize runs first, so paging is reset to 1 and 20. LabelContaining and
        /// IsDeleted keep their values because the local initializer is empty.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Request message whose Status and Language fields are free strings. The constant sets below
	/// list the expected values, but nothing in this class moves Status from one value to another.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureRequest : TorroVan.LowLevel.IMessage
    {
        public static readonly string STATUS_CREATED = "CREATED";
        public static readonly string STATUS_SENT = "SENT";
        public static readonly string STATUS_REMINDER_SENT = "REMINDER_SENT";
        public static readonly string STATUS_CANCELLED = "CANCELLED";
        public static readonly string STATUS_REPLIED = "REPLIED";
        public static readonly string STATUS_IMPORTED = "IMPORTED";
        public static readonly string STATUS_PROCESSED = "PROCESSED";
        public static readonly string STATUS_EXPIRED = "EXPIRED";
        public static readonly string STATUS_ERROR = "ERROR";

        /// <summary>
        /// Nine statuses, each listed once in declaration order. Like the language arrays, this
        /// array must stay below its constants because static initializers run top to bottom.
        /// </summary>
        public static readonly string[] ALL_STATUS = new string[] {
            STATUS_CREATED,
            STATUS_SENT,
            STATUS_REMINDER_SENT,
            STATUS_CANCELLED,
            STATUS_REPLIED,
            STATUS_IMPORTED,
            STATUS_PROCESSED,
            STATUS_EXPIRED,
            STATUS_ERROR
        };
        /// <summary>
        /// Same fourteen codes in the same order as the presentation settings classes. Each class
        /// owns its own copies, so a change here does not reach the others.
        /// </summary>
        public static readonly string LANGUAGE_ENGLISH = "EN";
        public static readonly string LANGUAGE_FRENCH = "FR";
        public static readonly string LANGUAGE_DUTCH = "NL";
        public static readonly string LANGUAGE_GERMAN = "DE";
        public static readonly string LANGUAGE_SPANISH = "ES";
        public static readonly string LANGUAGE_ITALIAN = "IT";
        public static readonly string LANGUAGE_PORTUGUESE = "PT";
        public static readonly string LANGUAGE_FINNISH = "FI";
        public static readonly string LANGUAGE_SWEDISH = "SV";
        public static readonly string LANGUAGE_DANISH = "DA";
        public static readonly string LANGUAGE_NORWEGIAN = "NO";
        public static readonly string LANGUAGE_RUSSIAN = "RU";
        public static readonly string LANGUAGE_JAPANESE = "JA";
        public static readonly string LANGUAGE_ARABIC = "AR";

        public static readonly string[] ALL_LANGUAGE = new string[] {
            LANGUAGE_ENGLISH,
            LANGUAGE_FRENCH,
            LANGUAGE_DUTCH,
            LANGUAGE_GERMAN,
            LANGUAGE_SPANISH,
            LANGUAGE_ITALIAN,
            LANGUAGE_PORTUGUESE,
            LANGUAGE_FINNISH,
            LANGUAGE_SWEDISH,
            LANGUAGE_DANISH,
            LANGUAGE_NORWEGIAN,
            LANGUAGE_RUSSIAN,
            LANGUAGE_JAPANESE,
            LANGUAGE_ARABIC
        };

        /// <summary>
        /// Id is nullable but UnitSettingsId is not, so a new request serializes unitSettingsId as
        /// 0 unless it is assigned.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public long? Id;

        [Newtonsoft.Json.JsonProperty(PropertyName = "code")]
        public string Code;

        [Newtonsoft.Json.JsonProperty(PropertyName = "unitSettingsId")]
        public long UnitSettingsId;

        [Newtonsoft.Json.JsonProperty(PropertyName = "firstName")]
        public string FirstName;

        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name;

        [Newtonsoft.Json.JsonProperty(PropertyName = "gender")]
        public string Gender;

        [Newtonsoft.Json.JsonProperty(PropertyName = "email")]
        public string Email;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "phone")]
        public string Phone;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "status")]
        public string Status;

        [Newtonsoft.Json.JsonProperty(PropertyName = "language")]
        public string Language;

        [Newtonsoft.Json.JsonProperty(PropertyName = "externalData")]
        public string ExternalData;
        
        public MMobileCaptureRequest()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copies all eleven fields by assignment. Each field is a string or a value type, so the
        /// copy shares no mutable state with the source.
        /// </summary>
        public MMobileCaptureRequest( MMobileCaptureRequest toCopy )
        {
            Id = toCopy.Id;
            Code = toCopy.Code;
            UnitSettingsId = toCopy.UnitSettingsId;
            FirstName = toCopy.FirstName;
            Name = toCopy.Name;
            Gender = toCopy.Gender;
            Email = toCopy.Email;
            Phone = toCopy.Phone;
            Status = toCopy.Status;
            Language = toCopy.Language;
            ExternalData = toCopy.ExternalData;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Adds text and date filters to the shared paging criteria. Each date bound is a separate
	/// DateTime?, and the class copies and serializes each Min and Max without relating one to the
	/// other.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureRequestSearchCriteria : MMobileCaptureSearchCriteria
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "settingsId")]
        public long? SettingsId;

        [Newtonsoft.Json.JsonProperty(PropertyName = "settingsLabelContains")]
        public string SettingsLabelContains;

        [Newtonsoft.Json.JsonProperty(PropertyName = "codeContains")]
        public string CodeContains;

        [Newtonsoft.Json.JsonProperty(PropertyName = "emailContains")]
        public string EmailContains;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "phoneContains")]
        public string PhoneContains;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "firstNameContains")]
        public string FirstNameContains;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "nameContains")]
        public string NameContains;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "creationDateMin")]
        public System.DateTime? CreationDateMin;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "creationDateMax")]
        public System.DateTime? CreationDateMax;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "expirationDateMin")]
        public System.DateTime? ExpirationDateMin;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "expirationDateMax")]
        public System.DateTime? ExpirationDateMax;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "sendingDateMin")]
        public System.DateTime? SendingDateMin;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "sendingDateMax")]
        public System.DateTime? SendingDateMax;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "cancellationDateMin")]
        public System.DateTime? CancellationDateMin;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "cancellationDateMax")]
        public System.DateTime? CancellationDateMax;
        
        public MMobileCaptureRequestSearchCriteria()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// base(toCopy) first copies Id, the paging fields, and States into a new list. The fifteen
        /// fields below are strings and nullable values, so the copy shares no mutable state with
        /// the source.
        /// </summary>
        public MMobileCaptureRequestSearchCriteria( MMobileCaptureRequestSearchCriteria toCopy ) : base ( toCopy ) 
        {
            SettingsId = toCopy.SettingsId;
            SettingsLabelContains = toCopy.SettingsLabelContains;
            CodeContains = toCopy.CodeContains;
            EmailContains = toCopy.EmailContains;
            PhoneContains = toCopy.PhoneContains;
            FirstNameContains = toCopy.FirstNameContains;
            NameContains = toCopy.NameContains;
            CreationDateMin = toCopy.CreationDateMin;
            CreationDateMax = toCopy.CreationDateMax;
            ExpirationDateMin = toCopy.ExpirationDateMin;
            ExpirationDateMax = toCopy.ExpirationDateMax;
            SendingDateMin = toCopy.SendingDateMin;
            SendingDateMax = toCopy.SendingDateMax;
            CancellationDateMin = toCopy.CancellationDateMin;
            CancellationDateMax = toCopy.CancellationDateMax;
        }

        /// <summary>
        /// Resets in base-first order: PageNumber returns to 1 and PageSize to 20, while every
        /// filter set on this instance is kept.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Root of a nested upload tree: Units hold Documents, and each Document holds Pages.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureResponse : TorroVan.LowLevel.IMessage
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public long? Id;

        [Newtonsoft.Json.JsonProperty(PropertyName = "requestId")]
        public long RequestId;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "units")]
        public System.Collections.Generic.IList<MMobileCaptureUploadedUnit> Units = new System.Collections.Generic.List<MMobileCaptureUploadedUnit>();
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "creationDate")]
        public System.DateTime? CreationDate;
        
        public MMobileCaptureResponse()
        {
            InitializeSpecificFields();
        }

        public MMobileCaptureResponse( MMobileCaptureResponse toCopy )
        {
            Id = toCopy.Id;
            RequestId = toCopy.RequestId;
            // Only this top list is new. The unit objects are shared, and through them the same
            // Documents and Pages lists. For example, removing a page from
            // Units[0].Documents[0].Pages on the source also removes it from the copy's view.
            Units = new System.Collections.Generic.List<MMobileCaptureUploadedUnit>( toCopy.Units );
            CreationDate = toCopy.CreationDate;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Base criteria for the mobile capture search classes, carrying Id, States and paging. Its
	/// constructor runs before any subclass constructor, so every subclass starts with page 1 and
	/// size 20.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureSearchCriteria : TorroVan.LowLevel.IMessage
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public long? Id;

        /// <summary>
        /// The paging fields are nullable, yet a new instance already holds 1 and 20. JSON that
        /// lacks pageNumber or pageSize leaves these values in place, because deserialization
        /// starts from the parameterless constructor.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber;

        [Newtonsoft.Json.JsonProperty(PropertyName = "pageSize")]
        public int? PageSize;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "states")]
        public System.Collections.Generic.IList<string> States = new System.Collections.Generic.List<string>();
        
        public MMobileCaptureSearchCriteria()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Does not run InitializeSpecificFields. A source with PageSize 50 or null therefore
        /// yields a copy with 50 or null, not 20.
        /// </summary>
        public MMobileCaptureSearchCriteria( MMobileCaptureSearchCriteria toCopy )
        {
            Id = toCopy.Id;
            // Strings are immutable, so this new list makes States fully independent of the
            // source.
            States = new System.Collections.Generic.List<string>( toCopy.States );
            PageNumber = toCopy.PageNumber;
            PageSize = toCopy.PageSize;
        }

        /// <summary>
        /// Resets paging to 1 and 20 on an existing object but keeps Id and States. Subclasses
        /// reach this through base.Initialize.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // The first page is numbered 1 here, not 0, and the page size is 20. Subclass
            // construction and every Initialize override inherit these values.
            PageNumber = 1;
            PageSize = 20;
        }
    }
	/// <summary>
	/// Per-language entry for unit settings that holds only Id and Language. It keeps its own copy
	/// of the same fourteen codes.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureUnitPresentationSettings : TorroVan.LowLevel.IMessage
    {
        public static readonly string LANGUAGE_ENGLISH = "EN";
        public static readonly string LANGUAGE_FRENCH = "FR";
        public static readonly string LANGUAGE_DUTCH = "NL";
        public static readonly string LANGUAGE_GERMAN = "DE";
        public static readonly string LANGUAGE_SPANISH = "ES";
        public static readonly string LANGUAGE_ITALIAN = "IT";
        public static readonly string LANGUAGE_PORTUGUESE = "PT";
        public static readonly string LANGUAGE_FINNISH = "FI";
        public static readonly string LANGUAGE_SWEDISH = "SV";
        public static readonly string LANGUAGE_DANISH = "DA";
        public static readonly string LANGUAGE_NORWEGIAN = "NO";
        public static readonly string LANGUAGE_RUSSIAN = "RU";
        public static readonly string LANGUAGE_JAPANESE = "JA";
        public static readonly string LANGUAGE_ARABIC = "AR";

        public static readonly string[] ALL_LANGUAGE = new string[] {
            LANGUAGE_ENGLISH,
            LANGUAGE_FRENCH,
            LANGUAGE_DUTCH,
            LANGUAGE_GERMAN,
            LANGUAGE_SPANISH,
            LANGUAGE_ITALIAN,
            LANGUAGE_PORTUGUESE,
            LANGUAGE_FINNISH,
            LANGUAGE_SWEDISH,
            LANGUAGE_DANISH,
            LANGUAGE_NORWEGIAN,
            LANGUAGE_RUSSIAN,
            LANGUAGE_JAPANESE,
            LANGUAGE_ARABIC
        };

        /// <summary>
        /// A plain long, as in the document presentation class, so a new instance serializes id as
        /// 0 rather than null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public long Id;

        [Newtonsoft.Json.JsonProperty(PropertyName = "language")]
        public string Language;
        
        public MMobileCaptureUnitPresentationSettings()
        {
            InitializeSpecificFields();
        }

        public MMobileCaptureUnitPresentationSettings( MMobileCaptureUnitPresentationSettings toCopy )
        {
            Id = toCopy.Id;
            Language = toCopy.Language;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Unit-level settings: optional day counts, a per-language presentation list and a deletion
	/// flag. The nullable fields allow null as a state distinct from 0 or false.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureUnitSettings : TorroVan.LowLevel.IMessage
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public long? Id;

        [Newtonsoft.Json.JsonProperty(PropertyName = "label")]
        public string Label;
        
        /// <summary>
        /// The day counts are int? with no range check here. Null, zero or negative values pass
        /// through copying and serialization unchanged.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "validityInDays")]
        public int? ValidityInDays;

        [Newtonsoft.Json.JsonProperty(PropertyName = "reminderDelayInDays")]
        public int? ReminderDelayInDays;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "presentationSettings")]
        public System.Collections.Generic.IList<MMobileCaptureUnitPresentationSettings> PresentationSettings = new System.Collections.Generic.List<MMobileCaptureUnitPresentationSettings>();
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "isDeleted")]
        public bool? IsDeleted;
        
        public MMobileCaptureUnitSettings()
        {
            InitializeSpecificFields();
        }

        public MMobileCaptureUnitSettings( MMobileCaptureUnitSettings toCopy )
        {
            Id = toCopy.Id;
            Label = toCopy.Label;
            ValidityInDays = toCopy.ValidityInDays;
            ReminderDelayInDays = toCopy.ReminderDelayInDays;
            // Creates a new list that holds the same MMobileCaptureUnitPresentationSettings
            // instances. Editing an entry's Language through the copy changes the source's entry
            // too.
            PresentationSettings = new System.Collections.Generic.List<MMobileCaptureUnitPresentationSettings>( toCopy.PresentationSettings );
            IsDeleted = toCopy.IsDeleted;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Same shape as the document settings criteria, built on the base paging defaults.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureUnitSettingsSearchCriteria : MMobileCaptureSearchCriteria
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "isDeleted")]
        public bool? IsDeleted;
        
        public MMobileCaptureUnitSettingsSearchCriteria()
        {
            InitializeSpecificFields();
        }

        public MMobileCaptureUnitSettingsSearchCriteria( MMobileCaptureUnitSettingsSearchCriteria toCopy ) : base ( toCopy )
        {
            LabelContaining = toCopy.LabelContaining;
            IsDeleted = toCopy.IsDeleted;
        }

        /// <summary>
        /// base.Initialize resets paging. LabelContaining and IsDeleted are not touched.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// One uploaded document: an optional settings id, a MIME type string and an ordered list of
	/// pages.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureUploadedDocument : TorroVan.LowLevel.IMessage
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public long? Id;

        /// <summary>
        /// Holds only the id value, not a settings object, so this class performs no lookup or
        /// check on it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "documentSettingsId")]
        public long? DocumentSettingsId;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "mimeType")]
        public string MimeType;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "pages")]
        public System.Collections.Generic.IList<MMobileCaptureUploadedPage> Pages = new System.Collections.Generic.List<MMobileCaptureUploadedPage>();
        
        public MMobileCaptureUploadedDocument()
        {
            InitializeSpecificFields();
        }

        public MMobileCaptureUploadedDocument( MMobileCaptureUploadedDocument toCopy )
        {
            Id = toCopy.Id;
            DocumentSettingsId = toCopy.DocumentSettingsId;
            MimeType = toCopy.MimeType;
            // Only the list object is new; the page objects are shared with the source.
            Pages = new System.Collections.Generic.List<MMobileCaptureUploadedPage>( toCopy.Pages );
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Leaf of the upload tree. UploadedFileId is a string while the other ids are long?, and
	/// PageNumber is not checked against the page's position in its list.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureUploadedPage : TorroVan.LowLevel.IMessage
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public long? Id;

        [Newtonsoft.Json.JsonProperty(PropertyName = "uploadedFileId")]
        public string UploadedFileId;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber;

        public MMobileCaptureUploadedPage()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// All three fields are immutable values, so this copy is independent of the source.
        /// </summary>
        public MMobileCaptureUploadedPage( MMobileCaptureUploadedPage toCopy )
        {
            Id = toCopy.Id;
            UploadedFileId = toCopy.UploadedFileId;
            PageNumber = toCopy.PageNumber;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Groups uploaded documents under an optional unit settings id. It sits between a response and
	/// its documents in the tree.
	/// </summary>
	[System.Serializable()]
    public class MMobileCaptureUploadedUnit : TorroVan.LowLevel.IMessage
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public long? Id;

        [Newtonsoft.Json.JsonProperty(PropertyName = "unitSettingsId")]
        public long? UnitSettingsId;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "documents")]
        public System.Collections.Generic.IList<MMobileCaptureUploadedDocument> Documents = new System.Collections.Generic.List<MMobileCaptureUploadedDocument>();

        public MMobileCaptureUploadedUnit()
        {
            InitializeSpecificFields();
        }

        public MMobileCaptureUploadedUnit( MMobileCaptureUploadedUnit toCopy )
        {
            Id = toCopy.Id;
            UnitSettingsId = toCopy.UnitSettingsId;
            // Shallow list copy: the documents, and the pages inside them, are the same objects as
            // in the source.
            Documents = new System.Collections.Generic.List<MMobileCaptureUploadedDocument>( toCopy.Documents );
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Adds three MCode fields to the five notify flags inherited from MNotificationOptions.
	/// MNotificationInfo extends this class with a Code field.
	/// </summary>
	[System.Serializable()]
    public class MNotificationCreateData : MNotificationOptions
    {      
        [Newtonsoft.Json.JsonProperty(PropertyName = "object")]
        public MCode Object;

        [Newtonsoft.Json.JsonProperty(PropertyName = "user")]
        public MCode User;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "group")]
        public MCode Group;
        
        /// <summary>
        /// The base constructor runs first and sets all five flags to false. This level adds no
        /// defaults, so Object, User and Group start null.
        /// </summary>
        public MNotificationCreateData()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// After base(toCopy) copies the flags, each non-null MCode is rebuilt with
        /// Activator.CreateInstance(type, source), so the clone keeps the source's runtime type.
        /// That type must have a public constructor accepting the source, or MissingMethodException
        /// is thrown. A null field stays null in the copy.
        /// </summary>
        public MNotificationCreateData( MNotificationCreateData toCopy ) : base ( toCopy )
        { 
            if( toCopy.Object != null )
            {
                Object = (MCode)System.Activator.CreateInstance(toCopy.Object.GetType(),toCopy.Object);
            }
            if( toCopy.User != null )
            {
                User = (MCode)System.Activator.CreateInstance(toCopy.User.GetType(),toCopy.User);
            }
            if( toCopy.Group != null )
            {
                Group = (MCode)System.Activator.CreateInstance(toCopy.Group.GetType(),toCopy.Group);
            }
        }

        /// <summary>
        /// base.Initialize clears the five flags; the MCode fields keep their values.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Adds its own Code field. Construction and copying both walk MNotificationOptions, then
	/// MNotificationCreateData, then this class.
	/// </summary>
	[System.Serializable()]
    public class MNotificationInfo : MNotificationCreateData
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "code")]
        public MCode Code;
        
        public MNotificationInfo()
        {
            InitializeSpecificFields();
        }

        public MNotificationInfo( MNotificationInfo toCopy ) : base ( toCopy )
        { 
            if( toCopy.Code != null )
            {
                // Cloned by runtime type, the same way the base copy constructor clones Object,
                // User and Group.
                Code = (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(),toCopy.Code);
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
	/// <summary>
	/// Result wrapper for MNotificationInfo items. Inherited result fields are handled by the
	/// MSearchResultsBase copy constructor and Initialize through the base calls.
	/// </summary>
	[System.Serializable()]
    public class MNotificationInfoSearchResults : MSearchResultsBase
    {        
        [Newtonsoft.Json.JsonProperty(PropertyName = "results")]
        public System.Collections.Generic.IList<MNotificationInfo> Results = new System.Collections.Generic.List<MNotificationInfo>();
        
        public MNotificationInfoSearchResults()
        {
            InitializeSpecificFields();
        }

        public MNotificationInfoSearchResults( MNotificationInfoSearchResults toCopy ) : base ( toCopy )
        { 
            // New list, shared MNotificationInfo items: the items are not cloned here, unlike the
            // MCode fields inside an item that is copied directly.
            Results = new System.Collections.Generic.List<MNotificationInfo>( toCopy.Results );
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }

    /// <summary>
    /// Root of the notification chain: five plain bools, each with its own JSON name.
    /// </summary>
    [System.Serializable()]
    public class MNotificationOptions : TorroVan.LowLevel.IMessage
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "notifyOpenings")]
        public bool NotifyOpenings;

        [Newtonsoft.Json.JsonProperty(PropertyName = "notifyUpdates")]
        public bool NotifyUpdates;

        [Newtonsoft.Json.JsonProperty(PropertyName = "notifyMoves")]
        public bool NotifyMoves;

        [Newtonsoft.Json.JsonProperty(PropertyName = "notifyCreations")]
        public bool NotifyCreations;

        [Newtonsoft.Json.JsonProperty(PropertyName = "notifyDeletions")]
        public bool NotifyDeletions;

        public MNotificationOptions()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copies the five flags by value. Subclass copy constructors reach this through
        /// base(toCopy).
        /// </summary>
        public MNotificationOptions( MNotificationOptions toCopy )
        {
            NotifyOpenings = toCopy.NotifyOpenings;
            NotifyUpdates = toCopy.NotifyUpdates;
            NotifyMoves = toCopy.NotifyMoves;
            NotifyCreations = toCopy.NotifyCreations;
            NotifyDeletions = toCopy.NotifyDeletions;
        }

        /// <summary>
        /// Even though bool already defaults to false, this reset has an effect: it clears flags
        /// that were set on an existing object.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            NotifyOpenings = false;
            NotifyUpdates = false;
            NotifyMoves = false;
            NotifyCreations = false;
            NotifyDeletions = false;
        }
    }
	/// <summary>
	/// Notification query criteria built on MSearchCriteria. It holds single Object, User and Group
	/// targets, an Objects list, and two nullable flags that select user-only or group-only
	/// results.
	/// </summary>
	[System.Serializable()]
    public class MNotificationSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// The two sort column values, collected into ALL_SORTING_SORTCOLUMN in declaration order.
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_USER = "USER";
        public static readonly string SORTING_SORTCOLUMN_GROUP = "GROUP";

        public static readonly string[] ALL_SORTING_SORTCOLUMN = new string[] {
            SORTING_SORTCOLUMN_USER,
            SORTING_SORTCOLUMN_GROUP
        };

        [Newtonsoft.Json.JsonProperty(PropertyName = "object")]
        public MCode Object;

        [Newtonsoft.Json.JsonProperty(PropertyName = "user")]
        public MCode User;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "group")]
        public MCode Group;
        
        /// <summary>
        /// Declared bool?, but set to false by both the constructor and Initialize, so a new
        /// instance serializes false rather than null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "userOnly")]
        public bool? UserOnly;

        [Newtonsoft.Json.JsonProperty(PropertyName = "groupOnly")]
        public bool? GroupOnly;

        [Newtonsoft.Json.JsonProperty(PropertyName = "objects")]
        public System.Collections.Generic.IList<MCode> Objects = new System.Collections.Generic.List<MCode>();
        
        public MNotificationSearchCriteria()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Object, User and Group are cloned by runtime type, as in MNotificationCreateData.
        /// Objects, however, becomes a new list holding the same MCode instances as the source, and
        /// UserOnly and GroupOnly copy by value.
        /// </summary>
        public MNotificationSearchCriteria( MNotificationSearchCriteria toCopy ) : base ( toCopy )
        { 
            if( toCopy.Object != null )
            {
                Object = (MCode)System.Activator.CreateInstance(toCopy.Object.GetType(),toCopy.Object);
            }
            Objects = new System.Collections.Generic.List<MCode>( toCopy.Objects );
            if( toCopy.User != null )
            {
                User = (MCode)System.Activator.CreateInstance(toCopy.User.GetType(),toCopy.User);
            }
            if( toCopy.Group != null )
            {
                Group = (MCode)System.Activator.CreateInstance(toCopy.Group.GetType(),toCopy.Group);
            }
            UserOnly = toCopy.UserOnly;
            GroupOnly = toCopy.GroupOnly;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// On both the constructor path and the Initialize path, the base defaults run before these
        /// two assignments.
        /// </summary>
        private void InitializeSpecificFields()
        {
            UserOnly = false;
            GroupOnly = false;
        }
    }
	/// <summary>
	/// Plugin configuration that adds three string settings to MPluginConfiguration. The inherited
	/// part is handled by base(toCopy) and base.Initialize.
	/// </summary>
	[System.Serializable()]
    public class MOffice365IntegrationPluginConfiguration : MPluginConfiguration
    {        
        [Newtonsoft.Json.JsonProperty(PropertyName = "tenantId")]
        public string TenantId;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "clientId")]
        public string ClientId;
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "clientSecret")]
        public string ClientSecret;
        
        public MOffice365IntegrationPluginConfiguration()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The strings are copied by reference but are immutable, so the copy's three values cannot
        /// change through the source.
        /// </summary>
        public MOffice365IntegrationPluginConfiguration( MOffice365IntegrationPluginConfiguration toCopy ) : base ( toCopy )
        { 
            TenantId = toCopy.TenantId;
            ClientId = toCopy.ClientId;
            ClientSecret = toCopy.ClientSecret;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
