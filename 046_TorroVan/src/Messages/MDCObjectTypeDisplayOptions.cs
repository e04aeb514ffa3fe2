/*
 * Holds a display layout for an object type: a layout number, three ratio values and a list of
 * display zones, each serialized under a camelCase JSON key. The default constructor and
 * Initialize set Layout to 1, which equals LAYOUT_FULL, and each ratio to 50, which equals the
 * FIFTY constants; Zones starts as an empty list from its initializer. The copy constructor copies
 * the four ints and builds a new Zones list holding the same zone objects. Static constants name
 * the layout numbers 1 to 9 and ratio steps 10 to 90.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    #region Class MDCObjectTypeDisplayOptions
    [System.Serializable]
    public class MDCObjectTypeDisplayOptions : IMessage
    {
        [JsonProperty(PropertyName="layout")]
        public int Layout;
        /// <summary>
        /// The ratios are plain ints; nothing in this class limits them to the RATIO constants or
        /// checks them against Layout.
        /// </summary>
        [JsonProperty(PropertyName="ratio1")]
        public int Ratio1;
        [JsonProperty(PropertyName="ratio2")]
        public int Ratio2;
        [JsonProperty(PropertyName="ratio3")]
        public int Ratio3;
        [JsonProperty(PropertyName="zones")]
        public IList<MDCObjectDisplayZone> Zones = new List<MDCObjectDisplayZone>(); 


        /// <summary>
        /// default constructor
        /// </summary>
        public MDCObjectTypeDisplayOptions()
        {
            InitializeSpecificFields();
        }


        /// <summary>
        /// deep copy constructor
        /// </summary>
        public MDCObjectTypeDisplayOptions(MDCObjectTypeDisplayOptions toCopy)
        {
            Layout = toCopy.Layout;
            Ratio1 = toCopy.Ratio1;
            Ratio2 = toCopy.Ratio2;
            Ratio3 = toCopy.Ratio3;
            // The new list is independent for adds and removes, but its zone objects are shared
            // with the source.
            Zones = new List<MDCObjectDisplayZone>(toCopy.Zones);
        }

        /// <summary>
        /// Returns this object to the same state as when it was first instantiated using a default public constructor.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize resets the layout and ratios through this method but leaves Zones as it is.
        /// </summary>
        private void InitializeSpecificFields()
        {
            #region Init of fields having non-null default values
            Layout = 1;
            Ratio1 = 50;
            Ratio2 = 50;
            Ratio3 = 50;
            #endregion

            #region Initialisation of lists of messages and nullable fields
            #endregion
        }


        /// <summary>
        /// Nine layout numbers, 1 through 9; the default Layout of 1 is LAYOUT_FULL.
        /// </summary>
        public static readonly int LAYOUT_FULL = 1;
        public static readonly int LAYOUT_HORIZONTAL = 2;
        public static readonly int LAYOUT_VERTICAL = 3;
        public static readonly int LAYOUT_HORIZONTAL_LEFT_SPLIT = 4;
        public static readonly int LAYOUT_HORIZONTAL_RIGHT_SPLIT = 5;
        public static readonly int LAYOUT_VERTICAL_UP_SPLIT = 6;
        public static readonly int LAYOUT_VERTICAL_DOWN_SPLIT = 7;
        public static readonly int LAYOUT_HORIZONTAL_LEFT_AND_RIGHT_SPLIT = 8;
        public static readonly int LAYOUT_VERTICAL_UP_AND_DOWN_SPLIT = 9;

        /// <summary>
        /// The three ratio sets carry the same values, for example RATIO1_FIFTY, RATIO2_FIFTY and
        /// RATIO3_FIFTY are all 50, so a value from one set compares equal to the same step of
        /// another.
        /// </summary>
        public static readonly int RATIO1_TEN = 10;
        public static readonly int RATIO1_TWENTY = 20;
        public static readonly int RATIO1_THIRTY = 30;
        public static readonly int RATIO1_FOURTY = 40;
        public static readonly int RATIO1_FIFTY = 50;
        public static readonly int RATIO1_SIXTY = 60;
        public static readonly int RATIO1_SEVENTY = 70;
        public static readonly int RATIO1_EIGHTY = 80;
        public static readonly int RATIO1_NINETY = 90;
        public static readonly int RATIO2_TEN = 10;
        public static readonly int RATIO2_TWENTY = 20;
        public static readonly int RATIO2_THIRTY = 30;
        public static readonly int RATIO2_FOURTY = 40;
        public static readonly int RATIO2_FIFTY = 50;
        public static readonly int RATIO2_SIXTY = 60;
        public static readonly int RATIO2_SEVENTY = 70;
        public static readonly int RATIO2_EIGHTY = 80;
        public static readonly int RATIO2_NINETY = 90;
        public static readonly int RATIO3_TEN = 10;
        public static readonly int RATIO3_TWENTY = 20;
        public static readonly int RATIO3_THIRTY = 30;
        public static readonly int RATIO3_FOURTY = 40;
        public static readonly int RATIO3_FIFTY = 50;
        public static readonly int RATIO3_SIXTY = 60;
        public static readonly int RATIO3_SEVENTY = 70;
        public static readonly int RATIO3_EIGHTY = 80;
        public static readonly int RATIO3_NINETY = 90;
    }
    #endregion

}
