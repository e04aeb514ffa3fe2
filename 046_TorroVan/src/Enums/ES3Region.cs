/*
 * Storage region codes are each serialized as a lowercase hyphenated EnumMember string, so EuWest1
 * becomes eu-west-1 in JSON and parses back from it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ES3Region
  {
    [EnumMember(Value = "ap-northeast-1")]
    ApNortheast1,
    [EnumMember(Value = "ap-northeast-2")]
    ApNortheast2,
    [EnumMember(Value = "ap-south-1")]
    ApSouth1,
    [EnumMember(Value = "ap-southeast-1")]
    ApSoutheast1,
    [EnumMember(Value = "ap-southeast-2")]
    ApSoutheast2,
    [EnumMember(Value = "ca-central-1")]
    CaCentral1,
    [EnumMember(Value = "eu-central-1")]
    EuCentral1,
    [EnumMember(Value = "eu-west-1")]
    EuWest1,
    [EnumMember(Value = "eu-west-2")]
    EuWest2,
    [EnumMember(Value = "us-east-1")]
    UsEast1,
    [EnumMember(Value = "us-east-2")]
    UsEast2,
    [EnumMember(Value = "us-west-1")]
    UsWest1,
    [EnumMember(Value = "us-west-2")]
    UsWest2,
    /// <summary>
    /// SaEast1 is declared last, so its integer value comes after the us regions rather than
    /// following the alphabetical order of the codes.
    /// </summary>
    [EnumMember(Value = "sa-east-1")]
    SaEast1
  }
}
