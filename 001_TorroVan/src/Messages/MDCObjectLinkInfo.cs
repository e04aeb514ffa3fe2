using System;
using TorroVan.LowLevel.Low_Level;
using TorroVan.LowLevel.Messages;
using TorroVan.Messages;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// Represents the info part of a {@link Link}
    /// </summary>
    [Serializable]
    public class MDCObjectLinkInfo : MDCObjectLinkCreateData
    {
        /// <summary>
        /// Direction of the {@code ObjectLink} relative to the containing {@code Object}. If {@link #DIRECTION_OUTGOING}, then the {@code Object} is the source of the link. If {@link #DIRECTION_INCOMING}, then the {@code Object} is the target of the link.<br>
        /// This value is optionally available depending on the call.
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public Int32 Direction;

        /// <summary>
        /// Direction is a plain Int32, so a response that omits it reads as 0, which matches
        /// neither constant.
        /// </summary>
        public static readonly Int32 DIRECTION_INCOMING = 1;
        public static readonly Int32 DIRECTION_OUTGOING = 2;

        public MDCObjectLinkInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copy
        /// </summary>
        /// <param name="toCopy"></param>
        public MDCObjectLinkInfo(MDCObjectLinkInfo toCopy) : base(toCopy)
        {
            this.Direction = toCopy.Direction;
        }

        /// <summary>
        /// Runs the base defaults first, so this class's own defaults are applied last.
        /// </summary>
        public override void Initialize()
        {
              base.Initialize();
              InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }
    } /* class */ 
} /* package */ 
