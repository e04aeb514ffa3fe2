namespace CyvaTixApi
{
    using System;
    using System.Runtime.Serialization;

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
