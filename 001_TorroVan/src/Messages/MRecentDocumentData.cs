using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This message describe a three field tuple, consisting of object, user and
    /// last access.  It is used to store recent document items of users.  Therefore,
    /// the concrete entry is identified by the user and the object, on which this
    /// user had last access at a given point in time.
    /// </summary>
    [Serializable]
    public class MRecentDocumentData : IMessage
    {


        /// <summary>
        /// The timestamp when the user has last accessed this object. The time
        /// stamp is not saved in UTC, it is the local time of the core server.
        /// </summary>
        [JsonProperty("lastAccess")]
        public DateTime LastAccess;

        /// <summary>
        /// The code of the Object for which the recent document entry is created.
        /// </summary>
        [JsonProperty("object")]
        public MCode Object;

        /// <summary>
        /// The code of the user who has last time accessed this object.
        /// </summary>
        [JsonProperty("user")]
        public MCode User;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MRecentDocumentData()
        {
            // No defaults are set here. LastAccess therefore starts as DateTime.MinValue until it
            // is assigned.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MRecentDocumentData(MRecentDocumentData toCopy)
        {
            // Object and User are cloned through the copy constructor of their runtime type, so
            // the copy does not share code instances with the source. Null stays null.
            LastAccess = toCopy.LastAccess;
            Object = toCopy.Object == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object);
            
            User = toCopy.User == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User);
            
        }

        /// <summary>
        /// Resets only what InitializeSpecificFields sets, and at present that is nothing.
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
