// Stand-in for the Therefore archive API (COM interop): the enumerations the connector names.
namespace Therefore.API
{
    public enum TheClientType { CustomApplication }

    public enum TheObjectType { CategoryObject, CaseDefinition }

    public enum ThePermissionType { AccessPermission, CategoryArchivePermission }

    public enum TheGetObjectFlags { GetNoFolders, GetAllFolders }

    public enum TheQueryMode { CategoryQuery, CaseQuery }

    public enum TheCategoryFieldType
    {
        StringField, IntField, DateField, MoneyField, LogicalField, NumericCounter, TextCounter,
        LabelField, TableField, ImageField, CustomField
    }

    public enum TheTypeGroup { None, UserInt, KeywordTypeGroup, CaseDefinitionTypeGroup }

    /// <summary>How a document found by the auto-append fields takes a newly archived one.</summary>
    public enum TheAutoAppendMode { NoAutoAppend, AppendFiles, AppendFilesAndIndex }

    public enum TheCounterMode { NoCounter, ArchiveCounter }

    public enum TheDependencyMode { NoDependency, Dependent }
}
