/*
 * Holds a sort column name and a direction flag for a search. SortColumn is a free string, so
 * nothing here checks it against lists such as
 * MRetentionDefinitionSearchCriteria.SortingSortColumn. SortAscending starts false.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MSearchSorting
    /// </summary>
    [Serializable]
    public class MSearchSorting : IMessage
    {
        #region Constructors and Destructors
        public MSearchSorting() : base()
        {
			InitializeSpecificFields();
        }

		public MSearchSorting(MSearchSorting toCopy) : base()
        {
			SortColumn = toCopy.SortColumn;
			SortAscending = toCopy.SortAscending;
        }

		/// <summary>
		/// Changes nothing, because the local setup is empty; the column and direction keep their
		/// values.
		/// </summary>
		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		/// <summary>
		/// Sort column
		/// </summary>
		[JsonProperty(PropertyName = "sortColumn")]
		public string SortColumn { get; set; }

		/// <summary>
		/// Sort ascending
		/// </summary>
		[JsonProperty(PropertyName = "sortAscending")]
		public bool SortAscending { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
