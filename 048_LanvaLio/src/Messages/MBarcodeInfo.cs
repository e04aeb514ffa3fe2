/*
 * Describes one barcode: its id, state, text, creation time and creating user, plus object and
 * version codes. Each reference member is cloned in the copy constructor, so a copy does not share
 * the top-level code or state objects with its source.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MBarcodeInfo

	[System.Serializable]
	public class MBarcodeInfo : IMessage {

		public MBarcodeInfo() {

			InitializeSpecificFields();
		}
		
		public MBarcodeInfo(MBarcodeInfo toCopy) {
			
			// All five code and state members follow the same pattern: null is kept, and otherwise
			// Activator builds a new instance of the runtime type from the source object.
			Id = toCopy.Id != null ? (MCode) Activator.CreateInstance(toCopy.Id.GetType(), new object[] { toCopy.Id }) : null;
			State = toCopy.State != null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State }) : null;
			Text = toCopy.Text;
			// CreateDate is a DateTime value, so assignment copies it; Text is an immutable
			// string.
			CreateDate = toCopy.CreateDate;
			CreateUser = toCopy.CreateUser != null ? (MCode) Activator.CreateInstance(toCopy.CreateUser.GetType(), new object[] { toCopy.CreateUser }) : null;
			ObjectId = toCopy.ObjectId != null ? (MCode) Activator.CreateInstance(toCopy.ObjectId.GetType(), new object[] { toCopy.ObjectId }) : null;
			VersionId = toCopy.VersionId != null ? (MCode) Activator.CreateInstance(toCopy.VersionId.GetType(), new object[] { toCopy.VersionId }) : null;
		}
		
		[JsonProperty(PropertyName = "id")]
		public MCode Id { get; set; }

		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }

		[JsonProperty(PropertyName = "text")]
		public string Text { get; set; }

		[JsonProperty(PropertyName = "createDate")]
		public System.DateTime CreateDate { get; set; }

		[JsonProperty(PropertyName = "createUser")]
		public MCode CreateUser { get; set; }

		[JsonProperty(PropertyName = "objectId")]
		public MCode ObjectId { get; set; }

		[JsonProperty(PropertyName = "versionId")]
		public MCode VersionId { get; set; }
		
		public virtual void Initialize() {
			
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MBarcodeInfo
}
