/*
 * Base message for a direct upload that holds only a server address, serialised as "serverUrl".
 * MMobileCaptureDirectUpload extends it.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureDirectUploadFullInfo
	/// </summary>
    [Serializable]
    public class MMobileCaptureDirectUploadFullInfo: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureDirectUploadFullInfo() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureDirectUploadFullInfo(MMobileCaptureDirectUploadFullInfo toCopy)
		{
			// Only ServerUrl is copied. This constructor does not call InitializeSpecificFields,
			// so the copy holds the source's value alone.
			ServerUrl = toCopy.ServerUrl;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// serverUrl
		/// </summary>
		[JsonProperty(PropertyName = "serverUrl")]
		public string ServerUrl { get; set; }
		#endregion Properties

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public virtual void Initialize()
		{
            InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
	}
}
