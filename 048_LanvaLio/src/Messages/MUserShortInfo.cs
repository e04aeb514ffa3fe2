/*
 * Adds a Data payload to the base user info for JSON exchange. The copy constructor copies the
 * base part, then rebuilds Data through its runtime type's constructor, or leaves it null.
 */
namespace LanvaLio.Messages
{
    using System;

    using Newtonsoft.Json;

    [Serializable]
    public class MUserShortInfo : MUserBaseInfo
    {
        public MUserShortInfo() :
            base()
        {
            InitializeSpecificFields();
        }

        public MUserShortInfo(MUserShortInfo toCopy) :
            base(toCopy)
        {
            // Activator.CreateInstance keeps the subtype of Data, so a derived data object is
            // copied as that type rather than as MUserBaseData.
            Data = toCopy.Data != null ? (Messages.MUserBaseData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : null;
        }

        [JsonProperty(PropertyName = "data")]
        public Messages.MUserBaseData Data { get; set; }

        #region Initialize

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

        }

        #endregion

    }
}
