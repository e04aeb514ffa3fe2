/*
 * Configures an S3 storage engine as an MEngineConfiguration subtype: access and secret key,
 * region, endpoint URL, and the ForcePathStyle and RequireChecksum switches. Region is a free
 * string: the fourteen REGION_ constants and ALL_REGION list known values, but nothing here checks
 * Region against them. Defaults come from InitializeSpecificFields, which the constructor reaches
 * directly and Initialize reaches after the base class has reset its own fields.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MS3Configuration : MEngineConfiguration
    {
        public static readonly string REGION_AP_NORTHEAST_1 = "ap-northeast-1";

        public static readonly string REGION_AP_NORTHEAST_2 = "ap-northeast-2";

        public static readonly string REGION_AP_SOUTH_1 = "ap-south-1";

        public static readonly string REGION_AP_SOUTHEAST_1 = "ap-southeast-1";

        public static readonly string REGION_AP_SOUTHEAST_2 = "ap-southeast-2";

        public static readonly string REGION_CA_CENTRAL_1 = "ca-central-1";

        public static readonly string REGION_EU_CENTRAL_1 = "eu-central-1";

        public static readonly string REGION_EU_WEST_1 = "eu-west-1";

        public static readonly string REGION_EU_WEST_2 = "eu-west-2";

        public static readonly string REGION_US_EAST_1 = "us-east-1";

        public static readonly string REGION_US_EAST_2 = "us-east-2";

        public static readonly string REGION_US_WEST_1 = "us-west-1";

        public static readonly string REGION_US_WEST_2 = "us-west-2";

        public static readonly string REGION_SA_EAST_1 = "sa-east-1";

        /// <summary>
        /// Declared after the fourteen region constants so static initialization, which runs in
        /// textual order, finds them already set.
        /// </summary>
        public static readonly string[] ALL_REGION = new string[] {
                REGION_AP_NORTHEAST_1,
                REGION_AP_NORTHEAST_2,
                REGION_AP_SOUTH_1,
                REGION_AP_SOUTHEAST_1,
                REGION_AP_SOUTHEAST_2,
                REGION_CA_CENTRAL_1,
                REGION_EU_CENTRAL_1,
                REGION_EU_WEST_1,
                REGION_EU_WEST_2,
                REGION_US_EAST_1,
                REGION_US_EAST_2,
                REGION_US_WEST_1,
                REGION_US_WEST_2,
                REGION_SA_EAST_1};

        [JsonProperty(PropertyName = "accessKey")]
        public string AccessKey;
        
        [JsonProperty(PropertyName = "secretKey")]
        public string SecretKey;
        
        [JsonProperty(PropertyName = "region")]
        public string Region;

        /// <summary>
        /// EndpointURL has no default and is null unless set; the class does not combine it with
        /// Region in any way.
        /// </summary>
        [JsonProperty(PropertyName = "endpointURL")]
        public string EndpointURL;
        
        [JsonProperty(PropertyName = "forcePathStyle")]
        public bool ForcePathStyle;

        [JsonProperty(PropertyName = "requireChecksum")]
        public bool RequireChecksum;

        public MS3Configuration()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// The base constructor copies the inherited MEngineConfiguration part first. The four
        /// strings here are then shared by reference and the two bools copied by value.
        /// </summary>
        public MS3Configuration(MS3Configuration toCopy)
            : base(toCopy)
        {
            this.AccessKey = toCopy.AccessKey;
            this.SecretKey = toCopy.SecretKey;
            this.Region = toCopy.Region;
            this.EndpointURL = toCopy.EndpointURL;
            this.ForcePathStyle = toCopy.ForcePathStyle;
            this.RequireChecksum = toCopy.RequireChecksum;
        }

        /// <summary>
        /// Order matters: base.Initialize resets inherited state, and only then does this class's
        /// step clear the two switches.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Setting both to false matches the bool default for a new object, but on an existing
            // instance reached through Initialize it turns them off again.
            this.ForcePathStyle = false;
            this.RequireChecksum = false;
        }
    }
}
