/*
 * Carries the filters for searching log entries: who acted, for whom, which service and method, a
 * date range, the object concerned, and a list of event type codes. The TYPES_ letters are the
 * same sixteen codes, in the same order, as MLoggingShortData's EVENTTYPE_ constants, so the two
 * sets match string for string. Sorting is by ID or DATE. The constants precede their ALL_ arrays
 * because static initializers run in textual order, and an array placed first would hold nulls.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    [Serializable]
    public class MLoggingSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// The possible values for the property Types.
        /// </summary>
        public static readonly string TYPES_CREATE = "A";
        public static readonly string TYPES_READ = "O";
        public static readonly string TYPES_UPDATE = "U";
        public static readonly string TYPES_DELETE = "D";
        public static readonly string TYPES_UNDELETE = "Z";
        public static readonly string TYPES_PRIVILEGE_DELETE = "P";
        public static readonly string TYPES_MOVE = "M";
        public static readonly string TYPES_SEARCH = "Q";
        public static readonly string TYPES_BEGIN_SESSION = "B";
        public static readonly string TYPES_END_SESSION = "E";
        public static readonly string TYPES_RESERVE = "R";
        public static readonly string TYPES_UNRESERVE = "I";
        public static readonly string TYPES_LOCKOUT = "L";
        public static readonly string TYPES_BAD_CREDENTIALS = "C";
        public static readonly string TYPES_UNLOCK = "F";
        public static readonly string TYPES_SEND_EMAIL = "H";
        /// <summary>
        /// The possible values for the property Types as a collection.
        /// </summary>
        public static readonly string[] ALL_TYPES = 
            new string[] {
                TYPES_CREATE,
      TYPES_READ,
      TYPES_UPDATE,
      TYPES_DELETE,
      TYPES_UNDELETE,
      TYPES_PRIVILEGE_DELETE,
      TYPES_MOVE,
      TYPES_SEARCH,
      TYPES_BEGIN_SESSION,
      TYPES_END_SESSION,
      TYPES_RESERVE,
      TYPES_UNRESERVE,
      TYPES_LOCKOUT,
      TYPES_BAD_CREDENTIALS,
      TYPES_UNLOCK,
      TYPES_SEND_EMAIL
            };
        /// <summary>
        /// The possible values for the property SortColumn.
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_ID = "ID";
        public static readonly string SORTING_SORTCOLUMN_DATE = "DATE";
        /// <summary>
        /// The possible values for the property SortColumn as a collection.
        /// </summary>
        public static readonly string[] ALL_SORTING_SORTCOLUMN = 
            new string[] {
                SORTING_SORTCOLUMN_ID,
      SORTING_SORTCOLUMN_DATE
            };
        /// <summary>
        /// Instantiates the object MLoggingSearchCriteria with default values.
        /// </summary>
        public MLoggingSearchCriteria()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLoggingSearchCriteria.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLoggingSearchCriteria(MLoggingSearchCriteria toCopy)
            : base(toCopy)
        {

            // User, ForUser and OnObject are each rebuilt through their runtime type's constructor
            // that takes the source object, so the copy holds its own MCode objects of the same
            // subclass. A null stays null.
            this.User = toCopy.User == null ? null : (MCode)System.Activator.CreateInstance(toCopy.User.GetType(), toCopy.User);
            this.ForUser = toCopy.ForUser == null ? null : (MCode)System.Activator.CreateInstance(toCopy.ForUser.GetType(), toCopy.ForUser);
            this.ServiceName = toCopy.ServiceName;
            this.MethodName = toCopy.MethodName;
            // MinDate and MaxDate are nullable value types copied as values, and null means that
            // bound carries no date. No check is made here that MinDate precedes MaxDate.
            this.MinDate = toCopy.MinDate;
            this.MaxDate = toCopy.MaxDate;
            this.OnObject = toCopy.OnObject == null ? null : (MCode)System.Activator.CreateInstance(toCopy.OnObject.GetType(), toCopy.OnObject);
            // Types gets a new list holding the same strings. Because strings cannot change,
            // adding, removing or replacing entries in either list leaves the other untouched. A
            // null Types in toCopy makes the List constructor throw, so it must be non-null, as
            // the field initializer leaves it.
            this.Types = new System.Collections.Generic.List<string>(toCopy.Types);
        }
        [JsonProperty(PropertyName = "user")]
        public MCode User;

        [JsonProperty(PropertyName = "forUser")]
        public MCode ForUser;

        [JsonProperty(PropertyName = "serviceName")]
        public string ServiceName;

        [JsonProperty(PropertyName = "methodName")]
        public string MethodName;

        [JsonProperty(PropertyName = "minDate")]
        public DateTime? MinDate;

        [JsonProperty(PropertyName = "maxDate")]
        public DateTime? MaxDate;

        [JsonProperty(PropertyName = "onObject")]
        public MCode OnObject;

        [JsonProperty(PropertyName = "types")]
        public System.Collections.Generic.IList<string> Types = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Base fields are reset before this class's own, matching the copy constructor's
            // base-first order; this class's own reset is empty.
            base.Initialize();
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
