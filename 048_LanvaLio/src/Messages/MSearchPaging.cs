/*
 * Holds the offset and size of a page of search results. Both the constructor and Initialize set
 * the defaults of offset 0 and size 25.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MSearchPaging
    /// </summary>
    [Serializable]
    public class MSearchPaging : IMessage
    {
        #region Constructors and Destructors
        public MSearchPaging() : base()
        {
			InitializeSpecificFields();
        }

		public MSearchPaging(MSearchPaging toCopy) : base()
        {
			Offset = toCopy.Offset;
			Size = toCopy.Size;
        }

		/// <summary>
		/// Overwrites both values; for example, a paging at offset 50 with size 10 returns to
		/// offset 0 and size 25.
		/// </summary>
		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		/// <summary>
		/// Offset
		/// </summary>
		[JsonProperty(PropertyName = "offset")]
		public int Offset { get; set; }

		/// <summary>
		/// Size
		/// </summary>
		[JsonProperty(PropertyName = "size")]
		public int Size { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
			Offset = 0;
			Size = 25;
        }
        #endregion
	}
}
