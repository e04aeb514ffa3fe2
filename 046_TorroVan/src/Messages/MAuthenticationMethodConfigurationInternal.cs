/*
 * Adds no fields to the base configuration, so its JSON carries only the inherited "sdstype" value
 * "MAuthenticationMethodConfigurationInternal". Its constructors and Initialize simply chain to
 * the base.
 */
using System;

namespace TorroVan.Messages
{
	[Serializable]
	public class MAuthenticationMethodConfigurationInternal : MAuthenticationMethodConfigurationBase
	{
		public MAuthenticationMethodConfigurationInternal() { InitializeSpecificFields(); }

		public MAuthenticationMethodConfigurationInternal( MAuthenticationMethodConfigurationInternal toCopy ) : base( toCopy )
		{
		}

		public override void Initialize() { base.Initialize(); InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
		}
	}
}
