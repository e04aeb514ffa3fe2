/*
 * Pairs an algorithm name with a check key for binary content, mapped to camelCase JSON keys. The
 * ALGORITHM_ constants give the names, and ALL_ALGORITHM gathers all twelve.
 * MBinaryContentCheckInfo extends this class, and MBinaryContentCreateData holds a list of these
 * objects.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBinaryContentCheckData : IMessage
   {
      #region Constants
      public static readonly string ALGORITHM_CRC32 = "CRC32";
      public static readonly string ALGORITHM_MD5 = "MD5";
      public static readonly string ALGORITHM_SHA_2_224 = "SHA_2_224";
      public static readonly string ALGORITHM_SHA_2_256 = "SHA_2_256";
      public static readonly string ALGORITHM_SHA_2_384 = "SHA_2_384";
      public static readonly string ALGORITHM_SHA_2_512 = "SHA_2_512";
      public static readonly string ALGORITHM_SHA_3_224 = "SHA_3_224";
      public static readonly string ALGORITHM_SHA_3_256 = "SHA_3_256";
      public static readonly string ALGORITHM_SHA_3_384 = "SHA_3_384";
      public static readonly string ALGORITHM_SHA_3_512 = "SHA_3_512";
      public static readonly string ALGORITHM_RIPEMD_320 = "RIPEMD_320";
      public static readonly string ALGORITHM_WHIRLPOOL = "WHIRLPOOL";
      /// <summary>
      /// The order is CRC32, MD5, the four SHA-2 sizes, the four SHA-3 sizes, RIPEMD_320, then
      /// WHIRLPOOL. Nothing in this class checks Algorithm against this list.
      /// </summary>
      public static readonly string[] ALL_ALGORITHM = new string[]
      {
          ALGORITHM_CRC32,
          ALGORITHM_MD5,
          ALGORITHM_SHA_2_224,
          ALGORITHM_SHA_2_256,
          ALGORITHM_SHA_2_384,
          ALGORITHM_SHA_2_512,
          ALGORITHM_SHA_3_224,
          ALGORITHM_SHA_3_256,
          ALGORITHM_SHA_3_384,
          ALGORITHM_SHA_3_512,
          ALGORITHM_RIPEMD_320,
          ALGORITHM_WHIRLPOOL
      };
      #endregion

      #region Fields
      /// <summary>
      /// Holds the constant's text with its underscores as written; for example,
      /// ALGORITHM_SHA_2_256 is the string SHA_2_256.
      /// </summary>
      [JsonProperty(PropertyName = "algorithm")]
      public string Algorithm;

      [JsonProperty(PropertyName = "checkKey")]
      public string CheckKey;
      #endregion

      #region Constructors
      public MBinaryContentCheckData()
      {
         InitializeSpecificFields();
      }

      /// <summary>
      /// Both fields are strings, so plain assignment gives a complete copy.
      /// </summary>
      public MBinaryContentCheckData(MBinaryContentCheckData toCopy)
      {
         Algorithm = toCopy.Algorithm;
         CheckKey = toCopy.CheckKey;
      }
      #endregion

      #region Methods
      public virtual void Initialize()
      {
         InitializeSpecificFields();
      }

      private void InitializeSpecificFields() { }
      #endregion
   }
}
