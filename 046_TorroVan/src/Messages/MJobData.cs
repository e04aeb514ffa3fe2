/*
 * Holds a job's settings as a JSON message: a scheduling string, integer codes for log policy, log
 * level and mail option, a mail string, and lists of localized labels and descriptions. The codes
 * are the static fields declared below. The default constructor and Initialize both set the policy
 * to redirect, the level to info and the mail option to failure. The copy constructor copies every
 * field and builds new lists that share their elements with the source.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MJobData : IMessage
    {
        #region LogPolicy

        public static readonly int LOGPOLICY_REDIRECT = 0;
        public static readonly int LOGPOLICY_KEEP_ERRORS = 1;
        public static readonly int LOGPOLICY_KEEP_EVERYTHING = 2;

        #endregion
        #region LogLevel

        /// <summary>
        /// Log levels are numbered from 5 for error down to 1 for fine.
        /// </summary>
        public static readonly int LOGLEVEL_ERROR = 5;
        public static readonly int LOGLEVEL_WARNING = 4;
        public static readonly int LOGLEVEL_INFO = 3;
        public static readonly int LOGLEVEL_DEBUG = 2;
        public static readonly int LOGLEVEL_FINE = 1;

        #endregion
        #region MailOption

        /// <summary>
        /// The value for both outcomes, 3, is failure (1) plus success (2).
        /// </summary>
        public static readonly int MAILOPTION_FAILURE_AND_SUCCESS = 3;
        public static readonly int MAILOPTION_SUCCESS = 2;
        public static readonly int MAILOPTION_FAILURE = 1;
        public static readonly int MAILOPTION_NONE = 0;

        #endregion

        [JsonProperty(PropertyName = "scheduling")]
        public String Scheduling;
        [JsonProperty(PropertyName = "logPolicy")]
        public int LogPolicy;
        [JsonProperty(PropertyName = "logLevel")]
        public int LogLevel;
        [JsonProperty(PropertyName = "mailOption")]
        public int MailOption;
        [JsonProperty(PropertyName = "mail")]
        public String Mail;
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        public MJobData()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MJobData(MJobData toCopy)
        {
            // Editing a label or description object through the copy also changes the source's
            // object. A null list on the source makes the List constructor throw.
            Labels = new List<MLocalizedLabel>(toCopy.Labels); // not deep copied
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions); // not deep copied
            Scheduling = toCopy.Scheduling;
            LogPolicy = toCopy.LogPolicy;
            LogLevel = toCopy.LogLevel;
            MailOption = toCopy.MailOption;
            Mail = toCopy.Mail;
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Resets only the three coded fields, so Scheduling, Mail and both lists keep their
        /// current values.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        /// <summary>
        /// This helper is private, so the subclasses' helpers of the same name are separate methods
        /// and do not override it. Each constructor level calls its own helper.
        /// </summary>
        private void InitializeSpecificFields()
        {
            LogPolicy = LOGPOLICY_REDIRECT;
            LogLevel = LOGLEVEL_INFO;
            MailOption = MAILOPTION_FAILURE;
        }

        #endregion
    }
}
