/*
 * Wraps a log message with the names of its project and batch, plus the batch's current activity
 * and status, and publishes it to plugins as a "log" event. Log turns a message id into localized
 * text, always writes that text to the trace, then publishes it. Trace writes the raw message to
 * the trace at a matching severity and publishes it only when the static LogLevel threshold
 * allows. ToString renders the whole context as one line.
 */
using IPSxCore;
using System.Diagnostics;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    public class LogContext
    {
		public LogContext(ManagedProject project, ManagedBatch batch, string message)
        {
            Init(project, batch);
            Message = message;
		}

		public LogContext(ManagedProject project, ManagedBatch batch, string message, LogLevel level)
		{
			Init(project, batch);

            // The level name is put in front of the text, so a Warning message "x" is stored as
            // "Warning. x".
            Message = level.ToString() + ". " + message;
		}

		public static LogLevel LogLevel { get; set; }

		public string Message { get; private set; }
		public string Project { get; private set; }
		public string Batch { get; private set; }
        public string Activity { get; private set; }

        public string Status { get; private set; }
        public string Header { get; private set; }


		private void Init(ManagedProject project, ManagedBatch batch)
		{
			if (project != null)
			{
				Project = project.Name;
			}

			if (batch != null)
			{
				if (batch.ProjectRef != null)
				{
					// A batch's own project reference overrides the project argument, so when both
					// are passed the batch's project is the one named.
					Project = batch.ProjectRef.Name;
				}

				Batch = batch.Name;
				Activity = batch.CurrentActivityLocalizedName;
				Status = batch.CurrentActivityStatusDisplayName;
			}
		}

		public override string ToString()
		{
            if (Project == null)
            {
                return Message;
            }
			if (Batch == null)
			{
				return Project + ": " + Message;
			}
			// With every part set this gives e.g. "P - B (A/S): m". With only a project it gives
			// "P: m", and with no project it gives the bare message.
			return Project + " - " + Batch + " (" + Activity + "/" + Status + "): " + Message;
		}

		private static string Translate(string messageId, string info, string exceptionMessage)
		{
			string translation = null;
			if (!string.IsNullOrEmpty(messageId))
			{
				string t;
				// An id with no localized entry is used as the text itself. A format failure below
				// is swallowed, which leaves the text unformatted.
				if (!Babl.TryGetString(messageId, out t))
                    t = messageId;
				if (!string.IsNullOrEmpty(info) && !string.IsNullOrEmpty(t))
				{
					try
					{
                        t = string.Format(t, info);
					}
					catch { }
				}

				translation = t;

				if (!string.IsNullOrEmpty(exceptionMessage))
					translation = translation + " (" + exceptionMessage + ")";
			}
			else if (!string.IsNullOrEmpty(exceptionMessage))
			{
				translation = exceptionMessage;
			}
			return translation;
		}

		public static void Log(
            ManagedProject project,
            ManagedBatch batch,
            string message,
            string info,
            string exception)
		{
			var translation = Translate(
                message,
                info,
                exception);

            // Log to trace.
            System.Diagnostics.Trace.TraceInformation(translation);

            Log(new LogContext(
                project,
                batch,
                translation));
        }

        public static void Trace(
            ManagedProject project,
            ManagedBatch batch,
            string message,
            LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Information:
                    System.Diagnostics.Trace.TraceInformation(message);
                    break;
                case LogLevel.Warning:
                    System.Diagnostics.Trace.TraceWarning(message);
                    break;
                default:
                    System.Diagnostics.Trace.TraceInformation(message);
                    break;
            }

            // The trace output above happens at every level. Only the event is skipped, and only
            // when the static threshold compares lower than this level.
            if (LogLevel < level)
                return;

			Log(new LogContext(
                project,
                batch,
                message,
                level));
		}

		private static void Log(object context)
		{
            PluginManager.SendEvent(new AppEvent("log", context));
        }
    }
}
