namespace TorroVan.Messages
{
	using System;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Index information about an index of a content.
	/// </summary>
	[Serializable()]
	public class MLTAIndexField : IMessage
	{
		public MLTAIndexField()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTAIndexField(MLTAIndexField toCopy)
		{
			this.Code = ( toCopy.Code != null ) ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			// Value is a string, which may be null. The code is cloned by its runtime type.
			this.Value = toCopy.Value;
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		/// <summary>
		/// code of the index
		/// </summary>
		[JsonPropertyAttribute(PropertyName="code")]
		public MCode Code;

		/// <summary>
		/// The value is carried as text whatever the index type is.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="value")]
		public string Value;

	}
}
