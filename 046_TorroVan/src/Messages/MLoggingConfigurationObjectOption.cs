/*
 * Extends the basic logging switches with four more, for move, undelete, reserve and unreserve.
 * Building one with the default constructor runs two resets in order: the base constructor clears
 * its five flags, then this constructor clears these four, leaving all nine false. The copy
 * constructor likewise lets the base copy its five flags before copying these four.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    [Serializable]
    public class MLoggingConfigurationObjectOption : MLoggingConfigurationBaseOption
    {
        /// <summary>
        /// Instantiates the object MLoggingConfigurationObjectOption with default values.
        /// </summary>
        public MLoggingConfigurationObjectOption()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLoggingConfigurationObjectOption.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLoggingConfigurationObjectOption(MLoggingConfigurationObjectOption toCopy)
            : base(toCopy)
        {

            this.LogMove = toCopy.LogMove;
            this.LogUndelete = toCopy.LogUndelete;
            this.LogReserve = toCopy.LogReserve;
            this.LogUnreserve = toCopy.LogUnreserve;
        }
        [JsonProperty(PropertyName = "logMove")]
        public bool LogMove;

        [JsonProperty(PropertyName = "logUndelete")]
        public bool LogUndelete;

        [JsonProperty(PropertyName = "logReserve")]
        public bool LogReserve;

        [JsonProperty(PropertyName = "logUnreserve")]
        public bool LogUnreserve;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Calling base.Initialize first means one Initialize call on this class clears all
            // nine flags; dropping it would leave the five inherited flags as they were.
            base.Initialize();
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

            LogMove = false;

            LogUndelete = false;

            LogReserve = false;

            LogUnreserve = false;
        }
    }
}
