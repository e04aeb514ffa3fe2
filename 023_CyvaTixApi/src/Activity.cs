namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml;
    using IPSxCore;
    using WPFLocalizeExtension.Engine;

    /// <summary>How an activity runs: by a user or by the service.</summary>
    public enum ExecutionMode
    {
        Manual = 0,
        Automatic,
        Download,
        Simulation,
        Effective,
    }

    /// <summary>
    /// One step a batch goes through (Capture, Validation, Exportation), the group allowed to run it
    /// and whether the service runs it.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Activity : HierarchicalData
    {
        public const string CaptureName = "Capture";
        public const string ValidationName = "Validation";
        public const string ExportationName = "Exportation";

        public Activity()
        {
        }

        public Activity(string name, ExecutionMode mode)
        {
            Id = Guid.NewGuid();
            Name = name;
            ExecutionMode = mode;
        }

        /// <summary>A copy of other (an editable copy of a project's activity).</summary>
        public Activity(IHierarchicalData parent, Activity other)
        {
            Id = other.Id;
            Name = other.Name;
            ExecutionMode = other.ExecutionMode;
            AuthorizedGroup = other.AuthorizedGroup;
            Parent = parent;
        }

        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public ExecutionMode ExecutionMode { get; set; }
        /// <summary>Group allowed to run the activity (empty: everyone).</summary>
        [DataMember] public Guid AuthorizedGroup { get; set; }

        public override string DisplayName { get => LocalizedName; set => Name = value; }

        public string LocalizedName => Babl.TryGetString("Activity" + Name, out string text) ? text : Name;

        public bool IsCapture => string.Equals(Name, CaptureName, StringComparison.InvariantCultureIgnoreCase);
        public bool IsValidation => string.Equals(Name, ValidationName, StringComparison.InvariantCultureIgnoreCase);
        public bool IsExportation => string.Equals(Name, ExportationName, StringComparison.InvariantCultureIgnoreCase);
        public bool IsAutomatic => ExecutionMode == ExecutionMode.Automatic;
        public bool IsManual => ExecutionMode == ExecutionMode.Manual;
        public bool IsAuthorized => AuthorizedGroup != Guid.Empty;
        public bool IsServiceAuthorized => AuthorizedGroup == Group.ServiceGroupId;
        public bool IsServerAuthorized => AuthorizedGroup == Group.ServerGroupId;

        public bool IsAuthorizedFor(Guid groupId) => AuthorizedGroup == groupId;
        public bool IsAuthorizedFor(Group group) => IsAuthorizedFor(group.Id);

        /// <summary>Open to the user: assigned to no group, or to a group the user belongs to.</summary>
        public bool IsUserDisconnectedOrAuthorizedFor(User user) => !IsAuthorized || (user != null && user.Memberships.Contains(AuthorizedGroup));

        public void AssignTo(Guid groupId) => AuthorizedGroup = groupId;

        private string footprint;

        public void TakeFootprint() => footprint = Id + ExecutionMode.ToString() + AuthorizedGroup;

        public bool HasChanges() => footprint != null && footprint != Id + ExecutionMode.ToString() + AuthorizedGroup;

        internal void Read(XmlReader xml)
        {
            Id = Guid.TryParse(xml.GetAttribute("id"), out Guid id) ? id : Guid.NewGuid();
            Name = xml.GetAttribute("name");
            ExecutionMode = Enum.TryParse(xml.GetAttribute("mode"), true, out ExecutionMode mode) ? mode : ExecutionMode.Manual;
            AuthorizedGroup = Guid.TryParse(xml.GetAttribute("group"), out Guid group) ? group : Guid.Empty;
        }

        internal void Write(XmlWriter xml)
        {
            xml.WriteStartElement("Activity");
            xml.WriteAttributeString("id", Id.ToString());
            xml.WriteAttributeString("name", Name);
            xml.WriteAttributeString("mode", ExecutionMode.ToString());
            xml.WriteAttributeString("group", AuthorizedGroup.ToString());
            xml.WriteEndElement();
        }
    }

    /// <summary>The activities of a project, in the order batches go through them.</summary>
    [CollectionDataContract(IsReference = true)]
    public class ActivityCollection : ObservableCollection<Activity>
    {
        public ActivityCollection()
        {
        }

        public ActivityCollection(object parent)
        {
            Parent = parent;
        }

        public ActivityCollection(XmlReader xml, object parent) : this(parent)
        {
            Read(xml);
        }

        public object Parent { get; set; }

        public Activity this[string name] =>
            this.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.InvariantCultureIgnoreCase) || a.Id.ToString() == name);

        public Activity GetActivity(string name) => this[name];

        /// <summary>The activity after the given one, or null after the last.</summary>
        public Activity NextActivity(Activity activity)
        {
            int index = IndexOf(activity);
            return index >= 0 && index + 1 < Count ? this[index + 1] : null;
        }

        /// <summary>The three standard activities, run by users.</summary>
        public void Init()
        {
            Clear();
            Add(new Activity(Activity.CaptureName, ExecutionMode.Manual));
            Add(new Activity(Activity.ValidationName, ExecutionMode.Manual));
            Add(new Activity(Activity.ExportationName, ExecutionMode.Manual));
        }

        /// <summary>A copy of the activities; a managed project given as parent takes it as its activities.</summary>
        public ActivityCollection Clone(object parent = null)
        {
            var copy = new ActivityCollection(parent ?? Parent);
            foreach (var activity in this)
                copy.Add(new Activity { Id = activity.Id, Name = activity.Name, ExecutionMode = activity.ExecutionMode, AuthorizedGroup = activity.AuthorizedGroup });
            if (parent is ManagedProject managedProject)
                managedProject.Activities = copy;
            return copy;
        }

        public void Read(XmlReader xml)
        {
            Clear();
            if (xml.IsEmptyElement)
            {
                xml.Read();
                return;
            }
            int depth = xml.Depth;
            while (xml.Read() && xml.Depth > depth)
            {
                if (xml.NodeType == XmlNodeType.Element && xml.Name == "Activity")
                {
                    var activity = new Activity();
                    activity.Read(xml);
                    activity.TakeFootprint();
                    Add(activity);
                }
            }
        }

        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement("Activities");
            foreach (var activity in this)
                activity.Write(xml);
            xml.WriteEndElement();
        }
    }

    public static class ActivityEx
    {
        /// <summary>Authorizes the group for the activity.</summary>
        public static void AssignTo(Activity activity, Guid group) => activity.AuthorizedGroup = group;
    }
}
