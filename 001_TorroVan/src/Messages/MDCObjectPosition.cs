using System;
using TorroVan.LowLevel;
using TorroVan.LowLevel.Low_Level;
using TorroVan.LowLevel.Messages;
using TorroVan.Messages;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// Represents a position
    /// </summary>
    [Serializable]
    public class MDCObjectPosition : IMessage
    {
        /// <summary>
        /// The code or the label of another {@code Object} for which the position is requested
        /// </summary>
        [JsonProperty(PropertyName = "reference")]
        public MCode Reference;
        /// <summary>
        /// The type of request position. Must be one of{@code PositionFirstChildOf}{@code PositionLastChildOf}{@code PositionBeforeSibling}{@code PositionAfterSibling}{@code PositionLabelSortedChildOf}{@code PositionInternalOrder}if not set, the default value{@code PositionLastChildOf}is used.
        /// </summary>
        [JsonProperty(PropertyName = "position")]
        public String Position;
        /// <summary>
        /// The order of the{@code Object}in its parent{@code Dataclass}or among other{@code Nodes}
        /// </summary>
        [JsonProperty(PropertyName = "order")]
        public Nullable<Int32> Order;
        /// <summary>
        /// Short codes sent as the position field. LC is also the default set in
        /// InitializeSpecificFields.
        /// </summary>
        public static readonly String POSITION_FIRST_CHILD_OF = "FC";
        public static readonly String POSITION_LAST_CHILD_OF = "LC";
        public static readonly String POSITION_BEFORE_SIBLING = "BS";
        public static readonly String POSITION_AFTER_SIBLING = "AS";
        public static readonly String POSITION_LABEL_SORTED_CHILD_OF = "LS";
        public static readonly String POSITION_INTERNAL_ORDER = "IO";
		/// <summary>
		/// Every accepted position code. Update it with any new constant.
		/// </summary>
		public static readonly String[] ALL_POSITION  = new String[] {POSITION_FIRST_CHILD_OF, POSITION_LAST_CHILD_OF, POSITION_BEFORE_SIBLING, POSITION_AFTER_SIBLING, POSITION_LABEL_SORTED_CHILD_OF, POSITION_INTERNAL_ORDER};

        public MDCObjectPosition()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copy
        /// </summary>
        /// <param name="toCopy"></param>
        public MDCObjectPosition(MDCObjectPosition toCopy)
        {
            this.Reference = toCopy.Reference != null ? (MCode) Activator.CreateInstance(toCopy.Reference.GetType(), toCopy.Reference) : null;
            this.Position = toCopy.Position;
            // Order is Nullable<Int32>, so an unset order (null) stays distinct from order 0 in
            // the copy.
            this.Order = toCopy.Order;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
            // Same value as POSITION_LAST_CHILD_OF, the default named in the Position summary. The
            // copy constructor skips this, so a copy keeps toCopy's Position even when it is null.
            Position = "LC";
        }
    } /* class */ 
} /* package */ 
