/*
 * Reads creditor records for the current database through the shared connection and has no write
 * calls. Each read comes as a blocking call and a task-returning twin that send the identical GET.
 * The format query value, info or fullinfo, picks how much of each record is asked for. The
 * generic type argument is chosen to match that value, so the reply is read into the corresponding
 * class.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    internal sealed class APSuiteCreditorService : IAPSuiteCreditorService
    {
        public APSuiteCreditorService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        public IList<MAPSuiteCreditorInfo> Search(MAPSuiteCreditorSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MAPSuiteCreditorInfo>>(@"/database/code({database})/apsuitecreditor", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"info"), pCriteria});
        }

        public Task<IList<MAPSuiteCreditorInfo>> SearchAsync(MAPSuiteCreditorSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MAPSuiteCreditorInfo>>(@"/database/code({database})/apsuitecreditor", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"info"), pCriteria});
        }

        /// <summary>
        /// This uses the same path and criteria as Search. Only the format value changes to
        /// fullinfo, and the result is read as a list of MAPSuiteCreditorFullInfo.
        /// </summary>
        public IList<MAPSuiteCreditorFullInfo> SearchFullInfo(MAPSuiteCreditorSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MAPSuiteCreditorFullInfo>>(@"/database/code({database})/apsuitecreditor", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"fullinfo"), pCriteria});
        }

        public Task<IList<MAPSuiteCreditorFullInfo>> SearchFullInfoAsync(MAPSuiteCreditorSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MAPSuiteCreditorFullInfo>>(@"/database/code({database})/apsuitecreditor", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"fullinfo"), pCriteria});
        }

        public MAPSuiteCreditorInfo Load(MCode pCreditor)
        {
            // Loading one creditor fills {creditor} in the path with pCreditor. It still sends a
            // format query, unlike the settings loads, which send no query at all.
            return Connection.SendGet<MAPSuiteCreditorInfo>(@"/database/code({database})/apsuitecreditor/code({creditor})", new[] {@"creditor"}, new IMessage[] {pCreditor}, new[] {@"format"}, new IMessage[] {new MCode(@"info")});
        }

        public Task<MAPSuiteCreditorInfo> LoadAsync(MCode pCreditor)
        {
            return Connection.SendGetAsync<MAPSuiteCreditorInfo>(@"/database/code({database})/apsuitecreditor/code({creditor})", new[] {@"creditor"}, new IMessage[] {pCreditor}, new[] {@"format"}, new IMessage[] {new MCode(@"info")});
        }

        /// <summary>
        /// The format value and the type argument change together here: fullinfo is paired with
        /// MAPSuiteCreditorFullInfo.
        /// </summary>
        public MAPSuiteCreditorFullInfo LoadFullInfo(MCode pCreditor)
        {
            return Connection.SendGet<MAPSuiteCreditorFullInfo>(@"/database/code({database})/apsuitecreditor/code({creditor})", new[] {@"creditor"}, new IMessage[] {pCreditor}, new[] {@"format"}, new IMessage[] {new MCode(@"fullinfo")});
        }

        public Task<MAPSuiteCreditorFullInfo> LoadFullInfoAsync(MCode pCreditor)
        {
            return Connection.SendGetAsync<MAPSuiteCreditorFullInfo>(@"/database/code({database})/apsuitecreditor/code({creditor})", new[] {@"creditor"}, new IMessage[] {pCreditor}, new[] {@"format"}, new IMessage[] {new MCode(@"fullinfo")});
        }
    }
}
