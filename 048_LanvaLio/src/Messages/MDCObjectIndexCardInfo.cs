/*
 * Extends MDCObjectShortInfo with the object's index card.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectIndexCardInfo	:	MDCObjectShortInfo
	{
		#region Property -----------------------------------------------------------------------

		#region IndexCard property -------------------------------------------------------------

		[JsonProperty(PropertyName = "indexCard")]
		public MIndexCard IndexCard { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectIndexCardInfo() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// base(toCopy) copies the short info part first. The index card is then cloned from its
		/// runtime type, and it stays null when the source has none.
		/// </summary>
		public MDCObjectIndexCardInfo( MDCObjectIndexCardInfo toCopy ) : base( toCopy )
		{
			IndexCard = toCopy.IndexCard != null ? ( MIndexCard )Activator.CreateInstance( toCopy.IndexCard.GetType(), new object[] { toCopy.IndexCard } ) : null;
		}

		/// <summary>
		/// Runs MDCObjectShortInfo's setup before this class's empty hook.
		/// </summary>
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
