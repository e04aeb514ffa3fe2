/*
 * Base for search results, holding a size and a flag for whether a limit was crossed. Both start
 * at their type defaults, 0 and false, because the local setup is empty.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MSearchResultsBase
    /// </summary>
    [Serializable]
    public class MSearchResultsBase : IMessage
    {
        #region Constructors and Destructors
        public MSearchResultsBase() : base()
        {
			InitializeSpecificFields();
        }

		/// <summary>
		/// Both members are value types, so assignment gives an independent copy.
		/// </summary>
		public MSearchResultsBase(MSearchResultsBase toCopy) : base()
        {
			Size = toCopy.Size;
			LimitCrossed = toCopy.LimitCrossed;
        }

		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		/// <summary>
		/// Size
		/// </summary>
		[JsonProperty(PropertyName = "size")]
		public int Size { get; set; }

		/// <summary>
		/// Limit crossed
		/// </summary>
		[JsonProperty(PropertyName = "limitCrossed")]
		public bool LimitCrossed { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
