/*
 * Maps task-comment create, count, search, load, update and delete onto the taskcomment endpoints
 * of the current database. Create posts the data to the collection path and returns the new
 * comment's code. Load, Update and Delete then place that code in the {taskcomment} segment. Count
 * and Search share one GET path and differ only in the format value, count or info.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    internal sealed class TaskCommentProprietaryService : ITaskCommentService, IService
    {
        public TaskCommentProprietaryService(ConnectionWeb pConnection)
        {
            Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        public MCode Create(MTaskCommentData pComment)
        {
            return Connection.SendPost<MCode>("/database/code({database})/taskcomment", new string[0], new IMessage[0], pComment);
        }

        public MInteger Count(MTaskCommentSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/taskcomment", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("count"), pCriteria});
        }

        public IList<MTaskCommentInfo> Search(MTaskCommentSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MTaskCommentInfo>>("/database/code({database})/taskcomment", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("info"), pCriteria});
        }

        public MTaskCommentInfo Load(MCode pTaskcomment)
        {
            return Connection.SendGet<MTaskCommentInfo>("/database/code({database})/taskcomment/code({taskcomment})", new string[]{"taskcomment"}, new IMessage[]{pTaskcomment}, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update posts to the item path rather than the collection path, sending the same
        /// MTaskCommentData type that Create sends.
        /// </summary>
        public void Update(MCode pTaskcomment, MTaskCommentData pData)
        {
            Connection.SendPost<object>("/database/code({database})/taskcomment/code({taskcomment})", new string[]{"taskcomment"}, new IMessage[]{pTaskcomment}, pData);
        }

        public void Delete(MCode pTaskcomment)
        {
            // Delete sends no body, so only the path identifies the comment.
            Connection.SendDelete<object>("/database/code({database})/taskcomment/code({taskcomment})", new string[]{"taskcomment"}, new IMessage[]{pTaskcomment});
        }
    }
}
