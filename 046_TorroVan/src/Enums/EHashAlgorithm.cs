using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Hash algorithm.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EHashAlgorithm
	{
	
		/// <summary>
		/// CRC-32 (32-bit cyclic redundancy check with polynomial 0xEDB88320).
		/// </summary>
		[EnumMember(Value = "CRC32")]
		Crc32,
	
		/// <summary>
		/// MD5 (Message Digest 5) with 128 bit.
		/// </summary>
		[EnumMember(Value = "MD5")]
		Md5,

		/// <summary>
		/// SHA-2 (Secure Hash Algorithm 2) with 224 bit.
		/// </summary>
		[EnumMember(Value = "SHA_2_224")]
		Sha2224,
	
		/// <summary>
		/// SHA-2 (Secure Hash Algorithm 2) with 256 bit.
		/// </summary>
		[EnumMember(Value = "SHA_2_256")]
		Sha2256,

		/// <summary>
		/// SHA-2 (Secure Hash Algorithm 2) with 384 bit.
		/// </summary>
		[EnumMember(Value = "SHA_2_384")]
		Sha2384,

		/// <summary>
		/// SHA-2 (Secure Hash Algorithm 2) with 512 bit.
		/// </summary>
		[EnumMember(Value = "SHA_2_512")]
		Sha2512,
			
		/// <summary>
		/// SHA-3 (Secure Hash Algorithm 3) with 224 bit.
		/// </summary>
		[EnumMember(Value = "SHA_3_224")]
		Sha3224,
		
		/// <summary>
		/// SHA-3 (Secure Hash Algorithm 3) with 256 bit.
		/// </summary>
		[EnumMember(Value = "SHA_3_256")]
		Sha3256,
		
		/// <summary>
		/// SHA-3 (Secure Hash Algorithm 3) with 384 bit.
		/// </summary>
		[EnumMember(Value = "SHA_3_384")]
		Sha3384,
		
		/// <summary>
		/// SHA-3 (Secure Hash Algorithm 3) with 512 bit.
		/// </summary>
		[EnumMember(Value = "SHA_3_512")]
		Sha3512,
	
		/// <summary>
		/// RIPEMD-320 (RACE Integrity Primitives Evaluation Message Digest) with 320 bit.
		/// </summary>
		[EnumMember(Value = "RIPEMD_320")]
		Ripemd320,

		/// <summary>
		/// WHIRLPOOL with 512 bit.
		/// </summary>
		[EnumMember(Value = "WHIRLPOOL")]
		Whirlpool

	}
}
