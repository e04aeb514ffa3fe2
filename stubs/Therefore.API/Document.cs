// Stand-in for the Therefore archive API (COM interop): documents, their properties and cases. A
// document's files are copied to streams/<document No.>/ of the archive folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Therefore.API
{
    public class TheDocument : ITheDocument
    {
        private readonly List<KeyValuePair<string, string>> _streams = new List<KeyValuePair<string, string>>();

        public TheIndexData IndexData { get; set; } = new TheIndexData();

        public int StreamCount => _streams.Count;

        /// <summary>Starts a new document in a temporary file whose name comes back.</summary>
        public void Create(ref string pstrFilename)
        {
            pstrFilename = Path.GetTempFileName();
            _streams.Clear();
            IndexData = new TheIndexData();
        }

        public int AddStream(string strFilename, string strStreamName, int nFormNo)
        {
            if (!File.Exists(strFilename))
                throw new COMException("No file " + strFilename, TheServer.NotFound);
            _streams.Add(new KeyValuePair<string, string>(strFilename, strStreamName));
            return _streams.Count - 1;
        }

        public int Archive(TheServer pServer, int nReplaceDocNo) => Archive(pServer, nReplaceDocNo, "", false);

        /// <summary>
        /// Archives a new document (numbering its counters), or adds the files to document nReplaceDocNo,
        /// whose index data the card replaces when the auto-append mode says so.
        /// </summary>
        public int Archive(TheServer pServer, int nReplaceDocNo, string strCheckInComment, bool bAllowUI)
        {
            var category = IndexData.Definition as TheCategory ?? throw new COMException("The document has no category", TheServer.NotFound);
            var archive = pServer.Load();
            XElement entry;
            if (nReplaceDocNo > 0)
            {
                entry = TheServer.Find(archive, "document", nReplaceDocNo);
                if (IndexData.AutoAppendMode == TheAutoAppendMode.AppendFilesAndIndex)
                    IndexData.Write(entry);
            }
            else
            {
                var documents = archive.Elements("document").Where(d => (int)d.Attribute("category") == category.CtgryNo)
                    .Select(d => TheIndexData.Read(category, d)).ToList();
                foreach (var counter in category.Fields.Where(f => f.CounterMode == TheCounterMode.ArchiveCounter && IndexData.GetValueByFieldNo(f.FieldNo) == null))
                {
                    var next = documents.Select(d => Convert.ToInt32(d.GetValueByFieldNo(counter.FieldNo) ?? 0, CultureInfo.InvariantCulture)).DefaultIfEmpty(0).Max() + 1;
                    IndexData.Values[counter.FieldNo] = counter.FieldType == TheCategoryFieldType.NumericCounter ? next : next.ToString(CultureInfo.InvariantCulture);
                }
                IndexData.CheckMandatory();
                entry = new XElement("document", new XAttribute("no", TheServer.Next(archive, "nextdocument")), new XAttribute("category", category.CtgryNo));
                IndexData.Write(entry);
                archive.Add(entry);
            }
            var no = (int)entry.Attribute("no");
            var folder = Path.Combine(pServer.Folder, "streams", no.ToString(CultureInfo.InvariantCulture));
            Directory.CreateDirectory(folder);
            foreach (var stream in _streams)
            {
                var stored = $"{entry.Elements("stream").Count()}_{stream.Value}";
                File.Copy(stream.Key, Path.Combine(folder, stored), true);
                entry.Add(new XElement("stream", new XAttribute("name", stream.Value), new XAttribute("file", stored)));
            }
            pServer.Save(archive);
            _streams.Clear();
            return no;
        }

        /// <summary>Loads document nDocNo and writes its archive entry to a file in strFolder (else the temporary folder), whose name comes back.</summary>
        public string Retrieve(int nDocNo, string strFolder, TheServer pServer)
        {
            var entry = pServer.Find("document", nDocNo);
            var category = new TheCategory();
            category.Load((int)entry.Attribute("category"), pServer);
            IndexData = TheIndexData.Read(category, entry);
            _streams.Clear();
            var folder = Path.Combine(pServer.Folder, "streams", nDocNo.ToString(CultureInfo.InvariantCulture));
            foreach (var stream in entry.Elements("stream"))
                _streams.Add(new KeyValuePair<string, string>(Path.Combine(folder, (string)stream.Attribute("file")), (string)stream.Attribute("name")));
            var file = Path.Combine(string.IsNullOrEmpty(strFolder) ? Path.GetTempPath() : strFolder, $"{nDocNo}.thedoc");
            entry.Save(file);
            return file;
        }

        public string ExtractStream(int nStreamNo, string strDir)
        {
            Directory.CreateDirectory(strDir);
            var target = Path.Combine(strDir, _streams[nStreamNo].Value);
            File.Copy(_streams[nStreamNo].Key, target, true);
            return target;
        }

        public void GetStreamInfo(int nStreamNo, out string pstrOriginalName) => pstrOriginalName = _streams[nStreamNo].Value;

        public void Close() => _streams.Clear();
    }

    public class TheDocumentProperties
    {
        public int DocNo { get; private set; }

        public void Load(int nDocNo, int nVersionNo, TheServer pServer) => DocNo = (int)pServer.Find("document", nDocNo).Attribute("no");
    }

    public class TheIntArray
    {
        private readonly List<int> _items;

        internal TheIntArray(IEnumerable<int> items) => _items = items.ToList();

        public int Count => _items.Count;

        public int this[int nIx] => _items[nIx];
    }

    public class TheCase
    {
        private TheServer _server;
        private int _caseNo;

        public TheIndexData IndexData { get; private set; } = new TheIndexData();

        public TheCaseDefinition CaseDefinition { get; private set; } = new TheCaseDefinition();

        public void Load(int nCaseNo, TheServer pServer)
        {
            var entry = pServer.Find("case", nCaseNo);
            CaseDefinition.Load((int)entry.Attribute("casedefinition"), pServer);
            IndexData = TheIndexData.Read(CaseDefinition, entry);
            _server = pServer;
            _caseNo = nCaseNo;
        }

        /// <summary>Archives the case from its index data and gives its number.</summary>
        public int Create(TheServer pServer)
        {
            var definition = IndexData.CaseDefinition ?? throw new COMException("The case has no case definition", TheServer.NotFound);
            IndexData.CheckMandatory();
            var archive = pServer.Load();
            var entry = new XElement("case", new XAttribute("no", TheServer.Next(archive, "nextcase")), new XAttribute("casedefinition", definition.CaseDefinitionNo));
            IndexData.Write(entry);
            archive.Add(entry);
            pServer.Save(archive);
            _server = pServer;
            return _caseNo = (int)entry.Attribute("no");
        }

        /// <summary>The documents of category nCtgryNo whose case field holds this case.</summary>
        public TheIntArray GetDocuments(int nCtgryNo)
        {
            var category = new TheCategory();
            category.Load(nCtgryNo, _server);
            var caseField = category.Fields.FirstOrDefault(f => f.TypeGroup == TheTypeGroup.CaseDefinitionTypeGroup);
            return new TheIntArray(_server.Load().Elements("document")
                .Where(d => caseField != null && (int)d.Attribute("category") == nCtgryNo)
                .Where(d => Convert.ToInt32(TheIndexData.Read(category, d).GetValueByFieldNo(caseField.FieldNo) ?? 0) == _caseNo)
                .Select(d => (int)d.Attribute("no")));
        }
    }
}
