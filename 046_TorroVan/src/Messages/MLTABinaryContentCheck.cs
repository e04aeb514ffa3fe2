namespace TorroVan.Messages
{
	using System;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	[Serializable()]
	public class MLTABinaryContentCheck : IMessage
	{
		/// <summary>
		/// CRC32 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_CRC32 = "CRC32";
		
		/// <summary>
		/// MD5 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_MD5 = "MD5";
		
		/// <summary>
		/// SHA-2-224 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_SHA_2_224 = "SHA_2_224";
		
		/// <summary>
		/// SHA-2-256 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_SHA_2_256 = "SHA_2_256";
		
		/// <summary>
		/// SHA-2-384 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_SHA_2_384 = "SHA_2_384";
		
		/// <summary>
		/// SHA-2-512 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_SHA_2_512 = "SHA_2_512";
		
		/// <summary>
		/// SHA-3-224 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_SHA_3_224 = "SHA_3_224";
		
		/// <summary>
		/// SHA-3-256 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_SHA_3_256 = "SHA_3_256";
		
		/// <summary>
		/// SHA-3-384 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_SHA_3_384 = "SHA_3_384";
		
		/// <summary>
		/// SHA-3-512 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_SHA_3_512 = "SHA_3_512";
		
		/// <summary>
		/// RIPEMD/320 check algorithm
		/// </summary>
		public static readonly string ALGORITHM_RIPEMD_320 = "RIPEMD_320";
		
		/// <summary>
		/// WHIRLPOOL check algorithm
		/// </summary>
		public static readonly string ALGORITHM_WHIRLPOOL = "WHIRLPOOL";
		/// <summary>
		/// Lists every accepted Algorithm identifier, in declaration order, for validation or
		/// display. A new algorithm constant must also be added here, or checks that use this array
		/// will miss it.
		/// </summary>
		public static readonly string[] ALL_ALGORITHM = new string[] { ALGORITHM_CRC32, ALGORITHM_MD5, ALGORITHM_SHA_2_224, ALGORITHM_SHA_2_256, ALGORITHM_SHA_2_384, ALGORITHM_SHA_2_512, ALGORITHM_SHA_3_224, ALGORITHM_SHA_3_256, ALGORITHM_SHA_3_384, ALGORITHM_SHA_3_512, ALGORITHM_RIPEMD_320, ALGORITHM_WHIRLPOOL };
		public MLTABinaryContentCheck()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTABinaryContentCheck(MLTABinaryContentCheck toCopy)
		{
			// Both fields are strings, so this copy is complete.
			this.Algorithm = toCopy.Algorithm;
			this.CheckKey = toCopy.CheckKey;
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		/// <summary>
		/// Identifier of the check algorithm used
		/// </summary>
		[JsonPropertyAttribute(PropertyName="algorithm")]
		public string Algorithm;

		/// <summary>
		/// Checksum value for this algorithm
		/// </summary>
		[JsonPropertyAttribute(PropertyName="checkKey")]
		public string CheckKey;

	}
}
