using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SyncSharePoint
{
  class TermStore
  {
    public TermSet TermSet { get; private set; }

    private TermStore()
    {
    }

    /// <summary>
    /// Returns null for null or empty input and for any failure while parsing, so callers must
    /// check for null.
    /// </summary>
    public static TermStore GetInstance(String xml)
    {
      if (String.IsNullOrEmpty(xml))
        return null;

      try
      {
        // Load xml
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.LoadXml(xml);

        // The text is re-read with XmlResolver set to null so that no external resources are
        // resolved while streaming.
        System.Xml.XmlReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(xmlDoc.OuterXml)) { XmlResolver = null };

        TermStore result = new TermStore();

        // Read the root element
        bool found = reader.Read();
        while (found && !reader.EOF)
        {
          if (reader.NodeType == System.Xml.XmlNodeType.Element &&
              String.Compare(reader.Name, "TS", StringComparison.OrdinalIgnoreCase) == 0)
          {
            // A later TS element replaces the earlier term set, and terms already added to it are
            // dropped with it.
            result.TermSet = new TermSet(reader);
          }
          else if (reader.NodeType == System.Xml.XmlNodeType.Element &&
              String.Compare(reader.Name, "T", StringComparison.OrdinalIgnoreCase) == 0)
          {
            Term term = new Term(reader);

            // Terms with no term-set id, or with one that differs from the current set's Id, are
            // left out.
            if (!String.IsNullOrEmpty(term.TermSetId))
            {
              // Add the term if it belongs to the current term set
              if (term.TermSetId.Equals(result.TermSet.Id))
                result.TermSet.Terms.Add(term);
            }
          }
          // Term parsing has already moved the reader to the first node at or above the T
          // element's depth; this Read moves past that node.
          reader.Read();
        }
        return result;
      }
      catch (Exception)
      {
        return null;
      }
    }
  }
  class TermSet
  {
    private List<Term> _terms = null;

    public String Id { get; private set; }
    public String Description { get; private set; }
    public String Name { get; private set; }

    private bool _submissionPolicy = false;

    public bool SubmissionPolicy { get { return _submissionPolicy; } }
    public String ContactEmail { get; private set; }
    public List<Term> Terms
    {
      get
      {
        if (_terms == null)
          _terms = new List<Term>();
        return _terms;
      }
    }

    /// <summary>
    /// Maps each dotted label path to the Id of the path's last resolved term. For example, PathId
    /// "a;b;c" with labels Root, Child and Leaf gives "Root.Child.Leaf" mapped to c's Id.
    /// </summary>
    public Dictionary<String, String> GetTerms(String anchorId)
    {
      Dictionary<String, String> result = new Dictionary<string, string>();

      // Filter terms, take any terms that have the anchor as their parent OR just take all of the terms if the anchor is empty guid
      List<String> termIds = new List<string>();
      foreach (Term value in Terms)
      {
        // The empty-guid anchor takes every term, including unlabeled ones. Otherwise only labeled
        // terms under the anchor are taken, and never the anchor itself.
        if (anchorId.Equals(Guid.Empty.ToString()) || (!anchorId.Equals(value.Id) && value.PathId.StartsWith(anchorId) && !String.IsNullOrEmpty(value.Label)))
        {
          termIds.Add(value.PathId);
        }
      }
      // PathId is a string of Ids, we need to lookup each Id and then lookup its label, adding to the result
      foreach (String termId in termIds)
      {
        string fullPath = "";
        Term foundTerm = null;

        string[] pathIds = termId.Split(';');

        // Ids in the path with no matching term are skipped, so the path is built only from the
        // terms that are found.
        for (Int32 i = 0; i < pathIds.Length; i++)
        {
          foreach (Term t in Terms)
          {
            if (t.Id.Equals(pathIds[i]))
            {
              fullPath += ((fullPath.Length > 0) ? "." : "") + t.Label;
              foundTerm = t;
              break;
            }
          }
        }

        // When two terms give the same label path, the first is kept; the catch in GetInstance does not
        // cover this call. If no Id resolves, the key is the empty string and the value is null.
        if (!result.ContainsKey(fullPath))
          result.Add(fullPath, foundTerm != null ? foundTerm.Id : null);
      }
      return result;
    }

    public TermSet(System.Xml.XmlReader reader)
    {
      if (reader != null)
      {
        Parse(reader);
      }
      else
        throw new ArgumentNullException();
    }

    private void Parse(System.Xml.XmlReader reader)
    {

      // Read Id, Description, Name from XML
      Id = reader.GetAttribute("a9");
      Description = reader.GetAttribute("a11");
      Name = reader.GetAttribute("a12");

      //Get SubmissionPolicy
      String submissionPolicy = reader.GetAttribute("a16");
      if (!String.IsNullOrEmpty(submissionPolicy))
        Boolean.TryParse(submissionPolicy, out _submissionPolicy);

      //Get contact email
      ContactEmail = reader.GetAttribute("a68");

    }
  }
  class Term
  {
    private List<String> _labels = null;
    private String _pathId = null;

    public String Id { get; private set; }
    public String Label
    {
      get
      {
        // The first non-empty TL label is the term's label; it is null when there is none.
        return ((_labels == null) || (_labels.Count <= 0)) ? null : _labels[0];
      }
    }
    public String Description { get; private set; }
    public String TermSetId { get; private set; }
    public String TermSetName { get; private set; }
    public String Path { get; private set; }
    public String PathId
    {
      get
      {
        if (!String.IsNullOrEmpty(_pathId))
          return _pathId;
        else
          return "";
      }
    }
    public String ParentId { get; private set; }

    public Term(System.Xml.XmlReader reader)
    {
      if (reader != null)
      {
        Parse(reader);
      }
      else
        throw new ArgumentNullException();
    }

    private void Parse(System.Xml.XmlReader reader)
    {
      // Children are read until the depth returns to this element's depth, which keeps nested
      // elements inside this term.
      int depth = reader.Depth;

      // Read Id
      Id = reader.GetAttribute("a9");
      // Read next depth
      reader.Read();
      while (!reader.EOF && reader.Depth > depth)
      {
        if (reader.NodeType == System.Xml.XmlNodeType.Element &&
            String.Compare(reader.Name, "TL", StringComparison.OrdinalIgnoreCase) == 0)
        {
          // Get all the labels
          String label = reader.GetAttribute("a32");
          if (_labels == null)
            _labels = new List<string>();
          if (!String.IsNullOrEmpty(label))
            _labels.Add(label);
        }
        else if (reader.NodeType == System.Xml.XmlNodeType.Element &&
            String.Compare(reader.Name, "TD", StringComparison.OrdinalIgnoreCase) == 0)
        {
          // Get the description
          Description = reader.GetAttribute("a11");
        }
        else if (reader.NodeType == System.Xml.XmlNodeType.Element &&
            String.Compare(reader.Name, "TM", StringComparison.OrdinalIgnoreCase) == 0)
        {
          // Get the termset Id, termset name, path, parent node
          TermSetId = reader.GetAttribute("a24");
          TermSetName = reader.GetAttribute("a12");
          Path = reader.GetAttribute("a40");
          _pathId = reader.GetAttribute("a45");
          ParentId = reader.GetAttribute("a25");
        }
        reader.Read();
      }
    }
  }
}
