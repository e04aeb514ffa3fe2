namespace LanvaLio.Enums
{
    #pragma warning disable 1591
    #pragma warning disable 1572
    #pragma warning disable 1574
    #pragma warning disable 1573
    // LanvaLio Enums

    /// <summary>
    /// Assignment Method
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum EWorkflowTaskUserType
    {
        /// <summary>
        /// Assigned by Application
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "D")]
        Application = 0,

        /// <summary>
        /// Taken from Formfield
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "F")]
        Formfield = 1,

        /// <summary>
        /// Script
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "S")]
        Script = 2,

        /// <summary>
        /// Taken from Creator
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "C")]
        Creator = 3,
    }
}
