/*
 * Defines job messages: MJobData holds a job's settings, MJobInfo adds identity, state, counters
 * and run times, MJobInfoWithDetails attaches a details object, and MJobRunInfo describes one run.
 * Parameterless constructors chain implicitly through the base classes, each running its own
 * private initializer, so a new MJobInfoWithDetails gets MJobData's logging and mail defaults,
 * then MJobInfo's zero counters. Initialize on a derived object reaches the same state by calling
 * base.Initialize before its own step. Copy constructors rebuild MCode, MState and details members
 * on their runtime types and give lists new containers over the same elements.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MJobData : IMessage
	{
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();
        public MJobData()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// Copies each setting from the source without running the initializer, so the copy carries
        /// the source's log and mail options rather than the defaults.
        /// </summary>
        public MJobData(MJobData toCopy)
        {
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            Scheduling = toCopy.Scheduling;
            LogPolicy = toCopy.LogPolicy;
            LogLevel = toCopy.LogLevel;
            MailOption = toCopy.MailOption;
            Mail = toCopy.Mail;
        }
				[JsonProperty(PropertyName = "scheduling")]
		public string Scheduling { get; set; }

		[JsonProperty(PropertyName = "logPolicy")]
		public ELogPolicy LogPolicy { get; set; }

		[JsonProperty(PropertyName = "logLevel")]
		public ELogLevel LogLevel { get; set; }

		[JsonProperty(PropertyName = "mailOption")]
		public EJobMailOption MailOption { get; set; }

		[JsonProperty(PropertyName = "mail")]
		public string Mail { get; set; }
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// Scheduling and Mail are not set here and start null on a new instance.
        /// </summary>
        private void InitializeSpecificFields()
        {
            LogPolicy = ELogPolicy.Redirect;
            LogLevel = ELogLevel.Info;
            MailOption = EJobMailOption.Failure;
        }
    }
    [Serializable]
	public class MJobDetails : IMessage
	{
        public MJobDetails()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// Copies nothing, as the class has no properties of its own.
        /// </summary>
        public MJobDetails(MJobDetails toCopy)
        {
        }
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }
    }
    [Serializable]
	public class MJobInfo : MJobData
	{
        public MJobInfo()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// Takes the settings through MJobData's copy, then identity, progress, counters and
        /// timestamps from the source; the four object members are rebuilt on their runtime types
        /// so the copy shares none of them.
        /// </summary>
        public MJobInfo(MJobInfo toCopy)
            : base(toCopy)
        {
            Code = ((toCopy.Code != null) ? ((MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code })) : null);
            State = ((toCopy.State != null) ? ((MState)Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State })) : null);
            JobCategory = ((toCopy.JobCategory != null) ? ((MCode)Activator.CreateInstance(toCopy.JobCategory.GetType(), new object[] { toCopy.JobCategory })) : null);
            JobType = ((toCopy.JobType != null) ? ((MCode)Activator.CreateInstance(toCopy.JobType.GetType(), new object[] { toCopy.JobType })) : null);
            Progress = toCopy.Progress;
            SuccessCount = toCopy.SuccessCount;
            FailureCount = toCopy.FailureCount;
            NextRun = toCopy.NextRun;
            LastRun = toCopy.LastRun;
            LastSignOfLife = toCopy.LastSignOfLife;
            LastTouch = toCopy.LastTouch;
        }
				[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }

		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }

		[JsonProperty(PropertyName = "jobCategory")]
		public MCode JobCategory { get; set; }

		[JsonProperty(PropertyName = "jobType")]
		public MCode JobType { get; set; }

		/// <summary>
		/// Nullable, unlike the two counters, so it can be absent instead of 0.
		/// </summary>
		[JsonProperty(PropertyName = "progress")]
		public int? Progress { get; set; }

		[JsonProperty(PropertyName = "successCount")]
		public long SuccessCount { get; set; }

		[JsonProperty(PropertyName = "failureCount")]
		public long FailureCount { get; set; }

		[JsonProperty(PropertyName = "nextRun")]
		public DateTime? NextRun { get; set; }

		[JsonProperty(PropertyName = "lastRun")]
		public DateTime? LastRun { get; set; }

		[JsonProperty(PropertyName = "lastSignOfLife")]
		public DateTime? LastSignOfLife { get; set; }

		[JsonProperty(PropertyName = "lastTouch")]
		public DateTime? LastTouch { get; set; }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
            // Initialize reaches this step after base.Initialize has restored the MJobData
            // defaults, so both counters return to 0 on an existing object too.
            SuccessCount = 0L;
            FailureCount = 0L;
        }
    }
    [Serializable]
	public class MJobInfoWithDetails : MJobInfo
	{
        public MJobInfoWithDetails()
        {
            InitializeSpecificFields();
        }
        public MJobInfoWithDetails(MJobInfoWithDetails toCopy)
            : base(toCopy)
        {
            // Details is rebuilt through Activator on its runtime type; that type needs a public
            // constructor taking the instance, or Activator.CreateInstance throws
            // MissingMethodException.
            Details = ((toCopy.Details != null) ? ((MJobDetails)Activator.CreateInstance(toCopy.Details.GetType(), new object[] { toCopy.Details })) : null);
        }
				[JsonProperty(PropertyName = "details")]
		public MJobDetails Details { get; set; }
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
    /// BeginDate is a plain DateTime while EndDate and Success are nullable; the initializer sets
    /// none of them, so a new instance starts with BeginDate at DateTime.MinValue and the other two
    /// null.
    /// </summary>
    [Serializable]
	public class MJobRunInfo : IMessage
	{
        public MJobRunInfo()
        {
            InitializeSpecificFields();
        }
        public MJobRunInfo(MJobRunInfo toCopy)
        {
            Code = ((toCopy.Code != null) ? ((MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code })) : null);
            Job = ((toCopy.Job != null) ? ((MCode)Activator.CreateInstance(toCopy.Job.GetType(), new object[] { toCopy.Job })) : null);
            BeginDate = toCopy.BeginDate;
            EndDate = toCopy.EndDate;
            Success = toCopy.Success;
            Result = toCopy.Result;
        }
				[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }

		[JsonProperty(PropertyName = "job")]
		public MCode Job { get; set; }

		[JsonProperty(PropertyName = "beginDate")]
		public DateTime BeginDate { get; set; }

		[JsonProperty(PropertyName = "endDate")]
		public DateTime? EndDate { get; set; }

		[JsonProperty(PropertyName = "success")]
		public bool? Success { get; set; }

		[JsonProperty(PropertyName = "result")]
		public string Result { get; set; }
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		private void InitializeSpecificFields()
		{
		}
	}
}
