namespace TorroVan.JsonValidators
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using TorroVan.Messages;
   using Newtonsoft.Json;

   /// <summary>
   /// MServerError JSon validator that verify server error previously validated by server then received.
   /// </summary>
   /// <seealso cref="TorroVan.JsonValidators.IJsonValidator" />
   public class MServerErrorJsonValidator : IJsonValidator
   {
      /// <summary>
      /// List of required fields.
      /// </summary>
      private static readonly string[] requiredField = new string[]
      {
         "nature",
         "message"
      };

      /// <inheritdoc />
      public void Validate(string json)
      {
         Dictionary<string, string> keyValuePairCollection = null;

         // Reading into a string dictionary rather than MServerError lets the check below see
         // which keys are present. Any JsonException from parsing is rethrown as
         // JsonSerializationException, with the original kept as the inner exception.
         try
         {
            // Dynamic property is handled with a dictionary and not an exception.
            //       More information here : https://github.com/JamesNK/Newtonsoft.Json/issues/1958
            keyValuePairCollection = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
         }
         catch (JsonException ex)
         {
            throw new JsonSerializationException("Serialized server error sent by server is invalid.", ex);
         }

         // Only key presence is checked, so a key with a null or empty value passes. The message
         // lists every required field, not just the missing ones.
         if (!requiredField.All(rf => keyValuePairCollection.ContainsKey(rf)))
         {
            throw new JsonSerializationException("Json string not contains all required fields: " + string.Join(", ", requiredField));
         }
      }

      /// <inheritdoc />
      public bool CanValidate(Type type)
      {
         // Exact type match, so subclasses of MServerError are not validated.
         return type == typeof(MServerError);
      }
   }
}
