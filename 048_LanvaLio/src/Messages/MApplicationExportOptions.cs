using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Application export request options.
	/// </summary>
	[Serializable]
	public class MApplicationExportOptions : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MApplicationExportOptions()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MApplicationExportOptions(MApplicationExportOptions toCopy)
		{
			// The copy keeps its own list, so adding or removing items on either side does not
			// affect the other; the strings themselves are shared. If toCopy.ExportedItems is
			// null, the List constructor throws.
			Mode = toCopy.Mode;
			ExportType = toCopy.ExportType;
			ExportedItems = new List<string>(toCopy.ExportedItems);
		}

		/// <summary>
		/// Export mode. Default value is: EApplicationExportMode.ActiveWithInactiveDeps
		/// </summary>
		[JsonProperty(PropertyName = "mode")]
		public EApplicationExportMode Mode { get; set; }

		/// <summary>
		/// Export types. Default value is: EApplicationExportType.Full
		/// </summary>
		[JsonProperty(PropertyName = "exportType")]
		public EApplicationExportType ExportType { get; set; }

		/// <summary>
		/// List of exported items.
		/// </summary>
		[JsonProperty(PropertyName = "exportedItems")]
		public IList<string> ExportedItems { get; set; } = new List<string>();

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public virtual void Initialize() => InitializeSpecificFields();

		private void InitializeSpecificFields()
		{
			// These defaults match the property docs; Initialize() resets Mode and ExportType only
			// and leaves ExportedItems as it is.
			Mode = EApplicationExportMode.ActiveWithInactiveDeps;
			ExportType = EApplicationExportType.Full;
		}
	}
}
