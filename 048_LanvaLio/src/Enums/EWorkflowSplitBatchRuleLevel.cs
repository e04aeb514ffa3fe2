namespace LanvaLio.Enums
{
    #pragma warning disable 1591
    #pragma warning disable 1572
    #pragma warning disable 1574
    #pragma warning disable 1573
    // LanvaLio Enums

    /// <summary>
    /// Defines the level at which a splitbatch rule is applied.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EWorkflowSplitBatchRuleLevel
    {
        /// <summary>
        /// Rule is applied at workflow execution level. Only the unit data is considered.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "U")]
        Unit = 0,

        /// <summary>
        /// Rule is applied at the execution document level. Only document level data is considered.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "D")]
        Document = 1,

        /// <summary>
        /// Rule is applied at the execution page level. Data of both document and page level are considered.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "P")]
        Page = 2,
    }
}
