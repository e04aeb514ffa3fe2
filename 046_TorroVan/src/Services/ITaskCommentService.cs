/*
 * Create and Update take the same MTaskCommentData, and the comment to change or delete is named
 * by its MCode.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface ITaskCommentService : IService
    {
        MCode Create(MTaskCommentData comment_);
        MInteger Count(MTaskCommentSearchCriteria criteria_);
        IList<MTaskCommentInfo> Search(MTaskCommentSearchCriteria criteria_);
        MTaskCommentInfo Load(MCode taskcomment_);

        void Update(MCode tmpthisinstance, MTaskCommentData data_);
        void Delete(MCode tmpthisinstance);
    }
}
