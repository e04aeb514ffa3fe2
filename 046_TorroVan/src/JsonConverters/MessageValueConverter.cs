namespace TorroVan.JsonConverters
{
   using System;

   using Newtonsoft.Json;
   using Newtonsoft.Json.Linq;

   /// <summary>
   /// Converter of the one-value wrapper messages (MCode, MState, MBool, MInteger, MLong, MString,
   /// MPath). They are written as an object holding their one member, e.g. {"code":"DOC1"}; they are
   /// read from that form or from the bare value ("DOC1"). Only the exact wrapper type is handled,
   /// so subclasses such as MCodeAndType keep the default serialization.
   /// </summary>
   /// <typeparam name="TMessage">The wrapper message type.</typeparam>
   /// <typeparam name="TValue">The type of its value.</typeparam>
   public abstract class MessageValueConverter<TMessage, TValue> : JsonConverter
      where TMessage : class
   {
      private readonly string propertyName;

      protected MessageValueConverter(string propertyName)
      {
         this.propertyName = propertyName;
      }

      protected abstract TValue GetValue(TMessage message);

      protected abstract TMessage Create(TValue value);

      /// <inheritdoc />
      public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
      {
         writer.WriteStartObject();
         writer.WritePropertyName(this.propertyName);
         serializer.Serialize(writer, this.GetValue((TMessage)value));
         writer.WriteEndObject();
      }

      /// <inheritdoc />
      public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
      {
         if (reader.TokenType == JsonToken.Null)
         {
            return null;
         }

         JToken token = JToken.Load(reader);
         if (token.Type == JTokenType.Object)
         {
            token = token[this.propertyName];
            if (token == null || token.Type == JTokenType.Null)
            {
               return this.Create(default(TValue));
            }
         }

         return this.Create(token.ToObject<TValue>(serializer));
      }

      /// <inheritdoc />
      public override bool CanConvert(Type objectType)
      {
         return objectType == typeof(TMessage);
      }
   }
}
