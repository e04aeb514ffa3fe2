#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;

	/// <summary>
	/// Detailed informations about the state of a request on a LTA.
	/// </summary>
	[Serializable()]
	public class MLTARequestInfo : MLTARequestData
	{
		/// <summary>
		/// The state of the request.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "state")]
		public MState State;

		/// <summary>
		/// Date of creation of the request.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "creationDate")]
		public DateTime CreationDate;

		/// <summary>
		/// Date of start execution distant service via LTA. Should be fill only by distant serv via LTA.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "startDate")]
		public DateTime? StartDate;

		/// <summary>
		/// Date of error execution distant service via LTA. Should be fill only by distant serv via LTA.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "errorDate")]
		public DateTime? ErrorDate;

		/// <summary>
		/// Text of an error, if any occured while processing the request.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "errorText")]
		public string ErrorText;

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTARequestInfo"/> class.
		/// </summary>
		public MLTARequestInfo() : base()
		{
			// base() runs first, so the inherited fields are set up before this class's own.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTARequestInfo"/> class.
		/// </summary>
		public MLTARequestInfo(MLTARequestInfo toCopy) : base(toCopy)
		{
			// State is copied through its runtime type's copy constructor, so a derived MState
			// survives the copy; null stays null.
			this.State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), new object[]{toCopy.State}) : null;
			// CreationDate is not nullable, so a request without a date copies as
			// DateTime.MinValue and not as null.
			this.CreationDate = toCopy.CreationDate;
			this.StartDate = toCopy.StartDate;
			this.ErrorDate = toCopy.ErrorDate;
			this.ErrorText = toCopy.ErrorText;
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs before this class's own, keeping the same order as construction.
			base.Initialize();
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
