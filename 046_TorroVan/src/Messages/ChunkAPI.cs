using System;
using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorroVan.Messages
{
  // **************************************************************************
  // Message MChunkFilter
  // **************************************************************************

  /// <summary>
  /// Filter defined on a <see cref="MChunk"/> to specify which type of data are accepted.
  /// </summary>
  [Serializable]
  public class MChunkFilter : IMessage
  {
    /// <summary>
    /// Specify whether the <see cref="MChunk"/> may accept primary files.
    /// </summary>
    [JsonProperty(PropertyName = "allowsPrimaryFiles")]
    public bool AllowsPrimaryFiles;
    
    /// <summary>
    /// Specify whether the <see cref="MChunk"/> may accept renditions.
    /// </summary>
    [JsonProperty(PropertyName = "allowsRenditions")]
    public bool AllowsRenditions;
    
    /// <summary>
    /// Specify whether the <see cref="MChunk"/> may accept thumbnails.
    /// </summary>
    [JsonProperty(PropertyName = "allowsThumbnails")]
    public bool AllowsThumbnails;
    
    /// <summary>
    /// Specify whether the <see cref="MChunk"/> may accept notes.
    /// </summary>
    [JsonProperty(PropertyName = "allowsNotes")]
    public bool AllowsNotes;
    
    /// <summary>
    /// Specify whether the <see cref="MChunk"/> may accept signatures.
    /// </summary>
    [JsonProperty(PropertyName = "allowsSignatures")]
    public bool AllowsSignatures;
    
    /// <summary>
    /// Specify whether the <see cref="MChunk"/> may accept configurations.
    /// </summary>
    [JsonProperty(PropertyName = "allowsConfigurations")]
    public bool AllowsConfigurations;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MChunkFilter()
    {
      // Every content kind is accepted by default, so a new filter blocks nothing until a flag is
      // cleared.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MChunkFilter to copy</param>
    public MChunkFilter(MChunkFilter toCopy)
    {
      // All six flags are value types, so this copy shares no state with the source.
      AllowsPrimaryFiles = toCopy.AllowsPrimaryFiles;
      AllowsRenditions = toCopy.AllowsRenditions;
      AllowsThumbnails = toCopy.AllowsThumbnails;
      AllowsNotes = toCopy.AllowsNotes;
      AllowsSignatures = toCopy.AllowsSignatures;
      AllowsConfigurations = toCopy.AllowsConfigurations;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      // Initialize restores all six flags to true and discards any earlier restriction.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Shared by the constructor and Initialize so that both produce the same defaults.
    /// </summary>
    private void InitializeSpecificFields()
    {
      this.AllowsPrimaryFiles = true;
      this.AllowsRenditions = true;
      this.AllowsThumbnails = true;
      this.AllowsNotes = true;
      this.AllowsSignatures = true;
      this.AllowsConfigurations = true;
    }
  }

  // **************************************************************************
  // Message MChunkVerification
  // **************************************************************************

  /// <summary>
  /// Verification object defined on a <see cref="MChunk"/> to specify the way smart disks must verify data integrity.
  /// </summary>
  [Serializable]
  public class MChunkVerification : IMessage
  {
    /// <summary>
    /// Check integrity of each block as many times as possible during idle.
    /// </summary>
    [JsonProperty(PropertyName = "checkDelay")]
    public int? CheckDelay;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MChunkVerification()
    {
      // There is nothing to reset here, so CheckDelay keeps whatever value it had before.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MChunkVerification to copy</param>
    public MChunkVerification(MChunkVerification toCopy)
    {
      // A nullable int is copied by value, and null stays null in the copy.
      CheckDelay = toCopy.CheckDelay;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      // Initialize leaves CheckDelay untouched, so it does not bring back a null value.
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
  
  // **************************************************************************
  // Message MChunkTransfer
  // **************************************************************************

  /// <summary>
  /// Transfer object defined on a <see cref="MChunk"/> to specify the behavior of transfer operation.
  /// </summary>
  [Serializable]
  public class MChunkTransfer : IMessage
  {
    /// <summary>
    /// When positive, automatically launch a <see cref="OperationCode.TransferChunk"/> operation
    /// after this delay (in seconds) since last modification of the <see cref="MChunk"/>.
    /// </summary>
    [JsonProperty(PropertyName = "delay")]
    public int Delay;

    /// <summary>
    /// When specified, the chunk and its content will be transferred to the target chunk.
    /// </summary>
    [JsonProperty(PropertyName = "target")]
    public MCode Target;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MChunkTransfer()
    {
      // Delay starts at 0 and Target at null, so a new transfer has no target set.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MChunkTransfer to copy</param>
    public MChunkTransfer(MChunkTransfer toCopy)
    {
      Delay = toCopy.Delay;
      // The copy is built through the runtime type's copy constructor, so an MCode subclass such
      // as MCodeAndType keeps its type and extra fields. This requires every such subclass to
      // declare a constructor that takes an instance of itself.
      Target = toCopy.Target != null ? (MCode) Activator.CreateInstance(toCopy.Target.GetType(), toCopy.Target) : null;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      // Delay and Target are not reset here, so earlier values survive Initialize.
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
  
  // **************************************************************************
  // Message MChunkData
  // **************************************************************************

  /// <summary>
  /// Contains business data of a <see cref="MChunk"/>, either provided at creation or sent on read.
  /// </summary>
  [Serializable]
  public class MChunkData : IMessage
  {
    // **********************
    // Accepted values of MChunkData.HashAlgo1
    // **********************
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.CRC32.
    /// </summary>
    public static readonly string HASHALGO1_CRC32 = "CRC32";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.MD5.
    /// </summary>
    public static readonly string HASHALGO1_MD5 = "MD5";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.SHA_2_224.
    /// </summary>
    public static readonly string HASHALGO1_SHA_2_224 = "SHA_2_224";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.SHA_2_256.
    /// </summary>
    public static readonly string HASHALGO1_SHA_2_256 = "SHA_2_256";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.SHA_2_384.
    /// </summary>
    public static readonly string HASHALGO1_SHA_2_384 = "SHA_2_384";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.SHA_2_512.
    /// </summary>
    public static readonly string HASHALGO1_SHA_2_512 = "SHA_2_512";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.SHA_3_224.
    /// </summary>
    public static readonly string HASHALGO1_SHA_3_224 = "SHA_3_224";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.SHA_3_256.
    /// </summary>
    public static readonly string HASHALGO1_SHA_3_256 = "SHA_3_256";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.SHA_3_384.
    /// </summary>
    public static readonly string HASHALGO1_SHA_3_384 = "SHA_3_384";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.SHA_3_512.
    /// </summary>
    public static readonly string HASHALGO1_SHA_3_512 = "SHA_3_512";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.RIPEMD_320.
    /// </summary>
    public static readonly string HASHALGO1_RIPEMD_320 = "RIPEMD_320";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo1.WHIRLPOOL.
    /// </summary>
    public static readonly string HASHALGO1_WHIRLPOOL = "WHIRLPOOL";
    
    /// <summary>
    /// All accepted values for MChunkData.HashAlgo1.
    /// </summary>
    public static readonly string[] ALL_HASHALGO1 =
        {
            HASHALGO1_CRC32,
            HASHALGO1_MD5,
            HASHALGO1_SHA_2_224,
            HASHALGO1_SHA_2_256,
            HASHALGO1_SHA_2_384,
            HASHALGO1_SHA_2_512,
            HASHALGO1_SHA_3_224,
            HASHALGO1_SHA_3_256,
            HASHALGO1_SHA_3_384,
            HASHALGO1_SHA_3_512,
            HASHALGO1_RIPEMD_320,
            HASHALGO1_WHIRLPOOL,
        };
    
    // **********************
    // Accepted values of MChunkData.HashAlgo2
    // **********************
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.CRC32.
    /// </summary>
    public static readonly string HASHALGO2_CRC32 = "CRC32";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.MD5.
    /// </summary>
    public static readonly string HASHALGO2_MD5 = "MD5";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.SHA_2_224.
    /// </summary>
    public static readonly string HASHALGO2_SHA_2_224 = "SHA_2_224";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.SHA_2_256.
    /// </summary>
    public static readonly string HASHALGO2_SHA_2_256 = "SHA_2_256";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.SHA_2_384.
    /// </summary>
    public static readonly string HASHALGO2_SHA_2_384 = "SHA_2_384";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.SHA_2_512.
    /// </summary>
    public static readonly string HASHALGO2_SHA_2_512 = "SHA_2_512";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.SHA_3_224.
    /// </summary>
    public static readonly string HASHALGO2_SHA_3_224 = "SHA_3_224";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.SHA_3_256.
    /// </summary>
    public static readonly string HASHALGO2_SHA_3_256 = "SHA_3_256";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.SHA_3_384.
    /// </summary>
    public static readonly string HASHALGO2_SHA_3_384 = "SHA_3_384";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.SHA_3_512.
    /// </summary>
    public static readonly string HASHALGO2_SHA_3_512 = "SHA_3_512";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.RIPEMD_320.
    /// </summary>
    public static readonly string HASHALGO2_RIPEMD_320 = "RIPEMD_320";
    
    /// <summary>
    /// The constant MChunkData.HashAlgo2.WHIRLPOOL.
    /// </summary>
    public static readonly string HASHALGO2_WHIRLPOOL = "WHIRLPOOL";
    
    /// <summary>
    /// All accepted values for MChunkData.HashAlgo2.
    /// </summary>
    public static readonly string[] ALL_HASHALGO2 =
        {
            HASHALGO2_CRC32,
            HASHALGO2_MD5,
            HASHALGO2_SHA_2_224,
            HASHALGO2_SHA_2_256,
            HASHALGO2_SHA_2_384,
            HASHALGO2_SHA_2_512,
            HASHALGO2_SHA_3_224,
            HASHALGO2_SHA_3_256,
            HASHALGO2_SHA_3_384,
            HASHALGO2_SHA_3_512,
            HASHALGO2_RIPEMD_320,
            HASHALGO2_WHIRLPOOL,
        };
    
    /// <summary>
    /// Filter of incoming Data.
    /// </summary>
    [JsonProperty(PropertyName = "filter")]
    public MChunkFilter Filter;
    
    /// <summary>
    /// Verification policy of the <see cref="MChunk"/>.
    /// </summary>
    [JsonProperty(PropertyName = "verification")]
    public MChunkVerification Verification;

    /// <summary>
    /// Policy of transfer for <see cref="MChunk"/> and its content.
    /// </summary>
    [JsonProperty(PropertyName = "transfer")]
    public MChunkTransfer Transfer;

    /// <summary>
    /// Primary hash algorithm used by <see cref="MChunk"/> contents.
    ///
    /// <para><strong>Accepted values</strong>: <see cref="ALL_HASHALGO1"/></para>
    /// </summary>
    [JsonProperty(PropertyName = "hashAlgo1")]
    public string HashAlgo1;

    /// <summary>
    /// Secondary hash algorithm used by <see cref="MChunk"/> contents.
    ///
    /// <para><strong>Accepted values</strong>: <see cref="ALL_HASHALGO2"/> + <code>NULL</code></para>
    /// </summary>
    [JsonProperty(PropertyName = "hashAlgo2")]
    public string HashAlgo2;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MChunkData()
    {
      // HashAlgo1 starts as SHA_3_512. Filter, Verification and Transfer start as null, not as
      // default sub-objects.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MChunkData to copy</param>
    public MChunkData(MChunkData toCopy)
    {
      // Each nested policy object is cloned by its runtime type, so editing the copy's filter
      // leaves the source's filter unchanged. A null sub-object stays null.
      Filter = toCopy.Filter != null ? (MChunkFilter) Activator.CreateInstance(toCopy.Filter.GetType(), toCopy.Filter) : null;
      // Cloned the same way as Filter, so the copy owns its own verification object.
      Verification = toCopy.Verification != null ? (MChunkVerification) Activator.CreateInstance(toCopy.Verification.GetType(), toCopy.Verification) : null;
      // Cloned the same way as Filter, so the copy owns its own transfer object, including its own
      // Target code.
      Transfer = toCopy.Transfer != null ? (MChunkTransfer) Activator.CreateInstance(toCopy.Transfer.GetType(), toCopy.Transfer) : null;
      // Strings are immutable, so copying the reference is enough.
      HashAlgo1 = toCopy.HashAlgo1;
      HashAlgo2 = toCopy.HashAlgo2;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      // Only HashAlgo1 is reset. HashAlgo2 and the nested objects keep their current values,
      // including any non-null ones.
      InitializeSpecificFields();
    }

    /// <summary>
    /// HashAlgo2 is left null by default, which is allowed since null is an accepted value for it.
    /// </summary>
    private void InitializeSpecificFields()
    {
      // The default must stay a member of ALL_HASHALGO1.
      this.HashAlgo1 = HASHALGO1_SHA_3_512;
    }
  }

  // **************************************************************************
  // Message MChunkCreateData
  // **************************************************************************

  /// <summary>
  /// Contains business data of a <see cref="MChunk"/> that can be provided at creation.
  /// </summary>
  [Serializable]
  public class MChunkCreateData : MChunkData
  {
    // **********************
    // Accepted values of MChunkCreateData.ImportSource
    // **********************
    
    /// <summary>
    /// The constant MChunkCreateData.ImportSource.DIRECT.
    /// </summary>
    public static readonly string IMPORTSOURCE_DIRECT = "D";
    
    /// <summary>
    /// The constant MChunkCreateData.ImportSource.TRANSFER.
    /// </summary>
    public static readonly string IMPORTSOURCE_TRANSFER = "T";
    
    /// <summary>
    /// The constant MChunkCreateData.ImportSource.NONE.
    /// </summary>
    public static readonly string IMPORTSOURCE_NONE = "N";
    
    /// <summary>
    /// All accepted values for MChunkCreateData.ImportSource.
    /// </summary>
    public static readonly string[] ALL_IMPORTSOURCE =
        {
            IMPORTSOURCE_DIRECT,
            IMPORTSOURCE_TRANSFER,
            IMPORTSOURCE_NONE,
        };
    
    // **********************
    // Accepted values of MChunkCreateData.RetentionMode
    // **********************
    
    /// <summary>
    /// The constant MChunkCreateData.RetentionMode.NONE.
    /// </summary>
    public static readonly string RETENTIONMODE_NONE = "N";
    
    /// <summary>
    /// The constant MChunkCreateData.RetentionMode.ANY.
    /// </summary>
    public static readonly string RETENTIONMODE_ANY = "A";
    
    /// <summary>
    /// The constant MChunkCreateData.RetentionMode.FIXED.
    /// </summary>
    public static readonly string RETENTIONMODE_FIXED = "F";
    
    /// <summary>
    /// All accepted values for MChunkCreateData.RetentionMode.
    /// </summary>
    public static readonly string[] ALL_RETENTIONMODE =
        {
            RETENTIONMODE_NONE,
            RETENTIONMODE_ANY,
            RETENTIONMODE_FIXED,
        };
    
    // **********************
    // Accepted values of MChunkCreateData.AllowedRetention
    // **********************

    // Accepted values of MChunkCreateData.AllowedRetention are the codes of
    // retention profiles whose type is NONE

    // **********************
    // Accepted values of MChunkCreateData.EncryptionMode
    // **********************
    
    /// <summary>
    /// The constant MChunkCreateData.EncryptionMode.NONE.
    /// </summary>
    public static readonly string ENCRYPTIONMODE_NONE = "NONE";
    
    /// <summary>
    /// The constant MChunkCreateData.EncryptionMode.AES_CBC.
    /// </summary>
    public static readonly string ENCRYPTIONMODE_AES_CBC = "AES_CBC";
    
    /// <summary>
    /// All accepted values for MChunkCreateData.EncryptionMode.
    /// </summary>
    public static readonly string[] ALL_ENCRYPTIONMODE =
        {
            ENCRYPTIONMODE_NONE,
            ENCRYPTIONMODE_AES_CBC,
        };
    
    /// <summary>
    /// Unique identifier of the <see cref="MChunk"/>, that must be unique and defined by the customer.
    /// </summary>
    [JsonProperty(PropertyName = "code")]
    public MCode Code;

    /// <summary>
    /// Specify the engine to be used for the new <see cref="MChunk"/>.
    /// </summary>
    [JsonProperty(PropertyName = "engine")]
    public MCode Engine;

    /// <summary>
    /// URL of a directory or a compressed file containing <see cref="MChunk"/> data that can be automatically imported at creation.
    /// </summary>
    [JsonProperty(PropertyName = "url")]
    public string Url;

    /// <summary>
    /// Source for the automatic import of <see cref="MChunk"/> data at each creation.
    ///
    /// <para><strong>Accepted values</strong>: <see cref="ALL_IMPORTSOURCE"/></para>
    /// </summary>
    [JsonProperty(PropertyName = "importSource")]
    public string ImportSource;

    /// <summary>
    /// Retention type of new <see cref="MChunk"/>.
    ///
    /// <para><strong>Accepted values</strong>: <see cref="ALL_RETENTIONMODE"/></para>
    /// </summary>
    [JsonProperty(PropertyName = "retentionMode")]
    public string RetentionMode;

    /// <summary>
    /// Mandatory when MChunkCreateData.RetentionMode is set to ANY. Code of an allowed retention profile applicable to the <see cref="MChunk"/>.
    ///
    /// <para><strong>Accepted values</strong>: All codes of retention profiles whose type is NONE</para>
    /// </summary>
    [JsonProperty(PropertyName = "allowedRetention")]
    public MCode AllowedRetention;

    /// <summary>
    /// Capacity of a <see cref="MChunk"/>; for example, using a 4KB container, a capacity of 4013568 (3920 * 1024) bytes is
    /// provided (4096 used bytes for 3920 free bytes). <code>NULL</code> for infinite <see cref="MChunk"/> data max capacity (default = 8192 MB).
    /// </summary>
    [JsonProperty(PropertyName = "block")]
    public long? Block;

    /// <summary>
    /// The data maximum size limit, in bytes.
    ///
    /// <para><strong>Default value</strong>: 0</para>
    /// </summary>
    [JsonProperty(PropertyName = "limit")]
    public long Limit;

    /// <summary>
    /// Specify at which data size the system should trigger warning alerts.
    /// </summary>
    [JsonProperty(PropertyName = "warn")]
    public long? Warn;

    /// <summary>
    /// Specify the encryption mode to be used for data.
    ///
    /// <para><strong>Accepted values</strong>: <see cref="ALL_ENCRYPTIONMODE"/></para>
    /// </summary>
    [JsonProperty(PropertyName = "encryptionMode")]
    public string EncryptionMode;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MChunkCreateData()
    {
      // This runs after the base constructor, so an instance has both the base hash default and
      // the defaults below.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MChunkCreateData to copy</param>
    public MChunkCreateData(MChunkCreateData toCopy) : base(toCopy)
    {
      // Code, Engine and AllowedRetention are each cloned by runtime type, so MCode subclasses
      // survive the copy. A null source value stays null.
      Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
      Engine = toCopy.Engine != null ? (MCode) Activator.CreateInstance(toCopy.Engine.GetType(), toCopy.Engine) : null;
      // The base copy constructor has already deep-copied the filter, verification, transfer and
      // hash fields.
      Url = toCopy.Url;
      ImportSource = toCopy.ImportSource;
      RetentionMode = toCopy.RetentionMode;
      AllowedRetention = toCopy.AllowedRetention != null ? (MCode) Activator.CreateInstance(toCopy.AllowedRetention.GetType(), toCopy.AllowedRetention) : null;
      Block = toCopy.Block;
      Limit = toCopy.Limit;
      Warn = toCopy.Warn;
      EncryptionMode = toCopy.EncryptionMode;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public override void Initialize()
    {
      // The base defaults go first, then the create-specific defaults are applied on top.
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
      // The defaults below must stay members of their ALL_ arrays.
      this.ImportSource = IMPORTSOURCE_DIRECT;
      this.RetentionMode = RETENTIONMODE_NONE;
      // Block is set to 8192 here. Limit and Warn are not reset, so Limit stays 0 on a new
      // instance but keeps any earlier value when Initialize is called again.
      this.Block = 8192;
      this.EncryptionMode = ENCRYPTIONMODE_NONE;
    }
  }

  // **************************************************************************
  // Message MChunkInfo
  // **************************************************************************

  /// <summary>
  /// Business fields of a <see cref="MChunk"/>.
  /// </summary>
  [Serializable]
  public class MChunkInfo : MChunkCreateData
  {
    /// <summary>
    /// Current state of the <see cref="MChunk"/>.
    /// </summary>
    [JsonProperty(PropertyName = "state")]
    public MState State;
    
    /// <summary>
    /// File system size in bytes.
    /// </summary>
    [JsonProperty(PropertyName = "cursize")]
    public long Cursize;

    /// <summary>
    /// Incremental counter of all operations (synchronous and asynchronous) performed on the <see cref="MChunk"/>.
    /// </summary>
    [JsonProperty(PropertyName = "operationCounter")]
    public long OperationCounter;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MChunkInfo()
    {
      // Here the chunk-data defaults and create defaults are already applied, while State starts
      // as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MChunkInfo to copy</param>
    public MChunkInfo(MChunkInfo toCopy) : base(toCopy)
    {
      // State is cloned by its runtime type in the same way as the MCode fields.
      State = toCopy.State != null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
      Cursize = toCopy.Cursize;
      OperationCounter = toCopy.OperationCounter;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public override void Initialize()
    {
      // Initialize only re-applies the inherited defaults. State, Cursize and OperationCounter are
      // left as they are.
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }

  // **************************************************************************
  // Message MChunkRetentionChange
  // **************************************************************************

  /// <summary>
  /// Information about <see cref="MChunk"/> retention profile change.
  /// </summary>
  [Serializable]
  public class MChunkRetentionChange : IMessage
  {
    /// <summary>
    /// <see cref="MChunk"/> identifier
    /// </summary>
    [JsonProperty(PropertyName = "chunk")]
    public MCode Chunk;
    
    /// <summary>
    /// Time at which the change has been requested
    /// </summary>
    [JsonProperty(PropertyName = "date")]
    public DateTime Date;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MChunkRetentionChange()
    {
      // Date starts as DateTime.MinValue and Chunk starts as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MChunkRetentionChange to copy</param>
    public MChunkRetentionChange(MChunkRetentionChange toCopy)
    {
      // The chunk code is cloned by runtime type. DateTime is a value type and is copied directly.
      Chunk = toCopy.Chunk != null ? (MCode) Activator.CreateInstance(toCopy.Chunk.GetType(), toCopy.Chunk) : null;
      Date = toCopy.Date;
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
  // Message MChunkSearchCriteria
  // **************************************************************************

  /// <summary>
  /// Criteria to filter the list of <see cref="MChunk"/> to be returned by a search.
  /// </summary>
  [Serializable]
  public class MChunkSearchCriteria : MSearchCriteria
  {
    // **********************
    // Accepted values of MChunkSearchCriteria.Sorting.SortColumn
    // **********************
    
    /// <summary>
    /// The constant MChunkSearchCriteria.Sorting.SortColumn.CODE.
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
    
    /// <summary>
    /// The constant MChunkSearchCriteria.Sorting.SortColumn.STATE.
    /// </summary>
    public static readonly string SORTING_SORTCOLUMN_STATE = "STATE";
    
    /// <summary>
    /// All accepted values for MChunkSearchCriteria.Sorting.SortColumn.
    /// </summary>
    public static readonly string[] ALL_SORTING_SORTCOLUMN =
        {
            SORTING_SORTCOLUMN_CODE,
            SORTING_SORTCOLUMN_STATE,
        };
    
    /// <summary>
    /// Required substring within <see cref="MChunk"/> code.
    /// </summary>
    [JsonProperty(PropertyName = "codeContaining")]
    public string CodeContaining;

    /// <summary>
    /// Engine to be searched among the available engines.<br />
    /// An error is returned if <code>NULL</code> is not provided.
    /// </summary>
    [JsonProperty(PropertyName = "engine")]
    public MCode Engine;

    /// <summary>
    /// Capacity of a chunk; example, using a 4KB container, a capacity of 4013568 (3920 * 1024) bytes is
    /// provided (4096 used bytes for 3920 free bytes).
    /// </summary>
    [JsonProperty(PropertyName = "minFree")]
    public long? MinFree;

    /// <summary>
    /// Specify that searched chunks may accept primary files.
    /// </summary>
    [JsonProperty(PropertyName = "allowsPrimaryFiles")]
    public bool? AllowsPrimaryFiles;
    
    /// <summary>
    /// Specify that searched chunks may accept renditions.
    /// </summary>
    [JsonProperty(PropertyName = "allowsRenditions")]
    public bool? AllowsRenditions;
    
    /// <summary>
    /// Specify that searched chunks may accept notes.
    /// </summary>
    [JsonProperty(PropertyName = "allowsNotes")]
    public bool? AllowsNotes;
    
    /// <summary>
    /// Specify that searched chunks may accept signatures.
    /// </summary>
    [JsonProperty(PropertyName = "allowsSignatures")]
    public bool? AllowsSignatures;
    
    /// <summary>
    /// Specify that searched chunks may accept thumbnails.
    /// </summary>
    [JsonProperty(PropertyName = "allowsThumbnails")]
    public bool? AllowsThumbnails;
    
    /// <summary>
    /// Specify that searched chunks may accept configurations.
    /// </summary>
    [JsonProperty(PropertyName = "allowsConfigurations")]
    public bool? AllowsConfigurations;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MChunkSearchCriteria()
    {
      // MinFree starts at -1 rather than null, so a new criteria object sends a value for it. All
      // allows* filters start as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MChunkSearchCriteria to copy</param>
    public MChunkSearchCriteria(MChunkSearchCriteria toCopy) : base(toCopy)
    {
      // The base copy constructor has already copied the shared search criteria.
      CodeContaining = toCopy.CodeContaining;
      // Engine is cloned by runtime type, so the copy does not share the source's code object.
      Engine = toCopy.Engine != null ? (MCode) Activator.CreateInstance(toCopy.Engine.GetType(), toCopy.Engine) : null;
      MinFree = toCopy.MinFree;
      // The nullable flags keep their three states when copied: null, true or false.
      AllowsPrimaryFiles = toCopy.AllowsPrimaryFiles;
      AllowsRenditions = toCopy.AllowsRenditions;
      AllowsNotes = toCopy.AllowsNotes;
      AllowsSignatures = toCopy.AllowsSignatures;
      AllowsThumbnails = toCopy.AllowsThumbnails;
      AllowsConfigurations = toCopy.AllowsConfigurations;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public override void Initialize()
    {
      // The base defaults go first, then MinFree is set back to -1.
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
      // This is -1 rather than 0, so the default is not the same as asking for zero free bytes.
      this.MinFree = -1;
    }
  }
}
