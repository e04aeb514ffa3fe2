/*
 * Pairs an index model info with an object's create data, which serves as its context.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectContextUpdateIndexModelData	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region Model property -----------------------------------------------------------------

		[JsonProperty(PropertyName = "model")]
		public MIndexModelInfo Model { get; set; }
	
		#endregion
	
		#region Context property ---------------------------------------------------------------

		[JsonProperty(PropertyName = "context")]
		public MDCObjectCreateData Context { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectContextUpdateIndexModelData() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Context is copied through the MDCObjectCreateData copy constructor, which chains to the
		/// base create data. As a result, the context's binary content and base members are cloned
		/// as well. A subclass of either member is recreated as that subclass, which requires a
		/// public constructor taking the instance.
		/// </summary>
		public MDCObjectContextUpdateIndexModelData( MDCObjectContextUpdateIndexModelData toCopy ) 
		{
			Model = toCopy.Model != null ? ( MIndexModelInfo )Activator.CreateInstance( toCopy.Model.GetType(), new object[] { toCopy.Model } ) : null;
			Context = toCopy.Context != null ? ( MDCObjectCreateData )Activator.CreateInstance( toCopy.Context.GetType(), new object[] { toCopy.Context } ) : null;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields()
		{

		}

		#endregion
	}
}
