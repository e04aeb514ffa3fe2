/*
 * Describes one job run: its own code, the code of its job, a begin date, and an optional end
 * date, success flag and result text. The copy constructor clones both codes by reflection on
 * their runtime types and assigns the rest. The initialisers set nothing.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MJobRunInfo : IMessage
    {
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        [JsonProperty(PropertyName = "job")]
        public MCode Job;
        /// <summary>
        /// BeginDate is not nullable, so a new message holds DateTime.MinValue until it is set,
        /// while EndDate and Success start as null.
        /// </summary>
        [JsonProperty(PropertyName = "beginDate")]
        public DateTime BeginDate;
        [JsonProperty(PropertyName = "endDate")]
        public DateTime? EndDate;
        [JsonProperty(PropertyName = "success")]
        public bool? Success;
        [JsonProperty(PropertyName = "result")]
        public String Result;

        public MJobRunInfo()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MJobRunInfo(MJobRunInfo toCopy)
        {
            // Activator builds a fresh instance of the runtime type of each code through a
            // constructor that takes the code. A null code is kept as null.
            Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            Job = toCopy.Job == null ? null : (MCode)Activator.CreateInstance(toCopy.Job.GetType(), toCopy.Job);
            BeginDate = toCopy.BeginDate;
            EndDate = toCopy.EndDate;
            Success = toCopy.Success;
            Result = toCopy.Result;
        }
        #endregion

        #region Initialize
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
