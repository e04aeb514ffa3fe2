/*
 * Describes how documents are looked up during an import: a search mode, a file-name glob, a
 * document format and a directory, each serialised under the name in its attribute. The default
 * constructor and Initialize run an empty InitializeSpecificFields, so no property gets a default
 * here.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Document search options
	/// </summary>
	[Serializable]
	public class MImportDocumentSearchOptions : IMessage
	{
#region Constructors

		public MImportDocumentSearchOptions() : base()
		{
			InitializeSpecificFields();
		}

		public MImportDocumentSearchOptions(MImportDocumentSearchOptions toCopy)
		{
			Mode = toCopy.Mode;
			DocumentFileNameGlob = toCopy.DocumentFileNameGlob;
			// Activator.CreateInstance on the runtime type calls that type's copy constructor, so
			// a derived format such as MImportXMLFormat is copied as itself rather than cut down
			// to MImportFormat; a null format stays null.
			DocumentFileFormat = toCopy.DocumentFileFormat == null ? null : (MImportFormat) Activator.CreateInstance(toCopy.DocumentFileFormat.GetType(), toCopy.DocumentFileFormat);
			DocumentDirectoryBE = toCopy.DocumentDirectoryBE;
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "mode")]
		public EImportDocumentSearchMode Mode { get; set; }
		
		[JsonProperty(PropertyName = "documentFileNameGlob")]
		public string DocumentFileNameGlob { get; set; }
		
		[JsonProperty(PropertyName = "documentFileFormat")]
		public MImportFormat DocumentFileFormat { get; set; }
		
		[JsonProperty(PropertyName = "documentDirectoryBE")]
		public string DocumentDirectoryBE { get; set; }
#endregion

#region Public Methods

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
		}

#endregion

	}
}
