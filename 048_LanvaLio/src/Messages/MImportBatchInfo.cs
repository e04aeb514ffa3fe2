/*
 * Summarizes one import batch: its identifier, state, job, creating user and date, path and a
 * processing count. It is the base of MImportBatchFullInfo, whose copy constructor relies on this
 * one to copy these seven members. Codes and state are cloned through their runtime types, while
 * the date, path and count are copied as values. A new instance leaves all references null, the
 * date at its default and the count at zero.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportBatchInfo : IMessage
	{
		#region Public properties

		[JsonProperty(PropertyName = "id")]
		public MCode Id { get; set; }

		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }

		[JsonProperty(PropertyName = "job")]
		public MCode Job { get; set; }

		[JsonProperty(PropertyName = "createUser")]
		public MCode CreateUser { get; set; }

		[JsonProperty(PropertyName = "createDate")]
		public DateTime CreateDate { get; set; }

		[JsonProperty(PropertyName = "path")]
		public string Path { get; set; }

		[JsonProperty(PropertyName = "processingCount")]
		public int ProcessingCount { get; set; }
		#endregion


		#region Constructors

        public MImportBatchInfo()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MImportBatchInfo(MImportBatchInfo toCopy)
        {
            // The null check comes first because calling GetType on a null member would throw
            // NullReferenceException.
            this.Id = toCopy.Id == null ? null : (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id);
            this.State = toCopy.State == null ? null : (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
            this.Job = toCopy.Job == null ? null : (MCode)Activator.CreateInstance(toCopy.Job.GetType(), toCopy.Job);
            this.CreateUser = toCopy.CreateUser == null ? null : (MCode)Activator.CreateInstance(toCopy.CreateUser.GetType(), toCopy.CreateUser);
            this.CreateDate = toCopy.CreateDate;
            this.Path = toCopy.Path;
            this.ProcessingCount = toCopy.ProcessingCount;
        }
        #endregion


        #region Initializations

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
