/*
 * Static wrappers for named id counters at
 * /database/code({database})/idgeneration/code({idgeneration}), where an MString names the counter
 * rather than an MCode. GetNextId posts an increment and reads back an MLong. Reset posts an
 * initial value to /reset, and Delete sends DELETE to the counter's path.
 */
namespace TorroVan.Services.API
{
    using TorroVan.LowLevel;
    using TorroVan.Messages;
    using TorroVan.Services;
    using TorroVan.Types;

    public class IdGeneration
    {
        private IdGeneration()
        {
        }

        public static MLong GetNextId(MString idgeneration_, MLong increment_, Connection connection_)
        {
            // The MLong increment is the whole POST body, and the server's MLong reply is returned
            // as is.
            return connection_.SendPost<MLong>(@"/database/code({database})/idgeneration/code({idgeneration})", new string[] {"idgeneration"}, new IMessage[] {idgeneration_}, increment_);
        }

        public static void Reset(MString idgeneration_, MLong initialValue_, Connection connection_)
        {
            // The initial value is the POST body; the response is read as object and dropped.
            connection_.SendPost<object>(@"/database/code({database})/idgeneration/code({idgeneration})/reset", new string[] {"idgeneration"}, new IMessage[] {idgeneration_}, initialValue_);
        }

        public static void Delete(MString idgeneration_, Connection connection_)
        {
            connection_.SendDelete<object>(@"/database/code({database})/idgeneration/code({idgeneration})", new string[] {"idgeneration"}, new IMessage[] {idgeneration_});
        }

    }
}
