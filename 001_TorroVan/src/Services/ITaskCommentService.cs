/*
 * Task comments use the same MTaskCommentData for Create and Update. Count and Search share one
 * criteria type.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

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
