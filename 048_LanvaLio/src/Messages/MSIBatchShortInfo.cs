/*
 * Adds to the batch creation data what a listed batch reports back: its id, state, creating user,
 * creation date and processing count. The copy constructor clones each reference-typed member
 * through its runtime type and copies the date and count as values. Initialize resets the base
 * first, then runs this level's empty hook.
 */
using System;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Short Information of a batch </summary>
    [Serializable]
    public class MSIBatchShortInfo : MSIBatchCreateData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIBatchShortInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIBatchShortInfo(MSIBatchShortInfo toCopy)
            : base(toCopy)
        {
            // Each non-null MCode or MState is rebuilt by calling the constructor of its runtime
            // type that takes the same instance, so the copy gets its own object instead of the
            // source's reference. A runtime type without such a constructor makes Activator throw.
            if (toCopy.Id != null)
                Id = (MCode) Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id);
            if (toCopy.State != null)
                State = (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
            if (toCopy.CreateUser != null)
                CreateUser = (MCode) Activator.CreateInstance(toCopy.CreateUser.GetType(), toCopy.CreateUser);
            // DateTime and int are value types, so plain assignment already gives an independent
            // copy.
            CreateDate = toCopy.CreateDate;
            ProcessingCount = toCopy.ProcessingCount;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Identifier </summary>
        [JsonProperty(PropertyName = "id")]
        public MCode Id { get; set; }

        /// <summary> State </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }

        /// <summary> Creation user </summary>
        [JsonProperty(PropertyName = "createUser")]
        public MCode CreateUser { get; set; }

        /// <summary> Creation date </summary>
        [JsonProperty(PropertyName = "createDate")]
        public DateTime CreateDate { get; set; }

        /// <summary> Processing count </summary>
        [JsonProperty(PropertyName = "processingCount")]
        public int ProcessingCount { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
