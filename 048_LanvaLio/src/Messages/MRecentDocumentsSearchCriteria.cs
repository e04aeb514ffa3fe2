using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Messages;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message object that holds search criteria for recent documents
	/// </summary>
	[Serializable]
	public class MRecentDocumentsSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRecentDocumentsSearchCriteria" /> class.
		/// </summary>
		public MRecentDocumentsSearchCriteria()
		{
			// Only the MSearchCriteria constructor defaults apply.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRecentDocumentsSearchCriteria" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRecentDocumentsSearchCriteria(MRecentDocumentsSearchCriteria toCopy)
        :base(toCopy)
		{
			// The base fields come from base(toCopy). User becomes a new instance of its runtime
			// type, and a null value stays null.
			User = toCopy.User == null ? null : (MCode) Activator.CreateInstance(toCopy.User.GetType(), new object[] { toCopy.User });
		}

        /// <summary>
        /// User to search for
        /// </summary>
        [JsonProperty(PropertyName="user")]
        public MCode User { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

		#region constants
		/// <summary>
		/// Defines the standard sorting columns.
		/// To sort by specific criteria just pass the following
		/// constants to the 'SortBy' property:
		///
		/// SORTING_LAST_ACCESS = "LAST_ACCESS"
		/// </summary>
		public static class SortingSortColumn
		{
			/// <summary>
			/// Sort by lastAccess
			/// </summary>
			public const string LastAccess = "LAST_ACCESS";
		}
		#endregion constants

		#region IMessage Members

		/// <summary>
		/// Reset the instance to standard values
		/// </summary>
		public override void Initialize()
		{
			// Only the base reset has any effect, because this class has no defaults of its own.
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
