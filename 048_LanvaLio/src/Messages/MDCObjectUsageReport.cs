/*
 * Parameters of a usage statistics report on top of MStatReport: an optional begin and end date
 * and an optional object type and index model code. The copy constructor copies the nullable dates
 * by value and clones each present code through its runtime type, and the class sets no defaults
 * of its own.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDCObjectUsageReport : MStatReport
    {
        public MDCObjectUsageReport()
        {
            this.InitializeSpecificFields();
        }

        public MDCObjectUsageReport(MDCObjectUsageReport toCopy)
            :base(toCopy)
        {
            this.BeginDate = toCopy.BeginDate;
            this.EndDate = toCopy.EndDate;
            if (toCopy.ObjectType != null)
                this.ObjectType = (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType);
            else
                this.ObjectType = null;
            if (toCopy.IndexModel != null)
                this.IndexModel = (MCode)Activator.CreateInstance(toCopy.IndexModel.GetType(), toCopy.IndexModel);
            else
                this.IndexModel = null;
        }

        #region public BeginDate {get;set;}
        /// <summary>
        /// Both dates are nullable, so an unset bound stays null rather than becoming
        /// default(DateTime); nothing here checks that BeginDate comes before EndDate.
        /// </summary>
        [JsonProperty(PropertyName = "beginDate")]
        public DateTime? BeginDate { get; set; }
        #endregion

        #region public EndDate {get;set;}
        [JsonProperty(PropertyName = "endDate")]
        public DateTime? EndDate { get; set; }
        #endregion

        #region public ObjectType {get;set;}
        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType { get; set; }
        #endregion

        #region public IndexModel {get;set;}
        [JsonProperty(PropertyName = "indexModel")]
        public MCode IndexModel { get; set; }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            
        }
    }
}
