/*
 * Adds a State to the rendition rule creation data and joins the base class's copy and initialize
 * chains.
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
	/// Model representing an instance of rendition rule
	/// </summary>
	[Serializable]
	public class MRenditionSettingsInfo : MRenditionSettingsCreateData
	{
		[JsonProperty(PropertyName = "state")]
		
		public MState State;

		#region Constructors

		public MRenditionSettingsInfo()
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// The base copy runs first. State is then rebuilt through its runtime type's public
		/// constructor that takes that object, so an MState subclass keeps its type; a type without
		/// such a constructor throws here.
		/// </summary>
		public MRenditionSettingsInfo(MRenditionSettingsInfo toCopy) : base(toCopy)
		{
 			State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State): null; 
		}

		#endregion

		#region Methods
		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}


		private void InitializeSpecificFields()
		{
		} 
 
		#endregion
	}
}
