/*
 * Wraps a single long as a JSON message under the key value; the copy constructor copies the
 * number, and a payload without that key leaves Value at 0.
 */
namespace TorroVan.Messages
{
	using System;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	[Serializable()]
	public class MLong : IMessage
	{
		public MLong()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLong(MLong toCopy)
		{
			this.Value = toCopy.Value;
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		[JsonPropertyAttribute(PropertyName="value")]
		public long Value;
	}
}
