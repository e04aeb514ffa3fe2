/*
 * Manages the task types of the current database: creating, counting, searching, loading,
 * updating, changing activation and deleting. Create returns the MCode that the per-type calls
 * bind into the {tasktype} placeholder. The three query methods share the tasktype collection path
 * and differ only in the format value, count, code or info, so the generic reply type must agree
 * with that value.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    internal sealed class TaskTypeProprietaryService : ITaskTypeService, IService
    {
        public TaskTypeProprietaryService(ConnectionWeb pConnection)
        {
            Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        public MCode Create(MTaskTypeCreateData pDefinition)
        {
            return Connection.SendPost<MCode>("/database/code({database})/tasktype", new string[0], new IMessage[0], pDefinition);
        }

        public MInteger Count(MTaskTypeSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/tasktype", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("count"), pCriteria});
        }

        /// <summary>
        /// Format code returns only the codes, while SearchInfo asks for info and gets
        /// MTaskTypeInfo entries.
        /// </summary>
        public IList<MCode> SearchCode(MTaskTypeSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/tasktype", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("code"), pCriteria});
        }

        public IList<MTaskTypeInfo> SearchInfo(MTaskTypeSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MTaskTypeInfo>>("/database/code({database})/tasktype", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("info"), pCriteria});
        }

        public MTaskTypeInfo Load(MCode pTasktype)
        {
            return Connection.SendGet<MTaskTypeInfo>("/database/code({database})/tasktype/code({tasktype})", new string[]{"tasktype"}, new IMessage[]{pTasktype}, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update posts an MTaskTypeData body, a different type from the MTaskTypeCreateData that
        /// Create sends.
        /// </summary>
        public void Update(MCode pTasktype, MTaskTypeData pData)
        {
            Connection.SendPost<object>("/database/code({database})/tasktype/code({tasktype})", new string[]{"tasktype"}, new IMessage[]{pTasktype}, pData);
        }

        /// <summary>
        /// Desactivate and Reactivate post a null body to action sub-paths, so the type code alone
        /// says which type changes.
        /// </summary>
        public void Desactivate(MCode pTasktype)
        {
            Connection.SendPost<object>("/database/code({database})/tasktype/code({tasktype})/desactivate", new string[]{"tasktype"}, new IMessage[]{pTasktype}, null);
        }

        public void Reactivate(MCode pTasktype)
        {
            Connection.SendPost<object>("/database/code({database})/tasktype/code({tasktype})/reactivate", new string[]{"tasktype"}, new IMessage[]{pTasktype}, null);
        }

        /// <summary>
        /// Delete sends DELETE to the item path with no body.
        /// </summary>
        public void Delete(MCode pTasktype)
        {
            Connection.SendDelete<object>("/database/code({database})/tasktype/code({tasktype})", new string[]{"tasktype"}, new IMessage[]{pTasktype});
        }
    }
}
