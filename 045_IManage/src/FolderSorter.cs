/*
 * Orders iManage folders by name, using ordinal comparison, as an IManObjectSort.
 */
using IManage;
class FolderSorter : IManObjectSort {
public bool Less(IManObject object1, IManObject object2) {
IManFolder folder1=object1 as IManFolder;
IManFolder folder2=object2 as IManFolder;
return string.CompareOrdinal(folder1.Name,folder2.Name)<0;
} }
