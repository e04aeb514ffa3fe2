using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the TaskCommentDeleteLogInfo message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MTaskCommentDeleteLogInfo: MTaskCommentCreateLogInfo
	{
		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MTaskCommentDeleteLogInfo(MTaskCommentDeleteLogInfo toCopy): base(toCopy)
		{
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MTaskCommentDeleteLogInfo()
		{
			// Reuses all fields of the create log entry; base constructors set the defaults.
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Delegates to MTaskCommentCreateLogInfo.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
