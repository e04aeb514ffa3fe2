/*
 * Acts as the abstract root of authentication method configuration messages. Each serialized
 * instance carries its concrete class name under "sdstype", and JsonSubtypes is named as the
 * converter keyed on that property.
 */
using TorroVan.JsonAttributes;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
	[Serializable]
	[JsonConverter( typeof( JsonSubtypes ), "sdstype" )]
	public abstract class MAuthenticationMethodConfigurationBase : IMessage
	{
		[JsonProperty( PropertyName = "sdstype" )]
		public string SdsType { get { return GetType().Name; } }

		public MAuthenticationMethodConfigurationBase() { InitializeSpecificFields(); }

		public MAuthenticationMethodConfigurationBase( MAuthenticationMethodConfigurationBase toCopy )
		{
		}

		public virtual void Initialize() { InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
		}
	}
}
