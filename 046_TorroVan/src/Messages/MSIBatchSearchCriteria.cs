#pragma warning disable 1591

namespace TorroVan.Messages {
	using TorroVan.LowLevel;
	using TorroVan.Types;
	using System;
	using System.Net.Sockets;
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	
	/// <summary>
	/// The message class allowing to provide information in order to identify the items to search.
	/// </summary>
	[global::System.Serializable()]
	public partial class MSIBatchSearchCriteria : MSearchCriteria {
		/// <summary>
		/// ID
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_ID = "ID";
		/// <summary>
		/// Creation Date
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CREATION_DATE";
		/// <summary>
		/// Array with all possibles values for SortingSortColumn.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = new string[] { SORTING_SORTCOLUMN_ID, SORTING_SORTCOLUMN_CREATION_DATE};
		[JsonProperty(PropertyName = "job")]
		public MCode Job;
		
		public MSIBatchSearchCriteria() {
			this.InitializeSpecificFields();
		}
		
		public MSIBatchSearchCriteria(MSIBatchSearchCriteria toCopy) : base(toCopy) {
			this.Job = toCopy.Job != null? (MCode)Activator.CreateInstance(toCopy.Job.GetType(), new object[] { toCopy.Job }): null;
		}
		
		public override void Initialize() {
			base.Initialize();
			this.InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
