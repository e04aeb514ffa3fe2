using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Thesaurus Concept Notification message
	/// </summary>
	[System.Serializable]
	public class MThesaurusConceptNotificationLogInfo : MThesaurusConceptNotification
	{

		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConceptNotificationLogInfo() : base()
		{
			// The base constructor has already set both flags to false. This class adds no fields
			// of its own.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConceptNotificationLogInfo(MThesaurusConceptNotificationLogInfo toCopy) : base(toCopy)
		{
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public override void Initialize()
		{
			// The base reset sets both flags back to false. The codes are left unchanged.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MThesaurusConceptNotificationLogInfo
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
