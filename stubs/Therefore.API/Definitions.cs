// Stand-in for the Therefore archive API (COM interop): folders, categories, case definitions, their
// fields and keyword lists, read from the archive's definitions (archive.xml).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Therefore.API
{
    public class TheFolder : ITheFolder
    {
        public int FolderNo { get; set; }
        public int ParentFolderNo { get; set; }
        public string Name { get; set; }
        public override string ToString() => Name;
    }

    public class TheFolderList : IEnumerable
    {
        private readonly List<TheFolder> _folders = new List<TheFolder>();

        public void Add(TheFolder folder) => _folders.Add(folder);

        public bool Contains(int nFolderNo) => Find(nFolderNo) != null;

        public TheFolder Find(int nFolderNo) => _folders.FirstOrDefault(f => f.FolderNo == nFolderNo);

        public IEnumerator GetEnumerator() => _folders.GetEnumerator();
    }

    /// <summary>A category or case definition as listed by the server; Data is a category's case definition.</summary>
    public class TheFolderItem : ITheFolderItem
    {
        public int ID { get; set; }
        public int FolderNo { get; set; }
        public string Name { get; set; }
        public int Data { get; set; }
        public override string ToString() => Name;
    }

    public class TheFolderItemList : IEnumerable
    {
        private readonly List<TheFolderItem> _items = new List<TheFolderItem>();

        internal void Add(TheFolderItem item) => _items.Add(item);

        public TheFolderItem Find(int nID) => _items.FirstOrDefault(i => i.ID == nID);

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    /// <summary>A field of a category or case definition, as the definition's field element states it.</summary>
    public class TheCategoryField : ITheCategoryField
    {
        private readonly XElement _e;

        internal TheCategoryField(XElement e)
        {
            _e = e;
            Caption = (string)e.Attribute("caption") ?? ColName;
            DefaultVal = (string)e.Attribute("default") ?? "";
            Mandatory = (bool?)e.Attribute("mandatory") ?? false;
            Visible = (bool?)e.Attribute("visible") ?? true;
            CaseSensitive = (bool?)e.Attribute("casesensitive") ?? false;
        }

        public string ColName => (string)_e.Attribute("col") ?? "";
        public string Caption { get; set; }
        public string ForeignCol => (string)_e.Attribute("foreigncol") ?? "";
        public string DefaultVal { get; set; }
        public int FieldNo => (int)_e.Attribute("no");
        public int BelongsTo => (int?)_e.Attribute("belongsto") ?? 0;
        public int IndexType { get; set; }
        public TheCategoryFieldType FieldType => (TheCategoryFieldType)Enum.Parse(typeof(TheCategoryFieldType), (string)_e.Attribute("type") ?? "StringField");
        public int TypeNo => (int?)_e.Attribute("typeno") ?? 0;
        public bool Mandatory { get; set; }
        public bool Visible { get; set; }
        public bool CaseSensitive { get; set; }
        public string IndexDataFieldName => ColName;
        public TheTypeGroup TypeGroup => (TheTypeGroup)Enum.Parse(typeof(TheTypeGroup), (string)_e.Attribute("typegroup") ?? "None");
        public bool IsSingleKeyword => (string)_e.Attribute("keyword") == "single";
        public bool IsMultipleKeyword => (string)_e.Attribute("keyword") == "multiple";
        public bool IsForeignDatatype => (bool?)_e.Attribute("foreign") ?? false;
        public int BelongsToTable => (int?)_e.Attribute("table") ?? 0;
        public TheCounterMode CounterMode => FieldType == TheCategoryFieldType.NumericCounter || FieldType == TheCategoryFieldType.TextCounter ? TheCounterMode.ArchiveCounter : TheCounterMode.NoCounter;
        public TheDependencyMode DependencyMode => BelongsTo > 0 ? TheDependencyMode.Dependent : TheDependencyMode.NoDependency;
        internal bool AutoAppend => (bool?)_e.Attribute("autoappend") ?? false;
    }

    /// <summary>What categories and case definitions share: a numbered definition with fields.</summary>
    public abstract class TheFieldDefinition
    {
        internal XElement Element;
        internal List<TheCategoryField> Fields = new List<TheCategoryField>();

        internal void Load(string kind, int no, TheServer server)
        {
            Element = server.Find(kind, no);
            Fields = Element.Elements("field").Select(f => new TheCategoryField(f)).ToList();
            Name = (string)Element.Attribute("name");
        }

        public string Name { get; set; }
        public int FieldCount => Fields.Count;
        public TheCategoryField GetFieldByIndex(int nIx) => Fields[nIx];
        public TheCategoryField GetFieldByFieldNo(int nFieldNo) => Fields.FirstOrDefault(f => f.FieldNo == nFieldNo);
        internal int No => (int)Element.Attribute("no");

        /// <summary>The keyword list of a keyword field, or of the keyword field a text field belongs to.</summary>
        internal TheObjectList Keywords(int fieldNo, TheServer server)
        {
            var field = GetFieldByFieldNo(fieldNo) ?? throw new COMException("No field " + fieldNo, TheServer.NotFound);
            if (!field.IsSingleKeyword && !field.IsMultipleKeyword && field.BelongsTo > 0)
                field = GetFieldByFieldNo(field.BelongsTo) ?? field;
            var dictionary = new TheKeywordDictionary();
            dictionary.LoadByTypeNo(field.TypeNo, server);
            return new TheObjectList(dictionary.Keywords.Select(k => (object)k.Name));
        }
    }

    public class TheCategory : TheFieldDefinition, ITheCategory
    {
        public void Load(int nCtgryNo, TheServer pServer) => Load("category", nCtgryNo, pServer);
        public int CtgryNo => No;
        public int SubCtgryFieldIx => (int?)Element.Attribute("subfield") ?? 0;
        public TheObjectList GetKeywords(int nFieldNo, bool bFilterMode, TheServer pServer) => Keywords(nFieldNo, pServer);
        public bool IsAutoAppendField(int nFieldNo) => AutoAppendMode != TheAutoAppendMode.NoAutoAppend && (GetFieldByFieldNo(nFieldNo)?.AutoAppend ?? false);
        public TheAutoAppendMode AutoAppendMode => (TheAutoAppendMode)Enum.Parse(typeof(TheAutoAppendMode), (string)Element.Attribute("appendmode") ?? "NoAutoAppend");
    }

    public class TheCaseDefinition : TheFieldDefinition, ITheCaseDefinition
    {
        public void Load(int nCaseDefNo, TheServer pServer) => Load("casedefinition", nCaseDefNo, pServer);
        public int CaseDefinitionNo => No;
        public int FolderNo { get => (int?)Element.Attribute("folder") ?? 0; set => Element.SetAttributeValue("folder", value); }
        public int SubCaseFieldIx => (int?)Element.Attribute("subfield") ?? 0;
    }

    public class TheObjectList : IEnumerable
    {
        private readonly List<object> _items;

        internal TheObjectList(IEnumerable<object> items) => _items = items.ToList();

        public int Count => _items.Count;

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class TheKeyword
    {
        public int ID { get; internal set; }
        public string Name { get; internal set; }
        public override string ToString() => Name;
    }

    /// <summary>A keyword list of the archive: keywords element with typeno, holding keyword elements (id, text).</summary>
    public class TheKeywordDictionary
    {
        internal List<TheKeyword> Keywords = new List<TheKeyword>();

        public void LoadByTypeNo(int nTypeNo, TheServer pServer)
        {
            var list = pServer.Load().Elements("keywords").FirstOrDefault(k => (int)k.Attribute("typeno") == nTypeNo)
                ?? throw new COMException("No keyword list " + nTypeNo, TheServer.NotFound);
            Keywords = list.Elements("keyword").Select(k => new TheKeyword { ID = (int)k.Attribute("id"), Name = k.Value }).ToList();
        }

        public TheKeyword GetKeyword(string strKeyword) =>
            Keywords.FirstOrDefault(k => string.Equals(k.Name, strKeyword, StringComparison.OrdinalIgnoreCase));

        internal TheKeyword GetKeyword(int id) => Keywords.FirstOrDefault(k => k.ID == id);
    }
}
