using System;
using Newtonsoft.Json;
using LanvaLio.Messages;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Holds summarized information about a recent document
	/// </summary>
	[Serializable]
	public class MRecentDocumentSummaryInfo : MBaseSummaryInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRecentDocumentSummaryInfo" /> class.
		/// </summary>
		public MRecentDocumentSummaryInfo()
		{
			// All state lives in MBaseSummaryInfo. This class adds no fields or defaults.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRecentDocumentSummaryInfo" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRecentDocumentSummaryInfo(MRecentDocumentSummaryInfo toCopy)
        :base(toCopy)
		{
		}


        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public override void Initialize()
		{
			// Calls the MBaseSummaryInfo reset, which does all of the work.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion IMessage Members

	}
}
