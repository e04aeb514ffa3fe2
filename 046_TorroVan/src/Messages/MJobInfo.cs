/*
 * Extends the job settings with identity and run status: codes for the job, its category and its
 * type, a state, an optional progress value, success and failure counts, and optional next-run,
 * last-run, last-sign-of-life and last-touch times. The default constructor first runs the base
 * constructor, which sets the log and mail defaults. It then zeroes both counts.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MJobInfo : MJobData
    {
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        [JsonProperty(PropertyName = "state")]
        public MState State;
        [JsonProperty(PropertyName = "jobCategory")]
        public MCode JobCategory;
        [JsonProperty(PropertyName = "jobType")]
        public MCode JobType;
        [JsonProperty(PropertyName = "progress")]
        public int? Progress;
        [JsonProperty(PropertyName = "successCount")]
        public long SuccessCount;
        [JsonProperty(PropertyName = "failureCount")]
        public long FailureCount;
        [JsonProperty(PropertyName = "nextRun")]
        public DateTime? NextRun;
        [JsonProperty(PropertyName = "lastRun")]
        public DateTime? LastRun;
        [JsonProperty(PropertyName = "lastSignOfLife")]
        public DateTime? LastSignOfLife;
        [JsonProperty(PropertyName = "lastTouch")]
        public DateTime? LastTouch;

        public MJobInfo()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MJobInfo(MJobInfo toCopy) :
            base(toCopy)
        {
            // Each code and the state is cloned by calling, through reflection, a constructor on
            // its runtime type that takes that object. A subclass instance therefore stays the
            // same subclass, and null stays null. Activator throws if the type has no matching
            // public constructor.
            Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            State = toCopy.State == null ? null : (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
            JobCategory = toCopy.JobCategory == null ? null : (MCode)Activator.CreateInstance(toCopy.JobCategory.GetType(), toCopy.JobCategory);
            JobType = toCopy.JobType == null ? null : (MCode)Activator.CreateInstance(toCopy.JobType.GetType(), toCopy.JobType);
            // These are value types or nullable value types, so plain assignment gives independent
            // copies.
            Progress = toCopy.Progress;
            SuccessCount = toCopy.SuccessCount;
            FailureCount = toCopy.FailureCount;
            NextRun = toCopy.NextRun;
            LastRun = toCopy.LastRun;
            LastSignOfLife = toCopy.LastSignOfLife;
            LastTouch = toCopy.LastTouch;
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Runs the base reset first and then zeroes the counters. Codes, state, progress and times
        /// are left as they are.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
            SuccessCount = 0;
            FailureCount = 0;
        }

        #endregion
    }
}
