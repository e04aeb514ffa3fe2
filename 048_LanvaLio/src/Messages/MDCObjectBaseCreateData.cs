/*
 * Holds the data sent to create an object, grouping base properties, position, index card, saved
 * query, security, retention and shortcut code under camelCase JSON keys. Construction and
 * Initialize both run the private InitializeSpecificFields, which assigns nothing, so every member
 * starts at its default. The copy constructor clones each non-null member through its runtime
 * type, and MDCObjectCreateData chains to it with base(toCopy).
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectBaseCreateData	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region Properties property ------------------------------------------------------------

		[JsonProperty(PropertyName = "properties")]
		public MDCObjectBaseProperties Properties { get; set; }
	
		#endregion
	
		#region Position property -------------------------------------------------------------

		[JsonProperty(PropertyName = "position")]
		public MDCObjectPosition Position { get; set; }
	
		#endregion
	
		#region IndexCard property -------------------------------------------------------------

		[JsonProperty(PropertyName = "indexCard")]
		public MIndexCard IndexCard { get; set; }
	
		#endregion
	
		#region SavedQueryData property --------------------------------------------------------

		[JsonProperty(PropertyName = "savedQueryData")]
		public MDCObjectUnifiedSearchCriteria SavedQueryData { get; set; }
	
		#endregion
	
		#region SecurityData property ----------------------------------------------------------

		[JsonProperty(PropertyName = "securityData")]
		public MDCObjectSecurityData SecurityData { get; set; }
	
		#endregion
	
		#region RetentionData property ---------------------------------------------------------

		[JsonProperty(PropertyName = "retentionData")]
		public MDCObjectRetentionData RetentionData { get; set; }
	
		#endregion
	
		#region ShortcutData property ----------------------------------------------------------

		[JsonProperty(PropertyName = "shortcutData")]
		public MCode ShortcutData { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectBaseCreateData() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// toCopy must not be null. Each non-null member is rebuilt by Activator.CreateInstance on
		/// its runtime type, with the original as the only argument, so a subtype stays that
		/// subtype in the copy. That type needs a public constructor taking the instance, or
		/// Activator throws MissingMethodException. A null member stays null.
		/// </summary>
		public MDCObjectBaseCreateData( MDCObjectBaseCreateData toCopy ) 
		{
			Properties = toCopy.Properties != null ? ( MDCObjectBaseProperties )Activator.CreateInstance( toCopy.Properties.GetType(), new object[] { toCopy.Properties } ) : null;
			Position = toCopy.Position != null ? ( MDCObjectPosition )Activator.CreateInstance( toCopy.Position.GetType(), new object[] { toCopy.Position } ) : null;
			IndexCard = toCopy.IndexCard != null ? ( MIndexCard )Activator.CreateInstance( toCopy.IndexCard.GetType(), new object[] { toCopy.IndexCard } ) : null;
			SavedQueryData = toCopy.SavedQueryData != null ? ( MDCObjectUnifiedSearchCriteria )Activator.CreateInstance( toCopy.SavedQueryData.GetType(), new object[] { toCopy.SavedQueryData } ) : null;
			SecurityData = toCopy.SecurityData != null ? ( MDCObjectSecurityData )Activator.CreateInstance( toCopy.SecurityData.GetType(), new object[] { toCopy.SecurityData } ) : null;
			RetentionData = toCopy.RetentionData != null ? ( MDCObjectRetentionData )Activator.CreateInstance( toCopy.RetentionData.GetType(), new object[] { toCopy.RetentionData } ) : null;
			ShortcutData = toCopy.ShortcutData != null ? ( MCode )Activator.CreateInstance( toCopy.ShortcutData.GetType(), new object[] { toCopy.ShortcutData } ) : null;
		}

		/// <summary>
		/// Overrides call base.Initialize() before their own hook, so defaults apply from the root
		/// type down. Properties that are already set are not cleared.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Private, so each class in a hierarchy keeps its own hook. It is empty here, so no member
		/// gets a default.
		/// </summary>
		private void InitializeSpecificFields()
		{

		}

		#endregion
	}
}
