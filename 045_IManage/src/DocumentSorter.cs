/*
 * Orders iManage documents by name, using ordinal (culture-independent) comparison, as an
 * IManObjectSort.
 */
using IManage;
class DocumentSorter : IManObjectSort {
public bool Less(IManObject object1, IManObject object2) {
IManDocument document1=object1 as IManDocument;
IManDocument document2=object2 as IManDocument;
return string.CompareOrdinal(document1.Name,document2.Name)<0;
} }
