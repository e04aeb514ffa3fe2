/*
 * Search criteria for password history entries. It adds one user filter to the shared
 * MSearchCriteria fields and defines a single sort column identifier. The copy constructor lets
 * the base copy the inherited criteria before rebuilding User.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserPasswordHistoryInfoSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// The only sort column identifier defined for this search; the class does not read it
        /// itself.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Date = "DATE";
        }

        #region Constructors

        public MUserPasswordHistoryInfoSearchCriteria() : base()
        {
            InitializeSpecificFields();
        }

        public MUserPasswordHistoryInfoSearchCriteria(MUserPasswordHistoryInfoSearchCriteria toCopy) : base(toCopy)
        {
            // Runs after base(toCopy); a null User stays null.
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : default;
        }

        #endregion Constructors

        #region MUserPasswordHistoryInfoSearchCriteria Properties

        /// <summary>
        /// User
        /// </summary>
        [JsonProperty(PropertyName = "user")] public MCode User
        { get; set; }

        #endregion MUserPasswordHistoryInfoSearchCriteria Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public override void Initialize()
        {
            // Only the inherited criteria are reset; User is kept.
            base.Initialize();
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
