#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;

	/// <summary>
	/// Decorrel of this class caused obj i mpossible to unmarsh ifclass contains a list of something.
	/// </summary>
	[Serializable()]
	public class MMobileCaptureDirectUploadFullInfo : TorroVan.LowLevel.IMessage
	{
		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "serverUrl")]
		public string ServerUrl;

		/// <summary>
		/// Initializes a new instance of the <see cref="MMobileCaptureDirectUploadFullInfo"/> class.
		/// </summary>
		public MMobileCaptureDirectUploadFullInfo()
		{
			// ServerUrl starts null.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MMobileCaptureDirectUploadFullInfo"/> class.
		/// </summary>
		public MMobileCaptureDirectUploadFullInfo(MMobileCaptureDirectUploadFullInfo toCopy)
		{
			// Only ServerUrl is copied here; derived classes copy their own fields after calling
			// base(toCopy).
			this.ServerUrl = toCopy.ServerUrl;
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public virtual void Initialize()
		{
			// This is virtual so that MMobileCaptureDirectUpload can run this reset before its
			// own.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes the specific fields to their default values. Must be used only internally by constructor.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
