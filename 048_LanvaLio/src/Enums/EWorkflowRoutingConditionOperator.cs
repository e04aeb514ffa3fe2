namespace LanvaLio.Enums
{
    #pragma warning disable 1591
    #pragma warning disable 1572
    #pragma warning disable 1574
    #pragma warning disable 1573
    // LanvaLio Enums

    /// <summary>
    /// Routing condition operator
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EWorkflowRoutingConditionOperator
    {
        /// <summary>
        /// Operator Or
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "0")]
        Or = 0,

        /// <summary>
        /// Operator And
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "1")]
        And = 1,
    }
}
