namespace CyvaTixApi
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// The row of a project list that a project service hands out (managed or shared project).
    /// </summary>
    [DataContract]
    public partial class ManagedProjectTO
    {
        public ManagedProjectTO()
        {
        }

        public ManagedProjectTO(ManagedProject project, ProjectManager configuration)
        {
            Id = project.Id;
            Name = project.Name;
            Invoice = project.Invoice;
            IsShared = project.IsShared;
            Path = project.LocalPath;
            Build = project.Build;
            ModificationDateTime = project.ModificationDateTime;
        }

        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public bool Invoice { get; set; }
        [DataMember] public bool IsShared { get; set; }
        [DataMember] public string Path { get; set; }
        [DataMember] public int Build { get; set; }
        [DataMember] public DateTime ModificationDateTime { get; set; }

        /// <summary>The navigator's list is editing the project's name.</summary>
        public bool IsRenaming { get; set; }

        public override string ToString() => Name;
    }

    /// <summary>State of one batch as the repository lists it.</summary>
    [DataContract]
    public class BatchSnapshot
    {
        [DataMember] public Guid Id { get; set; }
        /// <summary>Key of the batch's current activity.</summary>
        [DataMember] public string Activity { get; set; }
        [DataMember] public ActivityStatus Status { get; set; }
        [DataMember] public ContentState ContentState { get; set; }
        [DataMember] public bool Locked { get; set; }
        [DataMember] public int Count { get; set; }
        /// <summary>File time (UTC) of the last change.</summary>
        [DataMember] public long Time { get; set; }

        /// <summary>Free for a worker: unlocked, neither being worked nor done in its activity.</summary>
        public bool Available => !Locked && Status != ActivityStatus.InProgress && Status != ActivityStatus.Completed;
    }

    /// <summary>What a client asks to download: a file of the repository.</summary>
    [DataContract]
    public class DownloadParameters
    {
        [DataMember] public Guid token { get; set; }
        [DataMember] public string path { get; set; }
    }

    /// <summary>A downloaded file.</summary>
    [MessageContract]
    public class DownloadData
    {
        [MessageBodyMember] public Stream stream { get; set; }
        [MessageHeader] public long size { get; set; }
    }

    /// <summary>A file a client uploads to a place in the repository.</summary>
    [MessageContract]
    public class UploadData
    {
        public UploadData()
        {
        }

        public UploadData(Guid token, string path, Stream stream)
        {
            this.token = token;
            this.path = path;
            this.stream = stream;
        }

        [MessageHeader] public Guid token { get; set; }
        [MessageHeader] public string path { get; set; }
        [MessageBodyMember] public Stream stream { get; set; }
    }

    /// <summary>A project definition's row (the templates the main window lists), with who changed it last.</summary>
    public partial class ManagedProjectTO
    {
        public ManagedProjectTO(Project project)
        {
            Id = project.Guid;
            Name = project.DisplayName;
            Invoice = project.Invoice;
            Path = project.Path;
            Build = project.Build;
            ModificationDateTime = project.ModificationDateTime;
            ModificationUser = project.ModificationIpsUser;
        }

        [DataMember] public string ModificationUser { get; set; }
    }
}
