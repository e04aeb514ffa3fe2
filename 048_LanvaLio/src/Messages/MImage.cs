/*
 * Describes an image by its name and its last modification time. The members are a string and a
 * DateTime, so the copy constructor's two assignments produce an independent copy. A new instance
 * has a null name and DateTime's default time.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MImage : IMessage
    {
        #region Public properties

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "lastModified")]
        public DateTime LastModified { get; set; }
        #endregion


        #region Constructors

        public MImage()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MImage(MImage toCopy)
        {
            this.Name = toCopy.Name;
            // DateTime is a struct, so this assignment copies the value itself.
            this.LastModified = toCopy.LastModified;
        }
        #endregion


        #region Initializations

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
