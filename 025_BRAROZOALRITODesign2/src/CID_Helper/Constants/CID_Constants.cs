namespace BRAROZO.ALRITO.Design2.CID_Helper.Constants  // CID_Constants
{
    /// <summary>
    /// This class contains constants needed in regard of the CID configurations. In this constant
    /// class, one can find all the strings used in the exported xml files by the CID_Helper library.
    /// </summary>
    public class CID_Constants
    {
        // Constants for basic CID configuration nodes ...

        public const string DefaultPageTypeName = "pageType_00000000";

        /// <summary>
        /// This constant is an arbitrarily combination of all letters and numbers.
        /// It is needed for renaming a page type. In this process the original name is getting
        /// renamed with this constant. Otherwise there would be naming conflicts with already existing
        /// pages. Also the page types would have the same name though they should not.
        /// </summary>
        public const string RenameTempDefaultName = "TempDefaultName_A_a_B_b_C_c_D_d_E_e_F_f_0_1_2_3_4_5_6_7_8_9";

        /// <summary>
        /// Node names appear in exported XML, so changing a value breaks reading files that were
        /// written with the old name.
        /// </summary>
        public const string CidBaseConfigurationCustomNode_PageTypeCounter = "PageTypeCounter";
        


        // Constants for page based configuration nodes ...

        public const string PageCustomNode_DesignPageParameterList    = "DesignPageParameterList";

        /// <summary>
        /// Page-level node names, read and written together with the page configuration.
        /// </summary>
        public const string PageCustomNode_PageIndexProperties        = "PageIndexProperties";
        


        // Constants for page type based configuration nodes ...

        public const string PageTypeCustomNode_AnchorPointConfigurationInCID      = "AnchorPointConfigurationInCID";

        /// <summary>
        /// Page-type node names; they keep the spelling of the exported XML.
        /// </summary>
        public const string PageTypeCustomNode_UseAnchorPoints                    = "UseAnchorPoints";
        
        

        // Constants for region template based configuration nodes ...

        public const string RegionTemplateCustomNode_GroupZone                    = "GroupZone";



        // Constants for region based configuration nodes ...

        public static readonly string RegionCustomNode_Block_IsBlockPatternSearch           = "IsBlockPatternSearch";

        /// <summary>
        /// These are static readonly instead of const, so they are read at run time and not copied
        /// into callers at compile time like the const members.
        /// </summary>
        public static readonly string RegionCustomNode_Block_IsSearchArea                   = "IsSearchArea";
        
        public static readonly string RegionCustomNode_Line_IsBarcode                       = "IsBarcode";

        public static readonly string RegionCustomNode_Line_IsBlockPatternTextElement       = "IsBlockPatternTextElement";

        public static readonly string RegionCustomNode_Preprocessing                        = "Preprocessing";

        /// <summary>
        /// The value DRECO differs from the member name; files use the value.
        /// </summary>
        public static readonly string RegionCustomNode_RecoConfig                           = "DRECO";

        public const string RegionCustomNode_Relations                            = "RELATIONS";
        /// <summary>
        /// Members of the RELATIONS node; the values are the XML names of each relation field.
        /// </summary>
        public const string RegionCustomNode_Relations_DestinationAnchor          = "DestinationAnchor";
        public const string RegionCustomNode_Relations_DestinationName            = "DestinationName";
        public const string RegionCustomNode_Relations_DestinationType            = "DestinationType";
        public const string RegionCustomNode_Relations_RegionPositioning          = "RegionPositioning";
        public const string RegionCustomNode_Relations_SourceAnchor               = "SourceAnchor";
        public const string RegionCustomNode_Relations_SourceBBox                 = "SourceBBox";
        public const string RegionCustomNode_Relations_SourceBBoxDesigner         = "SourceBBoxDesigner";
        public const string RegionCustomNode_Relations_SourceName                 = "SourceName";

        public const string RegionCustomNode_ScalingOffsetParameters              = "ScalingOffsetParameters";

        /// <summary>
        /// Suffix added to a region name to name its result entry.
        /// </summary>
        public const string RegionResultEndingName                                = "(Result)";
    }
}
