// Stand-in for the Therefore archive API (COM interop): the interfaces the connector declares its variables with.
namespace Therefore.API
{
    public interface ITheFolder
    {
        int FolderNo { get; set; }
        int ParentFolderNo { get; set; }
        string Name { get; set; }
    }

    public interface ITheFolderItem
    {
        int ID { get; set; }
        int FolderNo { get; set; }
        string Name { get; set; }
        int Data { get; set; }
    }

    public interface ITheCategoryField
    {
        string ColName { get; }
        string Caption { get; set; }
        string ForeignCol { get; }
        string DefaultVal { get; set; }
        int FieldNo { get; }
        int BelongsTo { get; }
        int IndexType { get; set; }
        TheCategoryFieldType FieldType { get; }
        int TypeNo { get; }
        bool Mandatory { get; set; }
        bool Visible { get; set; }
        bool CaseSensitive { get; set; }
        string IndexDataFieldName { get; }
        TheTypeGroup TypeGroup { get; }
        bool IsSingleKeyword { get; }
        bool IsMultipleKeyword { get; }
        bool IsForeignDatatype { get; }
        int BelongsToTable { get; }
        TheCounterMode CounterMode { get; }
        TheDependencyMode DependencyMode { get; }
    }

    public interface ITheCategory
    {
        void Load(int nCtgryNo, TheServer pServer);
        TheCategoryField GetFieldByIndex(int nIx);
        TheCategoryField GetFieldByFieldNo(int nFieldNo);
        int FieldCount { get; }
        string Name { get; set; }
        int CtgryNo { get; }
        int SubCtgryFieldIx { get; }
        TheObjectList GetKeywords(int nFieldNo, bool bFilterMode, TheServer pServer);
        bool IsAutoAppendField(int nFieldNo);
        TheAutoAppendMode AutoAppendMode { get; }
    }

    public interface ITheCaseDefinition
    {
        void Load(int nCaseDefNo, TheServer pServer);
        TheCategoryField GetFieldByIndex(int nIx);
        TheCategoryField GetFieldByFieldNo(int nFieldNo);
        int FieldCount { get; }
        string Name { get; set; }
        int CaseDefinitionNo { get; }
        int FolderNo { get; set; }
        int SubCaseFieldIx { get; }
    }

    public interface ITheIndexData
    {
        void SetCategory(TheCategory pCategory);
        void SetValueByFieldNo(int nFieldNo, object value);
        object GetValueByFieldNo(int nFieldNo);
        void FillDependentFields(TheServer pServer);
        TheTableDataType GetTableValue(int nTableFieldNo);
        void SetTableValue(int nTableFieldNo, TheTableDataType table);
    }

    public interface ITheQueryResultRow
    {
        int DocNo { get; }
    }

    public interface ITheDocument
    {
        void Close();
        void Create(ref string pstrFilename);
        string Retrieve(int nDocNo, string strFolder, TheServer pServer);
        int Archive(TheServer pServer, int nReplaceDocNo);
        int StreamCount { get; }
        string ExtractStream(int nStreamNo, string strDir);
        int AddStream(string strFilename, string strStreamName, int nFormNo);
        TheIndexData IndexData { get; set; }
        int Archive(TheServer pServer, int nReplaceDocNo, string strCheckInComment, bool bAllowUI);
        void GetStreamInfo(int nStreamNo, out string pstrOriginalName);
    }
}
