namespace LanvaLio.Enums
{
    #pragma warning disable 1591
    #pragma warning disable 1572
    #pragma warning disable 1574
    #pragma warning disable 1573
    // LanvaLio Enums

    /// <summary>
    /// Route type
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EWorkflowRoutingType
    {
        /// <summary>
        /// Default Branch
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "DA")]
        Default = 0,

        /// <summary>
        /// Exit strategy
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "ES")]
        ExitScript = 1,

        /// <summary>
        /// Routing By Condition
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "RC")]
        RoutingCondition = 2,
    }
}
