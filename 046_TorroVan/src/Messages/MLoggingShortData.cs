/*
 * Describes one log entry in brief: a numeric id, a one-letter event type from the EVENTTYPE_
 * list, the acting user and the one acted for, a timestamp, the service and method called, and the
 * object concerned. MLoggingData builds on it, passing its source to this copy constructor before
 * adding a text detail and structured details. The copy constructor copies value fields and
 * strings directly and clones each MCode through its runtime type.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    [Serializable]
    public class MLoggingShortData : IMessage
    {
        /// <summary>
        /// The possible values for the property EventType.
        /// </summary>
        public static readonly string EVENTTYPE_CREATE = "A";
        public static readonly string EVENTTYPE_READ = "O";
        public static readonly string EVENTTYPE_UPDATE = "U";
        public static readonly string EVENTTYPE_DELETE = "D";
        public static readonly string EVENTTYPE_UNDELETE = "Z";
        public static readonly string EVENTTYPE_PRIVILEGE_DELETE = "P";
        public static readonly string EVENTTYPE_MOVE = "M";
        public static readonly string EVENTTYPE_SEARCH = "Q";
        public static readonly string EVENTTYPE_BEGIN_SESSION = "B";
        public static readonly string EVENTTYPE_END_SESSION = "E";
        public static readonly string EVENTTYPE_RESERVE = "R";
        public static readonly string EVENTTYPE_UNRESERVE = "I";
        public static readonly string EVENTTYPE_LOCKOUT = "L";
        public static readonly string EVENTTYPE_BAD_CREDENTIALS = "C";
        public static readonly string EVENTTYPE_UNLOCK = "F";
        public static readonly string EVENTTYPE_SEND_EMAIL = "H";
        /// <summary>
        /// The possible values for the property EventType as a collection.
        /// </summary>
        public static readonly string[] ALL_EVENTTYPE = 
            new string[] {
                EVENTTYPE_CREATE,
      EVENTTYPE_READ,
      EVENTTYPE_UPDATE,
      EVENTTYPE_DELETE,
      EVENTTYPE_UNDELETE,
      EVENTTYPE_PRIVILEGE_DELETE,
      EVENTTYPE_MOVE,
      EVENTTYPE_SEARCH,
      EVENTTYPE_BEGIN_SESSION,
      EVENTTYPE_END_SESSION,
      EVENTTYPE_RESERVE,
      EVENTTYPE_UNRESERVE,
      EVENTTYPE_LOCKOUT,
      EVENTTYPE_BAD_CREDENTIALS,
      EVENTTYPE_UNLOCK,
      EVENTTYPE_SEND_EMAIL
            };
        /// <summary>
        /// Instantiates the object MLoggingShortData with default values.
        /// </summary>
        public MLoggingShortData()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLoggingShortData.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLoggingShortData(MLoggingShortData toCopy)
        {

            this.Id = toCopy.Id;
            this.EventType = toCopy.EventType;
            // Each MCode is cloned by Activator.CreateInstance with the source as argument, which
            // needs a constructor on the runtime type taking that object. The clone keeps the
            // subclass type, and a null source field gives null.
            this.User = toCopy.User == null ? null : (MCode)System.Activator.CreateInstance(toCopy.User.GetType(), toCopy.User);
            this.OnBehalfOf = toCopy.OnBehalfOf == null ? null : (MCode)System.Activator.CreateInstance(toCopy.OnBehalfOf.GetType(), toCopy.OnBehalfOf);
            this.Date = toCopy.Date;
            this.ServiceName = toCopy.ServiceName;
            this.MethodName = toCopy.MethodName;
            this.ObjectCode = toCopy.ObjectCode == null ? null : (MCode)System.Activator.CreateInstance(toCopy.ObjectCode.GetType(), toCopy.ObjectCode);
        }
        /// <summary>
        /// This is a long, so an entry built with the default constructor and never filled in holds
        /// zero.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public long Id;

        [JsonProperty(PropertyName = "eventType")]
        public string EventType;

        [JsonProperty(PropertyName = "user")]
        public MCode User;

        [JsonProperty(PropertyName = "onBehalfOf")]
        public MCode OnBehalfOf;

        /// <summary>
        /// Date is a non-nullable DateTime, so an entry built with the default constructor, or read
        /// from JSON without a date key, holds DateTime.MinValue rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "date")]
        public DateTime Date;

        [JsonProperty(PropertyName = "serviceName")]
        public string ServiceName;

        [JsonProperty(PropertyName = "methodName")]
        public string MethodName;

        [JsonProperty(PropertyName = "objectCode")]
        public MCode ObjectCode;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Initialize changes no field here; an existing entry keeps its id, type and
        /// date after the call.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
