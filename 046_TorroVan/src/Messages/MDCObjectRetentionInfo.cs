/*
 * Extends the retention data with computed retention dates: a minimum start and end, an optional
 * verification start and end, a possible end, and an optional real end. The copy constructor
 * copies the base fields through base(toCopy) and then copies each date by value, since DateTime
 * and its nullable form are value types.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using TorroVan;

namespace TorroVan.Messages
{
    [Serializable]
    public class MDCObjectRetentionInfo : MDCObjectRetentionData
    {
			// Fields
	

	[JsonProperty(PropertyName = "retMinStart")]
		public DateTime RetMinStart;

	[JsonProperty(PropertyName = "retMinEnd")]
		public DateTime RetMinEnd;

	/// <summary>
	/// Nullable, so unlike RetMinStart and RetMinEnd this date can be absent instead of defaulting
	/// to DateTime.MinValue.
	/// </summary>
	[JsonProperty(PropertyName = "retVerStart")]
		public Nullable<DateTime> RetVerStart;

	[JsonProperty(PropertyName = "retVerEnd")]
		public Nullable<DateTime> RetVerEnd;

	[JsonProperty(PropertyName = "possibleRetEnd")]
		public DateTime PossibleRetEnd;

	[JsonProperty(PropertyName = "realRetEnd")]
		public Nullable<DateTime> RealRetEnd;


        public MDCObjectRetentionInfo()
        {
            InitializeSpecificFields();
        }

        public MDCObjectRetentionInfo( MDCObjectRetentionInfo toCopy)
            : base(toCopy)
        {
						RetMinStart = toCopy.RetMinStart;
	RetMinEnd = toCopy.RetMinEnd;
	RetVerStart = toCopy.RetVerStart;
	RetVerEnd = toCopy.RetVerEnd;
	PossibleRetEnd = toCopy.PossibleRetEnd;
	RealRetEnd = toCopy.RealRetEnd;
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
}
