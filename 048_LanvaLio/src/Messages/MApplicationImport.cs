using LanvaLio.Enums;
using TorroVan.Types;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Application import request parameters.
	/// </summary>
	[Serializable]
	public class MApplicationImport : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MApplicationImport()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MApplicationImport(MApplicationImport toCopy)
		{
			// Application is copied by reference from the source data.
			Application = toCopy.Application;
			ScheduledJobHandling = toCopy.ScheduledJobHandling;
			SearchesHandling = toCopy.SearchesHandling;
		}

		/// <summary>
		/// Scheduled jobs handling strategy. Default value is: EApplicationImportJobHandling.Update
		/// </summary>
		[JsonProperty(PropertyName = "scheduledJobHandling")]
		public EApplicationImportJobHandling ScheduledJobHandling { get; set; }

		/// <summary>
		/// Searches handling strategy. Default value is: EApplicationImportSearchesHandling.Update
		/// </summary>
		[JsonProperty(PropertyName = "searchesHandling")]
		public EApplicationImportSearchesHandling SearchesHandling { get; set; }

		/// <summary>
		/// Application data.
		/// </summary>
		[JsonProperty(PropertyName = "application")]
		public BinaryData Application { get; set; } = new BinaryData();

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public virtual void Initialize() => InitializeSpecificFields();

		private void InitializeSpecificFields()
		{
			// Initialize() resets only the two handling strategies to Update; Application keeps
			// its current value.
			ScheduledJobHandling = EApplicationImportJobHandling.Update;
			SearchesHandling = EApplicationImportSearchesHandling.Update;
		}
	}
}
