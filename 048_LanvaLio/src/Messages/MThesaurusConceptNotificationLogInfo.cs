using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define notification on usage of a thesaurus concept in log data
    /// </summary>
    [Serializable]
    public class MThesaurusConceptNotificationLogInfo : MThesaurusConceptNotification
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptNotificationLogInfo() : base()
        {
            // Base has already set both flags to false.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptNotificationLogInfo(MThesaurusConceptNotificationLogInfo toCopy) : base(toCopy)
        {
        }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public override void Initialize()
        {
            // Resets the notification flags to false before this class's own fields.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize proper fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
