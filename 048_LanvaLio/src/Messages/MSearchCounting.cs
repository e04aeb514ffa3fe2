/*
 * Holds how a search counts its results, as a count mode, a count limit and a count hint. A new
 * instance, or one passed to Initialize, gets CountLimit 500 and CountHint 0.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MSearchCounting
    /// </summary>
    [Serializable]
    public class MSearchCounting : IMessage
    {
        #region Constructors and Destructors
        public MSearchCounting() : base()
        {
			InitializeSpecificFields();
        }

		public MSearchCounting(MSearchCounting toCopy) : base()
        {
			CountMode = toCopy.CountMode;
			CountLimit = toCopy.CountLimit;
			CountHint = toCopy.CountHint;
        }

		/// <summary>
		/// Resets CountLimit and CountHint but leaves CountMode alone. For example, a counting with
		/// limit 1000 and hint 40 goes back to 500 and 0, while its mode is kept.
		/// </summary>
		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		/// <summary>
		/// Count mode
		/// </summary>
		[JsonProperty(PropertyName = "countMode")]
		public ESearchCountMode CountMode { get; set; }

		/// <summary>
		/// Count limit
		/// </summary>
		[JsonProperty(PropertyName = "countLimit")]
		public int CountLimit { get; set; }

		/// <summary>
		/// Count hint
		/// </summary>
		[JsonProperty(PropertyName = "countHint")]
		public int CountHint { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
			CountLimit = 500;
			CountHint = 0;
        }
        #endregion
	}
}
