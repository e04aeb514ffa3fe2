namespace TorroVan.Messages
{
	using System;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Class returned by the webserver when a mime service has been queried
	/// </summary>
	[Serializable()]
	public class MLTABinaryData : IMessage
	{
		public MLTABinaryData()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTABinaryData(MLTABinaryData toCopy)
		{
			this.Seq = ( toCopy.Seq != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq) : null;
			this.Binary = toCopy.Binary;
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		[JsonPropertyAttribute(PropertyName="seq")]
		public MLTASEQ Seq;

		[JsonPropertyAttribute(PropertyName="binary")]
		public BinaryData Binary = new BinaryData();

	}
}
