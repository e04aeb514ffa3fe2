namespace TorroVan.Messages
{
	using System;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;

	/// <summary>
	/// Class that is used to carry information about an ACL or a content object
	/// ACL Instance, ACL metamodels (ACL, ACL role, ACL state rule), Content, Content type, Content type group
	/// </summary>
	[Serializable()]
	public class MLTAID : IMessage
	{
		public MLTAID()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTAID(MLTAID toCopy)
		{
			// Id is an immutable string, so this copy is complete.
			this.Id = toCopy.Id;
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		/// <summary>
		/// Convenience constructor that sets Id directly. It accepts null.
		/// </summary>
		public MLTAID(string id){
			this.Id = id;
		}

		[JsonPropertyAttribute(PropertyName="id")]
		public string Id;

		public override bool Equals(object obj) {
			// The exact runtime type must match, so a subclass instance never equals a base
			// MLTAID. Two null Ids are equal.
			if (obj == null || GetType() != obj.GetType())
				return false;

			MLTAID item = (MLTAID) obj;
			return Id == item.Id;
		}

		/// <summary>
		/// Returns a constant, which stays consistent with Equals for any Id. All instances fall
		/// into one hash bucket.
		/// </summary>
		public override int GetHashCode() {
			return 0;
		}
	}
}
