/*
 * Parses one pipe-separated log line into eight read-only text fields, in the order date, IP,
 * user, project, batch, activity, status and message, and builds a one-line Summary from them. A
 * line that does not split into exactly eight parts yields "?" in every field.
 */
namespace CyvaTixApi
{
  using System.Diagnostics.CodeAnalysis;

  public class LogEntry
  {
    public string Date { get; private set; }

    public string Ip { get; private set; }

    public string User { get; private set; }

    public string Project { get; private set; }

    public string Batch { get; private set; }

    public string Activity { get; private set; }

    public string Status { get; private set; }

    public string Message { get; private set; }

    /// <summary>
    /// Joins message, activity, status, batch and project, skipping empty ones, each followed by a
    /// space. For "a|b|c|d|e|f|g|h" the result is "h f g e d " with a trailing space; if all five
    /// are empty, Message is returned.
    /// </summary>
    public string Summary
    {
      get
      {
        string summary = string.Empty;

        if (!string.IsNullOrEmpty(this.Message))
        {
          summary += this.Message + " ";
        }

        if (!string.IsNullOrEmpty(this.Activity))
        {
          summary += this.Activity + " ";
        }

        if (!string.IsNullOrEmpty(this.Status))
        {
          summary += this.Status + " ";
        }

        if (!string.IsNullOrEmpty(this.Batch))
        {
          summary += this.Batch + " ";
        }

        if (!string.IsNullOrEmpty(this.Project))
        {
          summary += this.Project + " ";
        }

        if (!string.IsNullOrEmpty(summary))
        {
          return summary;
        }

        return this.Message;
      }
    }

    [SuppressMessage("Performance", "CA1822: Mark members as static", Justification = "<Pending>")]
    private void Set(string date, string ip, string user, string project, string batch, string activity, string status, string message)
    {
      this.Date = date;
      this.Ip = ip;
      this.User = user;
      this.Project = project;
      this.Batch = batch;
      this.Activity = activity;
      this.Status = status;
      this.Message = message;
    }

    public LogEntry(string line)
    {
      string[] s = line.Split('|');

      // A pipe inside the message produces nine parts, so such a line is also reduced to question
      // marks.
      if (s.Length != 8)
      {
        this.Set("?", "?", "?", "?", "?", "?", "?", "?");
        return;
      }

      this.Set(s[0], s[1], s[2], s[3], s[4], s[5], s[6], s[7]);
    }
  }
}
