/*
 * Carries the answer to one mobile capture request: its own optional id, the id of the request it
 * answers, a creation date and the uploaded units. RequestId is a plain long, so it reads 0 when
 * not set.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureResponse
	/// </summary>
    [Serializable]
    public class MMobileCaptureResponse: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureResponse() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureResponse(MMobileCaptureResponse toCopy)
		{
			Id = toCopy.Id;
			RequestId = toCopy.RequestId;
			// The copy gets a new list that still points at the same unit objects. The source's
			// Units must not be null, or the List constructor throws.
			Units = new List<MMobileCaptureUploadedUnit>(toCopy.Units);
			CreationDate = toCopy.CreationDate;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public long? Id { get; set; }

		/// <summary>
		/// requestId
		/// </summary>
		[JsonProperty(PropertyName = "requestId")]
		public long RequestId { get; set; }

		/// <summary>
		/// units List
		/// </summary>
		[JsonProperty(PropertyName = "units")]
		public IList<MMobileCaptureUploadedUnit> Units { get; set; } = new List<MMobileCaptureUploadedUnit>();


		/// <summary>
		/// creationDate
		/// </summary>
		[JsonProperty(PropertyName = "creationDate")]
		public DateTime? CreationDate { get; set; }
		#endregion Properties

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public virtual void Initialize()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// This method is empty, so Units starts as the empty list from its initializer.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
	}
}
