/*
 * Wraps a single DateTime value for JSON exchange. The parameterless constructor leaves it at
 * default(DateTime), and the copy constructor copies the struct, including its Kind.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDate : IMessage
	{
		[JsonProperty(PropertyName = "value")]
		public DateTime Value;
		
		public MDate()
		{
			InitializeSpecificFields();
		}
		
		public MDate(MDate toCopy) : base()
		{
			Value = toCopy.Value;
		}
		
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
