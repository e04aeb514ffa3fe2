/*
 * Wraps a user's photo as BinaryData in a JSON message. The photo starts as a new BinaryData from
 * the property initializer. The copy constructor assigns the source's Photo directly instead of
 * rebuilding it through Activator as the other messages do with their object fields.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using TorroVan.Types;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserPhotoInfo : IMessage
    {
        #region MUserPhotoInfo Properties

        /// <summary>
        /// Photo
        /// </summary>
        [JsonProperty(PropertyName = "photo")] public BinaryData Photo
        { get; set; }
        = new BinaryData();

        #endregion MUserPhotoInfo Properties

        #region Constructors

        public MUserPhotoInfo() : base()
        {
            InitializeSpecificFields();
        }

        public MUserPhotoInfo(MUserPhotoInfo toCopy)
        {
            // The copy takes whatever toCopy.Photo holds, including null, in place of the fresh
            // BinaryData from the initializer.
            Photo = toCopy.Photo;
        }

        #endregion Constructors

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize does not replace or clear Photo.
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
