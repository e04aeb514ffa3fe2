/*
 * Holds the localized labels and descriptions of a user group as a JSON message; both start as
 * empty lists. The copy constructor gives the copy its own lists holding the source's items, so
 * entries can be added or removed on either object without affecting the other. Neither the
 * initializer nor Initialize touches the lists.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserGroupBaseData : IMessage
    {
        #region MUserGroupBaseData Properties

        /// <summary>
        /// Labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")] public IList<MLocalizedLabel> Labels
        { get; set; }
        = new List<MLocalizedLabel>();

        /// <summary>
        /// Descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")] public IList<MLocalizedDescription> Descriptions
        { get; set; }
        = new List<MLocalizedDescription>();

        #endregion MUserGroupBaseData Properties

        #region Constructors

        public MUserGroupBaseData() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// toCopy and both of its lists must be non-null, because new List&lt;T&gt; throws
        /// ArgumentNullException when given a null collection. The items are not cloned.
        /// </summary>
        public MUserGroupBaseData(MUserGroupBaseData toCopy)
        {
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
        }

        #endregion Constructors

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize does not clear Labels or Descriptions.
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
        }

        #endregion Specific fields initializer
    }
}
