/*
 * Converts objects to and from JSON text with Newtonsoft.Json, working through a MemoryStream in
 * both directions. Any exception is logged through Logger and turned into a null result.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using System.Security.Cryptography;
using DrareNo.Base;
using System.IO;
using DrareNo;

namespace DrareNo.SharePoint365
{
  public static class JsonHelper
  {
    public static string ToJson<T>(this T obj)
    where T : class
    {
      using (MemoryStream s = new MemoryStream())
      {
        try
        {
          using (StreamWriter w = new StreamWriter(s))
          {
            using (JsonTextWriter jw = new JsonTextWriter(w))
            {
              JsonSerializer se = new JsonSerializer();
              // Omits members that hold their type's default value, such as 0, false or null, so
              // they do not appear in the output.
              se.DefaultValueHandling = DefaultValueHandling.Ignore;
              se.NullValueHandling = NullValueHandling.Ignore;

              se.Serialize(jw, obj, typeof(T));
              jw.Flush();
            }
          }

          // ToArray still works after disposing the writers closes the stream. StreamWriter writes
          // UTF-8 by default, which matches this decoding.
          return Encoding.UTF8.GetString(s.ToArray());
        }
        catch (Exception ex)
        {
          Logger.TraceException(ex);

          return null;
        }
      }
    }

    public static T FromJson<T>(this string json)
    where T : class
    {
      using (MemoryStream s = new MemoryStream())
      {
        try
        {
          using (StreamWriter w = new StreamWriter(s))
          {
            w.Write(json);
            w.Flush();

            // Rewinding is needed, since the reader would otherwise start at the end of what was
            // just written.
            s.Position = 0;

            using (StreamReader r = new StreamReader(s))
            {
              using (JsonTextReader jr = new JsonTextReader(r))
              {
                JsonSerializer se = new JsonSerializer();

                // A null or empty json string leaves nothing to read, and the result is null.
                return se.Deserialize<T>(jr);
              }
            }
          }
        }
        catch (Exception ex)
        {
          Logger.TraceException(ex);

          return null;
        }
      }
    }
  }
}
