/*
 * Wraps the thesaurus endpoints of the current database: create, count, two search formats, load,
 * update, activation changes and delete. Create returns the code that the per-thesaurus calls bind
 * into the {thesaurus} placeholder by position in the name and value arrays. Count,
 * SearchShortInfo and Search share one GET path and differ only in the format value count,
 * shortinfo or info.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    internal sealed class ThesaurusProprietaryService : IThesaurusService, IService
    {
        public ThesaurusProprietaryService(ConnectionWeb pConnection)
        {
            Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        public MCode Create(MThesaurusCreateData pThesaurus)
        {
            return Connection.SendPost<MCode>("/database/code({database})/thesaurus", new string[0], new IMessage[0], pThesaurus);
        }

        public MInteger Count(MThesaurusSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/thesaurus", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("count"), pCriteria});
        }

        /// <summary>
        /// Format shortinfo returns MThesaurusShortInfo entries, while Search below sends info and
        /// reads MThesaurusInfo, so each format string must stay paired with its reply type.
        /// </summary>
        public IList<MThesaurusShortInfo> SearchShortInfo(MThesaurusSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MThesaurusShortInfo>>("/database/code({database})/thesaurus", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("shortinfo"), pCriteria});
        }

        public IList<MThesaurusInfo> Search(MThesaurusSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MThesaurusInfo>>("/database/code({database})/thesaurus", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("info"), pCriteria});
        }

        public MThesaurusInfo Load(MCode pThesaurus)
        {
            return Connection.SendGet<MThesaurusInfo>("/database/code({database})/thesaurus/code({thesaurus})", new string[]{"thesaurus"}, new IMessage[]{pThesaurus}, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update posts an MThesaurusData body to the item path, whereas Create sends
        /// MThesaurusCreateData to the collection path.
        /// </summary>
        public void Update(MCode pThesaurus, MThesaurusData pData)
        {
            Connection.SendPost<object>("/database/code({database})/thesaurus/code({thesaurus})", new string[]{"thesaurus"}, new IMessage[]{pThesaurus}, pData);
        }

        /// <summary>
        /// Activation changes send a null body, so the code in the path is the whole request input.
        /// </summary>
        public void Desactivate(MCode pThesaurus)
        {
            Connection.SendPost<object>("/database/code({database})/thesaurus/code({thesaurus})/desactivate", new string[]{"thesaurus"}, new IMessage[]{pThesaurus}, null);
        }

        public void Reactivate(MCode pThesaurus)
        {
            Connection.SendPost<object>("/database/code({database})/thesaurus/code({thesaurus})/reactivate", new string[]{"thesaurus"}, new IMessage[]{pThesaurus}, null);
        }

        /// <summary>
        /// Delete sends DELETE on the item path without a body.
        /// </summary>
        public void Delete(MCode pThesaurus)
        {
            Connection.SendDelete<object>("/database/code({database})/thesaurus/code({thesaurus})", new string[]{"thesaurus"}, new IMessage[]{pThesaurus});
        }
    }
}
