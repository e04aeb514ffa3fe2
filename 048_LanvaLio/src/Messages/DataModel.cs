/*
 * Defines JSON message classes for barcode and chunk search criteria, binary content, chart
 * profiles, storage chunks and codes, each read and written by Newtonsoft under the camelCase
 * names in its JsonProperty attributes. Each class's parameterless constructor and its Initialize
 * both run a private InitializeSpecificFields that sets that class's defaults, where it has any.
 * Every override of Initialize calls base.Initialize first, so inherited defaults are applied
 * before a subclass's own, in the same order the constructors run. Most copy constructors clone
 * nested messages through Activator.CreateInstance on the source value's runtime type, so a
 * subclass instance stays that subclass in the copy. MCode is the shared identifier type, and
 * equality between codes depends on both their runtime type and their Code string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio.Enums;
using TorroVan.Types;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MBarcodeSearchCriteria : MSearchCriteria
    {
        
        public MBarcodeSearchCriteria() : base()
        {
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// base(toCopy) copies the inherited criteria first, then this body copies the barcode
        /// fields; InitializeSpecificFields is not run here, so every value comes from the source.
        /// </summary>
        public MBarcodeSearchCriteria(MBarcodeSearchCriteria toCopy) : base(toCopy)
        {
            // Activator.CreateInstance calls the public constructor of the value's runtime type
            // that accepts it, normally that type's copy constructor, so a subclass of MCode is
            // copied as that subclass; a null member stays null. A runtime type with no matching
            // constructor throws MissingMethodException here.
            ObjectId = toCopy.ObjectId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) : null;
            VersionId = toCopy.VersionId != null ? (MCode)Activator.CreateInstance(toCopy.VersionId.GetType(), toCopy.VersionId) : null;
            // Strings and nullable dates need no cloning: a string cannot be changed in place and
            // a DateTime? is copied by value.
            Text = toCopy.Text;
            CreateUser = toCopy.CreateUser != null ? (MCode)Activator.CreateInstance(toCopy.CreateUser.GetType(), toCopy.CreateUser) : null;
            MinCreationDate = toCopy.MinCreationDate;
            MaxCreationDate = toCopy.MaxCreationDate;
            MinReconciliationDate = toCopy.MinReconciliationDate;
            MaxReconciliationDate = toCopy.MaxReconciliationDate;
        }
        
        [JsonProperty(PropertyName = "objectId")]
        public MCode ObjectId { get; set; }
        
        [JsonProperty(PropertyName = "versionId")]
        public MCode VersionId { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "createUser")]
        public MCode CreateUser { get; set; }

        [JsonProperty(PropertyName = "minCreationDate")]
        public DateTime? MinCreationDate { get; set; }

        [JsonProperty(PropertyName = "maxCreationDate")]
        public DateTime? MaxCreationDate { get; set; }

        [JsonProperty(PropertyName = "minReconciliationDate")]
        public DateTime? MinReconciliationDate { get; set; }

        [JsonProperty(PropertyName = "maxReconciliationDate")]
        public DateTime? MaxReconciliationDate { get; set; }


		/// <summary>
		/// Runs base.Initialize before this class's InitializeSpecificFields, so the inherited
		/// defaults are set first, matching constructor order.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			
			InitializeSpecificFields();
		}

        /// <summary>
        /// Private and non-virtual, so each class in a hierarchy keeps its own version and a base
        /// constructor only ever runs the base's; this one sets nothing, so the barcode fields keep
        /// null.
        /// </summary>
        private void InitializeSpecificFields()
		{
		}

        #region Sorting(s) - Generated

        /// <summary>
        /// Sort column keys for barcode searches, held as string constants.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string CreationUser = "CRUSER";
            public const string CreationDate = "CRDATE";
        }

        #endregion Sorting(s) - Generated
    }

    [Serializable]
    public class MBaseSummaryInfo : IMessage
    {
        public MBaseSummaryInfo()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// InitializeSpecificFields is not run here, so ObjectNumber is taken from the source
        /// instead of being reset to 0.
        /// </summary>
        public MBaseSummaryInfo(MBaseSummaryInfo toCopy)
        {
            ObjectTypeCode = toCopy.ObjectTypeCode != null ? (MCode)Activator.CreateInstance(toCopy.ObjectTypeCode.GetType(), toCopy.ObjectTypeCode) : null;
            ObjectTypeLabel = toCopy.ObjectTypeLabel;
            ObjectNumber = toCopy.ObjectNumber;
        }

        [JsonProperty(PropertyName = "objectTypeCode")]
        public MCode ObjectTypeCode { get; set; }

        [JsonProperty(PropertyName = "objectTypeLabel")]
        public string ObjectTypeLabel { get; set; }

        [JsonProperty(PropertyName = "objectNumber")]
        public long ObjectNumber { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
        private void InitializeSpecificFields()
		{
			// ObjectNumber is already 0 after construction; this assignment matters when
			// Initialize is called on a reused instance, which resets ObjectNumber but leaves
			// ObjectTypeCode and ObjectTypeLabel as they were.
			ObjectNumber =  0;
		}
    }

    [Serializable]
    public class MBinaryContentBaseInfo : IMessage
    {
        public MBinaryContentBaseInfo()
        {
            InitializeSpecificFields();
        }
        public MBinaryContentBaseInfo(MBinaryContentBaseInfo toCopy)
        {
            OriginalFileName = toCopy.OriginalFileName;
            MimeType = toCopy.MimeType;
            FileSize = toCopy.FileSize;
        }
        
        [JsonProperty(PropertyName = "originalFileName")]
        public string OriginalFileName { get; set; }
        
        [JsonProperty(PropertyName = "mimeType")]
        public string MimeType { get; set; }

        /// <summary>
        /// Nullable, so a size that was never set stays null and remains distinct from a size of 0.
        /// </summary>
        [JsonProperty(PropertyName = "fileSize")]
        public long? FileSize { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MBinaryContentCheckData : IMessage
    {
        public MBinaryContentCheckData()
        {
            InitializeSpecificFields();
        }
        public MBinaryContentCheckData(MBinaryContentCheckData toCopy)
        {
            Algorithm = toCopy.Algorithm;
            CheckKey = toCopy.CheckKey;
        }

        /// <summary>
        /// An enum, so a default instance holds whichever member has the value zero, since nothing
        /// here assigns one.
        /// </summary>
        [JsonProperty(PropertyName = "algorithm")]
        public EBinaryContentCheckAlgorithm Algorithm { get; set; }

        [JsonProperty(PropertyName = "checkKey")]
        public string CheckKey { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MBinaryContentCheckInfo : MBinaryContentCheckData
    {
        
        public MBinaryContentCheckInfo() : base()
        {
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// base(toCopy) copies Algorithm and CheckKey before this body adds the two last-check
        /// fields.
        /// </summary>
        public MBinaryContentCheckInfo(MBinaryContentCheckInfo toCopy) : base(toCopy)
        {
            LastCheck = toCopy.LastCheck;
            LastCheckStatus = toCopy.LastCheckStatus;
        }
        
        /// <summary>
        /// Non-nullable, so a never-set LastCheck reads as default(DateTime) rather than null, and
        /// LastCheckStatus reads as false.
        /// </summary>
        [JsonProperty(PropertyName = "lastCheck")]
        public DateTime LastCheck { get; set; }

        [JsonProperty(PropertyName = "lastCheckStatus")]
        public bool LastCheckStatus { get; set; }


		public override void Initialize()
		{
			base.Initialize();
			
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MBinaryContentCreateData : IMessage
    {
        public MBinaryContentCreateData()
        {
            InitializeSpecificFields();
        }
        public MBinaryContentCreateData(MBinaryContentCreateData toCopy)
        {
            // CheckData is typed as MBinaryContentCheckData but can hold an
            // MBinaryContentCheckInfo; the clone is then built by MBinaryContentCheckInfo's own
            // copy constructor and keeps LastCheck and LastCheckStatus.
            BaseInfo = toCopy.BaseInfo != null ? (MBinaryContentBaseInfo)Activator.CreateInstance(toCopy.BaseInfo.GetType(), toCopy.BaseInfo) : null;
            CheckData = toCopy.CheckData != null ? (MBinaryContentCheckData)Activator.CreateInstance(toCopy.CheckData.GetType(), toCopy.CheckData) : null;
            Storage = toCopy.Storage;
            Encryption = toCopy.Encryption;
            DataAsPath = toCopy.DataAsPath;
            // Unlike the nested messages above, DataAsRawBinary is assigned directly rather than
            // cloned through Activator, replacing the BinaryData that the property initializer
            // created for this copy.
            DataAsRawBinary = toCopy.DataAsRawBinary;
        }
        
        [JsonProperty(PropertyName = "baseInfo")]
        public MBinaryContentBaseInfo BaseInfo { get; set; }
        
        [JsonProperty(PropertyName = "checkData")]
        public MBinaryContentCheckData CheckData { get; set; }
        
        [JsonProperty(PropertyName = "dataAsRawBinary")]
        public BinaryData DataAsRawBinary { get; set; } = new BinaryData();

        [JsonProperty(PropertyName = "storage")]
        public EBinaryContentStorageMode Storage { get; set; }

        [JsonProperty(PropertyName = "encryption")]
        public bool? Encryption { get; set; }

        [JsonProperty(PropertyName = "dataAsPath")]
        public string DataAsPath { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MBinaryContentInfo : IMessage
    {
        public MBinaryContentInfo()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// Each of the four members is rebuilt through its runtime type's constructor or left null,
        /// so the copy gets new member objects instead of the source's.
        /// </summary>
        public MBinaryContentInfo(MBinaryContentInfo toCopy)
        {
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            BaseInfo = toCopy.BaseInfo != null ? (MBinaryContentBaseInfo)Activator.CreateInstance(toCopy.BaseInfo.GetType(), toCopy.BaseInfo) : null;
            CheckInfo = toCopy.CheckInfo != null ? (MBinaryContentCheckInfo)Activator.CreateInstance(toCopy.CheckInfo.GetType(), toCopy.CheckInfo) : null;
            StorageInfo = toCopy.StorageInfo != null ? (MBinaryContentStorageInfo)Activator.CreateInstance(toCopy.StorageInfo.GetType(), toCopy.StorageInfo) : null;
        }
        
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        
        [JsonProperty(PropertyName = "baseInfo")]
        public MBinaryContentBaseInfo BaseInfo { get; set; }
        
        [JsonProperty(PropertyName = "checkInfo")]
        public MBinaryContentCheckInfo CheckInfo { get; set; }

        [JsonProperty(PropertyName = "storageInfo")]
        public MBinaryContentStorageInfo StorageInfo { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MBinaryContentStorageInfo : IMessage
    {
        public MBinaryContentStorageInfo()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// Storage is an enum and Timeout a nullable DateTime, both copied by value; only Chunk
        /// goes through Activator.
        /// </summary>
        public MBinaryContentStorageInfo(MBinaryContentStorageInfo toCopy)
        {
            Storage = toCopy.Storage;
            Chunk = toCopy.Chunk != null ? (MCode)Activator.CreateInstance(toCopy.Chunk.GetType(), toCopy.Chunk) : null;
            Path = toCopy.Path;
            Timeout = toCopy.Timeout;
        }
        
        [JsonProperty(PropertyName = "storage")]
        public EBinaryContentStorageMode Storage { get; set; }
        
        [JsonProperty(PropertyName = "chunk")]
        public MCode Chunk { get; set; }
        
        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "timeout")]
        public DateTime? Timeout { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MBool : IMessage
    {
        public MBool()
        {
            InitializeSpecificFields();
        }
        public MBool(MBool toCopy)
        {
            Value = toCopy.Value;
        }

        /// <summary>
        /// Starts false, since InitializeSpecificFields assigns nothing.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public bool Value { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MChartProfileCreateData : MChartProfileUpdateData
    {
        
        public MChartProfileCreateData() : base()
        {
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// base(toCopy) copies Label and Items from MChartProfileUpdateData, then User and Type are
        /// copied here.
        /// </summary>
        public MChartProfileCreateData(MChartProfileCreateData toCopy) : base(toCopy)
        {
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
            Type = toCopy.Type;
        }
        
        [JsonProperty(PropertyName = "user")]
        public MCode User { get; set; }

        [JsonProperty(PropertyName = "type")]
        public EDashboardChartType Type { get; set; }


		public override void Initialize()
		{
			base.Initialize();
			
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MChartProfileInfo : MChartProfileCreateData
    {
        
        public MChartProfileInfo() : base()
        {
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// The copy runs through three constructors: MChartProfileUpdateData copies Label and
        /// Items, MChartProfileCreateData copies User and Type, and this one adds Id.
        /// </summary>
        public MChartProfileInfo(MChartProfileInfo toCopy) : base(toCopy)
        {
            Id = toCopy.Id != null ? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
        }

        [JsonProperty(PropertyName = "id")]
        public MCode Id { get; set; }


		/// <summary>
		/// Walks the same chain, MChartProfileUpdateData, then MChartProfileCreateData, then this
		/// class; none of the three sets a default.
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

    [Serializable]
    public class MChartProfileItem : IMessage
    {
        public MChartProfileItem()
        {
            InitializeSpecificFields();
        }
        public MChartProfileItem(MChartProfileItem toCopy)
        {
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            NodeCode = toCopy.NodeCode != null ? (MCode)Activator.CreateInstance(toCopy.NodeCode.GetType(), toCopy.NodeCode) : null;
        }
        
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        [JsonProperty(PropertyName = "nodeCode")]
        public MCode NodeCode { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MChartProfileSearchCriteria : MSearchCriteria
    {
        
        public MChartProfileSearchCriteria() : base()
        {
            InitializeSpecificFields();
        }
        
        public MChartProfileSearchCriteria(MChartProfileSearchCriteria toCopy) : base(toCopy)
        {
            LabelContaining = toCopy.LabelContaining;
            Label = toCopy.Label;
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
            Type = toCopy.Type;
        }
        
        /// <summary>
        /// LabelContaining and Label are plain strings, unlike the MCode Label on
        /// MChartProfileUpdateData.
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }
        
        [JsonProperty(PropertyName = "label")]
        public string Label { get; set; }
        
        [JsonProperty(PropertyName = "user")]
        public MCode User { get; set; }

        /// <summary>
        /// A string here, while the chart profile messages carry Type as an EDashboardChartType, so
        /// filling this criteria from a profile needs a conversion.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }


		public override void Initialize()
		{
			base.Initialize();
			
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MChartProfileUpdateData : IMessage
    {
        public MChartProfileUpdateData()
        {
            InitializeSpecificFields();
        }
        public MChartProfileUpdateData(MChartProfileUpdateData toCopy)
        {
            Label = toCopy.Label != null ? (MCode)Activator.CreateInstance(toCopy.Label.GetType(), toCopy.Label) : null;
            // Builds a new list holding the same MChartProfileItem instances: adding or removing
            // items on the copy leaves the source's list alone, but changing an item's Code or
            // NodeCode shows in both. A null Items on the source makes the List constructor throw
            // ArgumentNullException.
            Items = new List<MChartProfileItem>(toCopy.Items);
        }
        
        [JsonProperty(PropertyName = "label")]
        public MCode Label { get; set; }
        
        [JsonProperty(PropertyName = "items")]
        public IList<MChartProfileItem> Items { get; set; } = new List<MChartProfileItem>();


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MChartViewInfo : IMessage
    {
        public MChartViewInfo()
        {
            InitializeSpecificFields();
        }
        public MChartViewInfo(MChartViewInfo toCopy)
        {
            RowId = toCopy.RowId != null ? (MCode)Activator.CreateInstance(toCopy.RowId.GetType(), toCopy.RowId) : null;
            SubCategoryCode = toCopy.SubCategoryCode != null ? (MCode)Activator.CreateInstance(toCopy.SubCategoryCode.GetType(), toCopy.SubCategoryCode) : null;
            View = toCopy.View;
        }
        
        [JsonProperty(PropertyName = "rowId")]
        public MCode RowId { get; set; }
        
        [JsonProperty(PropertyName = "subCategoryCode")]
        public MCode SubCategoryCode { get; set; }

        [JsonProperty(PropertyName = "view")]
        public string View { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MChunkCreateData : MChunkData
    {
        
        public MChunkCreateData() : base()
        {
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// base(toCopy) copies Filter, Verification and Transfer; this body copies the chunk
        /// settings as they stand on the source, including any defaults that were changed.
        /// </summary>
        public MChunkCreateData(MChunkCreateData toCopy) : base(toCopy)
        {
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            Engine = toCopy.Engine != null ? (MCode)Activator.CreateInstance(toCopy.Engine.GetType(), toCopy.Engine) : null;
            Url = toCopy.Url;
            ImportSource = toCopy.ImportSource;
            RetentionMode = toCopy.RetentionMode;
            AllowedRetention = toCopy.AllowedRetention != null ? (MCode)Activator.CreateInstance(toCopy.AllowedRetention.GetType(), toCopy.AllowedRetention) : null;
            Block = toCopy.Block;
            Limit = toCopy.Limit;
            Warn = toCopy.Warn;
            EncryptionMode = toCopy.EncryptionMode;
        }
        
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        
        [JsonProperty(PropertyName = "engine")]
        public MCode Engine { get; set; }
        
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }
        
        [JsonProperty(PropertyName = "importSource")]
        public EStorageChunkImportSource ImportSource { get; set; }
        
        [JsonProperty(PropertyName = "retentionMode")]
        public EStorageChunkRetentionMode RetentionMode { get; set; }
        
        [JsonProperty(PropertyName = "allowedRetention")]
        public MCode AllowedRetention { get; set; }
        
        /// <summary>
        /// Block and Warn are nullable but Limit is not, so a default message has Limit 0 and Warn
        /// null, and Block alone gets a non-null default, 8192, from InitializeSpecificFields.
        /// </summary>
        [JsonProperty(PropertyName = "block")]
        public long? Block { get; set; }
        
        [JsonProperty(PropertyName = "limit")]
        public long Limit { get; set; }
        
        [JsonProperty(PropertyName = "warn")]
        public long? Warn { get; set; }

        [JsonProperty(PropertyName = "encryptionMode")]
        public EStorageChunkEncryptionMode EncryptionMode { get; set; }


		/// <summary>
		/// MChunkData's Initialize sets nothing, then the four defaults below are restored; Code,
		/// Engine, Url, AllowedRetention, Limit and Warn keep whatever they held.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
			// These defaults also apply when Newtonsoft builds the message from JSON through the
			// public parameterless constructor: a payload without "block" yields Block 8192, while
			// "block": null yields null.
			ImportSource =  EStorageChunkImportSource.Direct;
			RetentionMode =  EStorageChunkRetentionMode.None;
			Block =  8192;
			EncryptionMode =  EStorageChunkEncryptionMode.None;
		}
    }

    [Serializable]
    public class MChunkData : IMessage
    {
        public MChunkData()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// Each of the three nested settings objects is cloned through its runtime type or stays
        /// null; a default MChunkData has all three null, since nothing in it creates them.
        /// </summary>
        public MChunkData(MChunkData toCopy)
        {
            Filter = toCopy.Filter != null ? (MChunkFilter)Activator.CreateInstance(toCopy.Filter.GetType(), toCopy.Filter) : null;
            Verification = toCopy.Verification != null ? (MChunkVerification)Activator.CreateInstance(toCopy.Verification.GetType(), toCopy.Verification) : null;
            Transfer = toCopy.Transfer != null ? (MChunkTransfer)Activator.CreateInstance(toCopy.Transfer.GetType(), toCopy.Transfer) : null;
        }
        
        [JsonProperty(PropertyName = "filter")]
        public MChunkFilter Filter { get; set; }
        
        [JsonProperty(PropertyName = "verification")]
        public MChunkVerification Verification { get; set; }

        [JsonProperty(PropertyName = "transfer")]
        public MChunkTransfer Transfer { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MChunkFilter : IMessage
    {
        public MChunkFilter()
        {
            InitializeSpecificFields();
        }
        public MChunkFilter(MChunkFilter toCopy)
        {
            AllowsPrimaryFiles = toCopy.AllowsPrimaryFiles;
            AllowsRenditions = toCopy.AllowsRenditions;
            AllowsThumbnails = toCopy.AllowsThumbnails;
            AllowsNotes = toCopy.AllowsNotes;
            AllowsSignatures = toCopy.AllowsSignatures;
            AllowsConfigurations = toCopy.AllowsConfigurations;
        }
        
        [JsonProperty(PropertyName = "allowsPrimaryFiles")]
        public bool AllowsPrimaryFiles { get; set; }
        
        [JsonProperty(PropertyName = "allowsRenditions")]
        public bool AllowsRenditions { get; set; }
        
        [JsonProperty(PropertyName = "allowsThumbnails")]
        public bool AllowsThumbnails { get; set; }
        
        [JsonProperty(PropertyName = "allowsNotes")]
        public bool AllowsNotes { get; set; }
        
        [JsonProperty(PropertyName = "allowsSignatures")]
        public bool AllowsSignatures { get; set; }

        [JsonProperty(PropertyName = "allowsConfigurations")]
        public bool AllowsConfigurations { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
			// All six flags start true, both after construction and after Initialize, so turning
			// one off needs an explicit false; the copy constructor takes them from the source
			// instead.
			AllowsPrimaryFiles =  true;
			AllowsRenditions =  true;
			AllowsThumbnails =  true;
			AllowsNotes =  true;
			AllowsSignatures =  true;
			AllowsConfigurations =  true;
		}
    }

    [Serializable]
    public class MChunkInfo : MChunkCreateData
    {
        
        public MChunkInfo() : base()
        {
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// Chains through MChunkCreateData and MChunkData, so a copy carries every chunk setting
        /// plus State, Cursize and OperationCounter, with State cloned through its runtime type.
        /// </summary>
        public MChunkInfo(MChunkInfo toCopy) : base(toCopy)
        {
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            Cursize = toCopy.Cursize;
            OperationCounter = toCopy.OperationCounter;
        }
        
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }
        
        [JsonProperty(PropertyName = "cursize")]
        public long Cursize { get; set; }

        [JsonProperty(PropertyName = "operationCounter")]
        public long OperationCounter { get; set; }


		/// <summary>
		/// Restores the MChunkCreateData defaults (ImportSource, RetentionMode, Block,
		/// EncryptionMode) but leaves State, Cursize and OperationCounter untouched, since this
		/// class adds no defaults.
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

    [Serializable]
    public class MChunkRetentionChange : IMessage
    {
        public MChunkRetentionChange()
        {
            InitializeSpecificFields();
        }
        public MChunkRetentionChange(MChunkRetentionChange toCopy)
        {
            Chunk = toCopy.Chunk != null ? (MCode)Activator.CreateInstance(toCopy.Chunk.GetType(), toCopy.Chunk) : null;
            Date = toCopy.Date;
        }
        
        [JsonProperty(PropertyName = "chunk")]
        public MCode Chunk { get; set; }

        /// <summary>
        /// Non-nullable, so an unset Date reads as default(DateTime).
        /// </summary>
        [JsonProperty(PropertyName = "date")]
        public DateTime Date { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MChunkSearchCriteria : MSearchCriteria
    {
        
        public MChunkSearchCriteria() : base()
        {
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// base(toCopy) copies the inherited criteria; MinFree is copied as is, so a source holding
        /// null gives a copy holding null rather than -1.
        /// </summary>
        public MChunkSearchCriteria(MChunkSearchCriteria toCopy) : base(toCopy)
        {
            CodeContaining = toCopy.CodeContaining;
            Engine = toCopy.Engine != null ? (MCode)Activator.CreateInstance(toCopy.Engine.GetType(), toCopy.Engine) : null;
            MinFree = toCopy.MinFree;
            AllowsPrimaryFiles = toCopy.AllowsPrimaryFiles;
            AllowsRenditions = toCopy.AllowsRenditions;
            AllowsNotes = toCopy.AllowsNotes;
            AllowsSignatures = toCopy.AllowsSignatures;
            AllowsThumbnails = toCopy.AllowsThumbnails;
            AllowsConfigurations = toCopy.AllowsConfigurations;
        }
        
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining { get; set; }
        
        [JsonProperty(PropertyName = "engine")]
        public MCode Engine { get; set; }
        
        [JsonProperty(PropertyName = "minFree")]
        public long? MinFree { get; set; }
        
        /// <summary>
        /// Nullable here, unlike the plain bools of MChunkFilter, so each criterion can be null as
        /// well as true or false; all six start null because InitializeSpecificFields leaves them
        /// alone.
        /// </summary>
        [JsonProperty(PropertyName = "allowsPrimaryFiles")]
        public bool? AllowsPrimaryFiles { get; set; }
        
        [JsonProperty(PropertyName = "allowsRenditions")]
        public bool? AllowsRenditions { get; set; }
        
        [JsonProperty(PropertyName = "allowsNotes")]
        public bool? AllowsNotes { get; set; }
        
        [JsonProperty(PropertyName = "allowsSignatures")]
        public bool? AllowsSignatures { get; set; }
        
        [JsonProperty(PropertyName = "allowsThumbnails")]
        public bool? AllowsThumbnails { get; set; }

        [JsonProperty(PropertyName = "allowsConfigurations")]
        public bool? AllowsConfigurations { get; set; }


		public override void Initialize()
		{
			base.Initialize();
			
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
			// MinFree starts at -1 rather than null, on construction and on Initialize; leaving it
			// unset needs an explicit null.
			MinFree =  -1;
		}

        #region Sorting(s) - Generated

        /// <summary>
        /// Sort column keys for chunk searches, held as string constants.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Code = "CODE";
            public const string State = "STATE";
        }

        #endregion Sorting(s) - Generated
    }

    [Serializable]
    public class MChunkTransfer : IMessage
    {
        public MChunkTransfer()
        {
            InitializeSpecificFields();
        }
        public MChunkTransfer(MChunkTransfer toCopy)
        {
            Delay = toCopy.Delay;
            Target = toCopy.Target != null ? (MCode)Activator.CreateInstance(toCopy.Target.GetType(), toCopy.Target) : null;
        }
        
        /// <summary>
        /// Non-nullable, so Delay starts at 0, while CheckDelay in MChunkVerification is nullable
        /// and starts null.
        /// </summary>
        [JsonProperty(PropertyName = "delay")]
        public int Delay { get; set; }

        [JsonProperty(PropertyName = "target")]
        public MCode Target { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MChunkVerification : IMessage
    {
        public MChunkVerification()
        {
            InitializeSpecificFields();
        }
        public MChunkVerification(MChunkVerification toCopy)
        {
            CheckDelay = toCopy.CheckDelay;
        }

        [JsonProperty(PropertyName = "checkDelay")]
        public int? CheckDelay { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

        private void InitializeSpecificFields()
		{
		}
    }

    [Serializable]
    public class MClipboardSummaryInfo : MBaseSummaryInfo
    {
        
        public MClipboardSummaryInfo() : base()
        {
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// Adds no members, so the whole copy is done by MBaseSummaryInfo's copy constructor.
        /// </summary>
        public MClipboardSummaryInfo(MClipboardSummaryInfo toCopy) : base(toCopy)
        {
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

    [Serializable]
    public class MCode : IMessage
    {
        public MCode()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// When a nested member's runtime type is MCode itself, the Activator.CreateInstance calls
        /// throughout this file resolve to this constructor, since the argument is an MCode rather
        /// than a string.
        /// </summary>
        public MCode(MCode toCopy)
        {
            Code = toCopy.Code;
        }
        
        /// <summary>
        /// Skips InitializeSpecificFields, which is empty, so it ends in the same state as the
        /// parameterless constructor apart from Code.
        /// </summary>
        public MCode(string code)
        {
            Code = code;
        }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }


		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Equal only when the runtime types are the same and the Code strings match by ordinal
		/// comparison: new MCode("A") equals new MCode("A") but not new MCode("a"), a subclass
		/// instance with "A" never equals a plain MCode with "A", and two null Codes count as
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(obj == null || GetType() != obj.GetType())
			{
				return false;	
			}
			
			MCode m = (MCode) obj;
			
			return Code == m.Code;
		}
		
		/// <summary>
		/// The same value for every instance keeps the hash consistent with Equals even if Code
		/// changes while the object sits in a collection; hashed collections then tell codes apart
		/// only by calling Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}

        private void InitializeSpecificFields()
		{
		}
    }
}
