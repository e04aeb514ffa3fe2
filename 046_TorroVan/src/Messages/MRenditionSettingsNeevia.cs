/*
 * Holds a single Timeout as a JSON message. The default constructor and Initialize set it to -1,
 * and the copy constructor copies it from its source.
 */
using System;

using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
namespace TorroVan.Messages
{
	#pragma warning disable CS0067, CS1591

	#region Using directives


	#endregion

	/// <summary>
	/// Model representing Neevia settings
	/// </summary>
	[Serializable]
	public class MRenditionSettingsNeevia : IMessage
	{
		/// <summary>
		/// A long, so JSON integers beyond the int range still deserialize.
		/// </summary>
		[JsonProperty(PropertyName = "timeout")]
		
		public long Timeout;

		#region Constructors

		public MRenditionSettingsNeevia()
		{
			InitializeSpecificFields();
		}
		
		public MRenditionSettingsNeevia(MRenditionSettingsNeevia toCopy)
		{
			Timeout = toCopy.Timeout;
		}

		#endregion

		#region Methods
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}


		private void InitializeSpecificFields()
		{
			Timeout = -1;

		} 
		#endregion
	}
}
