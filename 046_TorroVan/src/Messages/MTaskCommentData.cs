/*
 * Holds one comment on a task: task and author codes, a creation date, an optional last-update
 * date and the text. The copy constructor rebuilds both codes through their runtime types and
 * copies the dates and text by value. No defaults are set.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the TaskCommentData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MTaskCommentData: IMessage
	{
		[JsonPropertyAttribute(PropertyName = "task")]
		public MCode Task;

		[JsonPropertyAttribute(PropertyName = "author")]
		public MCode Author;

		[JsonPropertyAttribute(PropertyName = "creationDate")]
		public DateTime CreationDate;

		/// <summary>
		/// Nullable, unlike CreationDate: it stays null until a value is set, while an unset
		/// CreationDate holds DateTime.MinValue.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "lastUpdateDate")]
		public DateTime? LastUpdateDate;

		[JsonPropertyAttribute(PropertyName = "text")]
		public string Text;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MTaskCommentData(MTaskCommentData toCopy)
		{
			// A null code is copied as null rather than constructed.
			Task = toCopy.Task != null ? (MCode) Activator.CreateInstance(toCopy.Task.GetType(), toCopy.Task) : null;
			Author = toCopy.Author != null ? (MCode) Activator.CreateInstance(toCopy.Author.GetType(), toCopy.Author) : null;
			CreationDate = toCopy.CreationDate;
			LastUpdateDate = toCopy.LastUpdateDate;
			Text = toCopy.Text;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MTaskCommentData()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public virtual void Initialize() 
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
