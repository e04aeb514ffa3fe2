/*
 * Log of changes to an authority list's external entry settings, with one value change record each
 * for Table, NameColumn, LanguageColumn, LabelColumn and DescriptionColumn. Every member may be
 * null, and the copy constructor handles all five the same way.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListExternalEntryLogInfo

	[System.Serializable]
	public class MAuthorityListExternalEntryLogInfo : IMessage {

		public MAuthorityListExternalEntryLogInfo() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListExternalEntryLogInfo(MAuthorityListExternalEntryLogInfo toCopy) {
			
			// Each member is checked for null and, if set, rebuilt by Activator.CreateInstance
			// from its runtime type, so a subclass of MValueChangeInfo is copied as that subclass.
			// A runtime type without a constructor taking that object throws
			// MissingMethodException.
			Table = toCopy.Table != null ? (MValueChangeInfo) Activator.CreateInstance(toCopy.Table.GetType(), new object[] { toCopy.Table }) : null;
			NameColumn = toCopy.NameColumn != null ? (MValueChangeInfo) Activator.CreateInstance(toCopy.NameColumn.GetType(), new object[] { toCopy.NameColumn }) : null;
			LanguageColumn = toCopy.LanguageColumn != null ? (MValueChangeInfo) Activator.CreateInstance(toCopy.LanguageColumn.GetType(), new object[] { toCopy.LanguageColumn }) : null;
			LabelColumn = toCopy.LabelColumn != null ? (MValueChangeInfo) Activator.CreateInstance(toCopy.LabelColumn.GetType(), new object[] { toCopy.LabelColumn }) : null;
			DescriptionColumn = toCopy.DescriptionColumn != null ? (MValueChangeInfo) Activator.CreateInstance(toCopy.DescriptionColumn.GetType(), new object[] { toCopy.DescriptionColumn }) : null;
		}
		
		[JsonProperty(PropertyName = "table")]
		public MValueChangeInfo Table { get; set; }

		[JsonProperty(PropertyName = "nameColumn")]
		public MValueChangeInfo NameColumn { get; set; }

		[JsonProperty(PropertyName = "languageColumn")]
		public MValueChangeInfo LanguageColumn { get; set; }

		[JsonProperty(PropertyName = "labelColumn")]
		public MValueChangeInfo LabelColumn { get; set; }

		[JsonProperty(PropertyName = "descriptionColumn")]
		public MValueChangeInfo DescriptionColumn { get; set; }
		
		public virtual void Initialize() {
			
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListExternalEntryLogInfo
}
