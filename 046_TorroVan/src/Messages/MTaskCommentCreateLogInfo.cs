using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the TaskCommentCreateLogInfo message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MTaskCommentCreateLogInfo: MLoggingDetail
	{
		/// <summary>
		/// MLoggingDetail fields are copied by the base constructor; these fields extend the log
		/// entry.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "task")]
		public MCode Task;

		[JsonPropertyAttribute(PropertyName = "author")]
		public MCode Author;

		/// <summary>
		/// A value type; when never set it holds DateTime.MinValue.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "creationDate")]
		public DateTime CreationDate;

		[JsonPropertyAttribute(PropertyName = "text")]
		public string Text;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MTaskCommentCreateLogInfo(MTaskCommentCreateLogInfo toCopy): base(toCopy)
		{
			// Task and Author are cloned through their runtime types; null stays null.
			Task = toCopy.Task != null ? (MCode) Activator.CreateInstance(toCopy.Task.GetType(), toCopy.Task) : null;
			Author = toCopy.Author != null ? (MCode) Activator.CreateInstance(toCopy.Author.GetType(), toCopy.Author) : null;
			CreationDate = toCopy.CreationDate;
			Text = toCopy.Text;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MTaskCommentCreateLogInfo()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Base logging defaults first.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
