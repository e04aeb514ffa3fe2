/*
 * Holds one delegation between an operator and a substitute, each an MCode, with a start and end
 * date. The copy constructor clones both codes through their runtime types and copies the dates by
 * value, and no defaults are set.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDelegationData : IMessage
    {
        public MDelegationData()
        {
            this.InitializeSpecificFields();
        }

        public MDelegationData(MDelegationData toCopy)
        {
            // A null operator or substitute stays null in the copy rather than being created.
            if (toCopy.Operator != null)
                this.Operator = (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator);
            else
                this.Operator = null;
            if (toCopy.Substitute != null)
                this.Substitute = (MCode)Activator.CreateInstance(toCopy.Substitute.GetType(), toCopy.Substitute);
            else
                this.Substitute = null;
            this.StartDate = toCopy.StartDate;
            this.EndDate = toCopy.EndDate;
        }

        #region public Operator {get;set;}
        [JsonProperty(PropertyName = "operator")]
        public MCode Operator { get; set; }
        #endregion

        #region public Substitute {get;set;}
        [JsonProperty(PropertyName = "substitute")]
        public MCode Substitute { get; set; }
        #endregion

        #region public StartDate {get;set;}
        /// <summary>
        /// Both dates are non-nullable DateTime, so a new instance holds default(DateTime), which
        /// is DateTime.MinValue, until they are set; nothing here checks that StartDate comes
        /// before EndDate.
        /// </summary>
        [JsonProperty(PropertyName = "startDate")]
        public DateTime StartDate { get; set; }
        #endregion

        #region public EndDate {get;set;}
        [JsonProperty(PropertyName = "endDate")]
        public DateTime EndDate { get; set; }
        #endregion

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
