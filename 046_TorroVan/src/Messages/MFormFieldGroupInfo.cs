using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFormFieldGroupInfo : IMessage

    /// <summary>
    /// Message representing a form field group info
    /// </summary>
    [Serializable]
    public class MFormFieldGroupInfo : IMessage
    {
        #region constants

        /// <summary>
        /// Open
        /// </summary>
        public static readonly string DISPLAYMODE_OPEN = "O";

        /// <summary>
        /// Open if data
        /// </summary>
        public static readonly string DISPLAYMODE_OPEN_IF_DATA = "D";

        /// <summary>
        /// Closed
        /// </summary>
        public static readonly string DISPLAYMODE_CLOSED = "C";

        /// <summary>
        /// All display mode
        /// </summary>
        public static readonly string[] ALL_DISPLAYMODE = new string[] { DISPLAYMODE_OPEN, DISPLAYMODE_OPEN_IF_DATA, DISPLAYMODE_CLOSED };

        #endregion

        #region fields

        /// <summary>
        /// The mandatory code of the form field group
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        /// <summary>
        /// label messages
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        /// <summary>
        /// description messages
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        /// <summary>
        /// Minimum cardinality
        /// </summary>
        [JsonProperty(PropertyName = "minimumCardinality")]
        public int MinimumCardinality;

        /// <summary>
        /// Maximum cardinality
        /// </summary>
        [JsonProperty(PropertyName = "maximumCardinality")]
        public int MaximumCardinality;

        /// <summary>
        /// Display mode
        /// </summary>
        [JsonProperty(PropertyName = "displayMode")]
        public string DisplayMode;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFormFieldGroupInfo()
        {
            // Sets cardinality 0..1 and the open display mode. The lists already start empty from
            // their field initializers.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFormFieldGroupInfo(MFormFieldGroupInfo toCopy)
        {
            // Code is cloned through its runtime type so subclasses survive the copy; a null
            // source Code stays null.
            this.Code = toCopy.Code == null ? null : (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code });
            // The lists are new, so adding to or removing from one message does not touch the
            // other. The label and description objects are still shared between both. A null
            // source list throws ArgumentNullException.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            this.MinimumCardinality = toCopy.MinimumCardinality;
            this.MaximumCardinality = toCopy.MaximumCardinality;
            // DisplayMode is copied as is and is not checked against ALL_DISPLAYMODE.
            this.DisplayMode = toCopy.DisplayMode;
        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // Only the cardinalities and DisplayMode are reset; Code, Labels and Descriptions keep
            // their current contents.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {

            this.MinimumCardinality = 0;
            // A minimum of 0 and a maximum of 1 make the group optional and allow one occurrence
            // at most.
            this.MaximumCardinality = 1;
            // The open mode "O" is the default; "D" and "C" must be chosen explicitly.
            this.DisplayMode = DISPLAYMODE_OPEN;


        }
        #endregion
    }
    #endregion
}
