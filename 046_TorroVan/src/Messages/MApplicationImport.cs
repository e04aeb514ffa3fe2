/*
 * Carries an application package as BinaryData plus two override flags that default to false, all
 * serialized to JSON.
 */
using TorroVan.LowLevel;
using TorroVan.Types;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
	[Serializable]
	public class MApplicationImport : IMessage
	{
		[JsonProperty( PropertyName = "overrideJobs" )]
		public bool OverrideJobs;
		[JsonProperty( PropertyName = "overrideSearches" )]
		public bool OverrideSearches;
		[JsonProperty( PropertyName = "application" )]
		public BinaryData Application = new BinaryData();

		public MApplicationImport() { InitializeSpecificFields(); }

		/// <summary>
		/// Copies the override flags and the application payload.
		/// </summary>
		public MApplicationImport( MApplicationImport toCopy )
		{
			OverrideJobs = toCopy.OverrideJobs;
			OverrideSearches = toCopy.OverrideSearches;
			// The copy references the same BinaryData object as the source rather than a new one,
			// unlike the fresh instance the default constructor creates.
			Application = toCopy.Application;
		}

		public virtual void Initialize() { InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
			OverrideJobs = false;
			OverrideSearches = false;
		}
	}
}
