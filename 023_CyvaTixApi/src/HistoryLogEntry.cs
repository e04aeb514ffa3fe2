/*
 * Holds one record of an activity's status at a start time for a user. A record is filled from an
 * ODBC result row, from an XML element in the layout Write produces, or directly from an Activity.
 * Every constructor assigns a fresh Id, so two entries loaded from the same record still differ by
 * Id. Activity names come from the project's activity list, and missing user names come from the
 * current configuration's user lookup. Entries sort by Start, while IsEqualSimple compares only
 * activity and status.
 */
using IPSxCore;
using System;
using System.Data.Odbc;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    [DataContract]
    public class HistoryLogEntry : IComparable<HistoryLogEntry>
    {
        public int CompareTo(HistoryLogEntry other)
        {
            return Start.CompareTo(other.Start);
        }

        public bool IsEqualSimple(HistoryLogEntry other)
        {
            return ActivityRef == other.ActivityRef
                && Status == other.Status;
        }

        [DataMember]
        public Guid ActivityRef { get; private set; }

        [DataMember]
        public string ActivityName { get; set; }

        [DataMember]
        public Guid UserRef { get; private set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public DateTime Start { get; set; }

        [DataMember]
        public ActivityStatus Status { get; set; }

        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Collapsed for every status other than Error.
        /// </summary>
        public Visibility CommentIsVisible => Status == ActivityStatus.Error ? Visibility.Visible : Visibility.Collapsed;

        public string LocalizedStatus
        {
            get
            {
                string localizedStatus;
                // The resource key is built from the status name, for example ActivityStatusError
                // for Error; when that lookup fails, the raw enum name is used instead.
                if (!Babl.TryGetString($"ActivityStatus{Status}", out localizedStatus))
                    localizedStatus = Status.ToString();

                return localizedStatus;
            }
        }

        /// <summary>
        /// Returns null when there is no project, no activity list or no activity with that Id, so
        /// ActivityName can end up null.
        /// </summary>
        private string GetActivityName(ManagedProject project, Guid activityId)
        {
            if (project == null)
                return null;

            var activities = project.Activities;
            var activity = activities?.FirstOrDefault(a => a.Id == activityId);

            return activity?.LocalizedName;
        }

        public HistoryLogEntry(OdbcDataReader reader, ManagedProject project)
        {
            Id = Guid.NewGuid();
            Read(reader, project);
        }

        /// <param name="xml">On entry: depth of <c>xml</c> correspondents to the current element.</param>
        public HistoryLogEntry(XmlReader xml, ManagedProject project)
        {
            Id = Guid.NewGuid();
            Read(xml, project);
        }

        private string GetUserName(Guid userId)
        {
            var user = ManagedProjectServiceFacade.LocalService?.ProjectManagerService.CurrentConfiguration.FindUser(userId);

            // An unknown user, or no local service, yields an empty name rather than null.
            return user == null ? string.Empty : user.DisplayName;
        }

        public HistoryLogEntry(Activity activity, Guid userRef, DateTime start, ActivityStatus status, string comment)
        {
            Id = Guid.NewGuid();
            ActivityRef = activity.Id;
            ActivityName = activity.LocalizedName;
            UserRef = userRef;
            Start = start;
            Status = status;
            Comment = comment;
            UserName = GetUserName(userRef);
        }

        public Guid Id { get; }

        public void Read(OdbcDataReader reader, ManagedProject project)
        {
            // Guid.Parse and Enum.Parse throw on malformed column text. An empty or whitespace
            // status is the only tolerated case, and it leaves Status at its current value.
            ActivityRef = Guid.Parse(reader.GetString(reader.GetOrdinal("activity_guid")));
            ActivityName = GetActivityName(project, ActivityRef);

            var statusString = reader.GetString(reader.GetOrdinal("status"));
            if (!string.IsNullOrWhiteSpace(statusString))
                Status = (ActivityStatus)Enum.Parse(typeof(ActivityStatus), statusString);
            Start = reader.GetDateTime(reader.GetOrdinal("start_date"));
            UserRef = Guid.Parse(reader.GetString(reader.GetOrdinal("user_guid")));
            UserName = reader.GetString(reader.GetOrdinal("user_name"));
            var commentText = reader.GetString(reader.GetOrdinal("comment_text"));
            // The stored comment text is passed through translation before being kept.
            Comment = ProjectManager.TranslateErrorMessage(commentText);
        }

        /// <param name="xml">On entry: depth of <c>xml</c> correspondents to the current element.</param>
        public void Read(XmlReader xml, ManagedProject project)
        {
            // Missing or blank attributes are skipped, so the matching properties keep their
            // current values.
            var activityRef = xml.GetAttribute("activityRef");
            var status = xml.GetAttribute("status");
            var start = xml.GetAttribute("start");
            var userRef = xml.GetAttribute("userRef");
            var userName = xml.GetAttribute("userName");

            if (!string.IsNullOrWhiteSpace(activityRef))
            {
                ActivityRef = Guid.Parse(activityRef);
                ActivityName = GetActivityName(project, ActivityRef);
            }
            if (!string.IsNullOrWhiteSpace(status))
                Status = (ActivityStatus)Enum.Parse(typeof(ActivityStatus), status);
            if (!string.IsNullOrWhiteSpace(start))
            {
                // Non-numeric text leaves startL at 0, so Start becomes DateTime.MinValue; the
                // text is expected to be ticks as Write stores them.
                long.TryParse(start, out long startL);
                Start = new DateTime(startL);
            }
            if (!string.IsNullOrWhiteSpace(userRef))
                UserRef = Guid.Parse(userRef);
            // UserRef is assigned before this point, so the fallback lookup uses the reference
            // just read from the element.
            if (string.IsNullOrEmpty(userName))
                userName = GetUserName(UserRef);
            UserName = userName;

            // Scans the entry element and its descendants for a Comment element. The loop stops on
            // the first node whose depth is not greater than the entry's, such as its end tag, and
            // leaves the reader there.
            var depth = xml.Depth;
            do
            {
                // The element name is matched case-insensitively, so "comment" or "COMMENT" is
                // also accepted.
                if (xml.NodeType == XmlNodeType.Element && xml.Name.Equals(nameof(Comment), StringComparison.InvariantCultureIgnoreCase))
                {
                    var commentText = xml.ReadElementContentAsString();
                    Comment = ProjectManager.TranslateErrorMessage(commentText);
                }
            }
            while (xml.Read() && xml.Depth > depth);
        }

        internal void Write(XmlWriter xml)
        {
            // Writes the attributes Read looks for, with Start stored as raw ticks so it parses
            // back as a plain integer. The comment goes in a CDATA section, which
            // ReadElementContentAsString returns as text.
            xml.WriteStartElement(nameof(HistoryLogEntry));
            xml.WriteAttributeString("activityRef", ActivityRef.ToString());
            xml.WriteAttributeString("status", Status.ToString());
            xml.WriteAttributeString("start", Start.Ticks.ToString());
            xml.WriteAttributeString("userRef", UserRef.ToString());
            xml.WriteAttributeString("userName", UserName);
            xml.WriteStartElement(nameof(Comment));
            xml.WriteCData(Comment);
            xml.WriteEndElement();
            xml.WriteEndElement();
        }
    }
}
