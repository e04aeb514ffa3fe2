using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing an invoice export request.
	/// </summary>
	[Serializable]
	public class MAPSuiteExportData : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteExportData()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteExportData(MAPSuiteExportData toCopy)
		{
			// A new list holding the same MCode instances; a null source list throws.
			Ids = new List<MCode>(toCopy.Ids);
			ExportType = toCopy.ExportType;
		}
		
		/// <summary>
		/// Invoices to exported or marked as exported.
		/// </summary>
		[JsonProperty(PropertyName = "ids")]
		public IList<MCode> Ids { get; set; } = new List<MCode>();

		/// <summary>
		/// Export type to perform. Default value is: CSV
		/// </summary>
		[JsonProperty(PropertyName = "exportType")]
		public EAPSuiteExportType ExportType { get; set; }

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public virtual void Initialize() => InitializeSpecificFields();

		private void InitializeSpecificFields()
		{
			// The default export type is Csv; reset leaves Ids unchanged.
			ExportType = EAPSuiteExportType.Csv;
		}
	}
}
