namespace TorroVan.Messages
{
	using System;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Class representing a link between content objects
	/// </summary>
	[Serializable()]
	public class MLTAContentLink : IMessage
	{
		/// <summary>
		/// This is an outgoing link
		/// </summary>
		public static readonly string DIRECTION_OUTGOING = "O";
		
		/// <summary>
		/// This is an incoming link
		/// </summary>
		public static readonly string DIRECTION_INCOMING = "I";
		/// <summary>
		/// Lists every value accepted for Direction. A new direction constant must be added here
		/// too.
		/// </summary>
		public static readonly string[] ALL_DIRECTION = new string[] { DIRECTION_OUTGOING, DIRECTION_INCOMING };
		public MLTAContentLink()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTAContentLink(MLTAContentLink toCopy)
		{
			// Direction is a one-letter string, so the value copy is complete.
			this.Direction = toCopy.Direction;
			// The link target and its category are cloned by runtime type, and either may be null.
			this.ToObject = ( toCopy.ToObject != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.ToObject.GetType(), toCopy.ToObject) : null;
			this.Category = ( toCopy.Category != null ) ? (MCode)Activator.CreateInstance(toCopy.Category.GetType(), toCopy.Category) : null;
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		/// <summary>
		/// Direction of the link
		///
		/// One of these static values:
		/// - DIRECTION_OUTGOING
		/// - DIRECTION_INCOMING
		/// </summary>
		[JsonPropertyAttribute(PropertyName="direction")]
		public string Direction;

		/// <summary>
		/// Sequence number of the linked content
		/// </summary>
		[JsonPropertyAttribute(PropertyName="toObject")]
		public MLTASEQ ToObject;

		/// <summary>
		/// The category of the link
		/// </summary>
		[JsonPropertyAttribute(PropertyName="category")]
		public MCode Category;

	}
}
