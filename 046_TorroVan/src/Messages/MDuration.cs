/*
 * Duration split into seven independent integer parts, from years down to milliseconds, each its
 * own JSON field. Nothing normalizes them, so 90 minutes stays 90 rather than becoming 1 hour 30.
 * The default constructor and Initialize both zero every part.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDuration : IMessage
	{
		#region Declaration

			[JsonProperty(PropertyName = "years")]
			public int Years;

			[JsonProperty(PropertyName = "months")]
			public int Months;

			[JsonProperty(PropertyName = "days")]
			public int Days;

			[JsonProperty(PropertyName = "hours")]
			public int Hours;

			[JsonProperty(PropertyName = "minutes")]
			public int Minutes;

			[JsonProperty(PropertyName = "seconds")]
			public int Seconds;

			[JsonProperty(PropertyName = "milliseconds")]
			public int Milliseconds;

		#endregion
		#region Constructors

			public MDuration()
			{
				InitializeSpecificFields();
			}

			public MDuration(MDuration toCopy)
			{
				Years = toCopy.Years;
				Months = toCopy.Months;
				Days = toCopy.Days;
				Hours = toCopy.Hours;
				Minutes = toCopy.Minutes;
				Seconds = toCopy.Seconds;
				Milliseconds = toCopy.Milliseconds;
			}

		#endregion
		#region IMessage Members

			public virtual void Initialize()
			{
				InitializeSpecificFields();
			}

		#endregion
		/// <summary>
		/// Sets all seven parts to zero. The copy constructor skips this and takes the source's
		/// values instead.
		/// </summary>
		private void InitializeSpecificFields()
		{
			Years = 0;
			Months = 0;
			Days = 0;
			Hours = 0;
			Minutes = 0;
			Seconds = 0;
			Milliseconds = 0;
		}
	}
}
