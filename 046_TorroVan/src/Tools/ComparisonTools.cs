/*
 * Compares pairs of optional values and, for the Compare methods, builds change records holding
 * the old and new values, returning null when nothing differs. The equality methods share one null
 * rule: two nulls are equal, and a single null is never equal to a value. CompareMCodeValues
 * builds on AreMCodeEquals, while the localized comparisons match entries by Language and report
 * each difference as a change, an addition or a removal.
 */
using System;
using System.Collections.Generic;
using TorroVan.Messages;

namespace TorroVan.Tools
{
    public static class ComparisonTools
    {
        /// <summary>
        /// Both null gives true, exactly one null gives false, and otherwise the two values are
        /// compared, so (null, false) is false.
        /// </summary>
        public static bool AreBooleanEquals(bool? b1, bool? b2)
        {
            if (b1 == null)
            {
                return b2 == null;
            }

            if (b2 == null)
            {
                return false;
            }

            return b1 == b2;
        }

        /// <summary>
        /// Two nulls are equal and one null never is; only when both are set does the ordinal,
        /// case-sensitive Equals run, so "a" and "A" differ.
        /// </summary>
        public static bool AreStringEquals(string s1, string s2)
        {
            if (s1 == null)
            {
                return s2 == null;
            }
            else
            {
                if (s2 == null)
                {
                    return false;
                }
            }

            return s1.Equals(s2);
        }

        /// <summary>
        /// Same null rule as AreBooleanEquals: (null, null) is true, (5, null) is false, and (5, 5)
        /// is true.
        /// </summary>
        public static bool AreIntegerEquals(int? int1, int? int2)
        {
            if (int1 == null)
            {
                return int2 == null;
            }

            if (int2 == null)
            {
                return false;
            }

            return int1 == int2;
        }

        public static bool AreLongEquals(long? long1, long? long2)
        {
            if (long1 == null)
            {
                return long2 == null;
            }

            if (long2 == null)
            {
                return false;
            }

            return long1 == long2;
        }

        public static bool AreMCodeEquals(MCode code, MCode code2)
        {
            if (code == null)
            {
                return code2 == null;
            }
            else
            {
                if (code2 == null)
                {
                    return false;
                }
            }

            // Only the Code members are compared; any other content of the two MCode objects is
            // ignored.
            return code.Code == code2.Code;
        }

        /// <summary>
        /// The argument order is new first, then old. The string == operator compares by value, so
        /// equal text or two nulls yields null, while ("b", "a") yields NewValue "b" and OldValue
        /// "a".
        /// </summary>
        public static MValueChangeInfo CompareStringValues(String newValue, String oldValue)
        {
            if (newValue == oldValue)
            {
                return null;
            }

            MValueChangeInfo changeInfo = new MValueChangeInfo();
            changeInfo.NewValue = newValue;
            changeInfo.OldValue = oldValue;

            return changeInfo;
        }

        public static MValueChangeInfo CompareMCodeValues(MCode newValue, MCode oldValue)
        {
            if (AreMCodeEquals(newValue, oldValue))
            {
                return null;
            }

            MValueChangeInfo changeInfo = new MValueChangeInfo();
            // A null side leaves its field unassigned, so going from code X to nothing reports
            // OldValue X with NewValue never set.
            if (newValue != null)
            {
                changeInfo.NewValue = newValue.Code;
            }
            if (oldValue != null)
            {
                changeInfo.OldValue = oldValue.Code;
            }


            return changeInfo;
        }

        public static MLocalizedValueChangeInfo CompareLocalizedValues(MLocalizedString newValue, MLocalizedString oldValue)
        {
            // When only one side is null, the value is reported as added or removed.
            if (newValue == null && oldValue == null)
            {
                return null;
            }

            // Equals is only called on a non-null newValue; a null newValue falls through and is
            // reported against oldValue.
            if (newValue != null && newValue.Equals(oldValue))
            {
                return null;
            }

            // Two set values must share a Language, so comparing an English value with a French
            // one throws instead of reporting a change; with one side null, no language check is
            // made.
            if (newValue != null && oldValue != null && newValue.Language != oldValue.Language)
            {
                throw new System.Exception("Trying to compare localized value with different languages!");
            }

            MLocalizedValueChangeInfo changeInfo = new MLocalizedValueChangeInfo();
            // The Language is taken from whichever side is set, so a removal keeps the old value's
            // language.
            changeInfo.Language = (newValue ?? oldValue).Language;
            MValueChangeInfo v = new MValueChangeInfo();
            v.NewValue = newValue == null ? null : newValue.Value;
            v.OldValue = oldValue == null ? null : oldValue.Value;
            changeInfo.Data = v;

            return changeInfo;
        }

        /// <summary>
        /// Unlike the single-value methods, this one takes the old list first. Entries are matched
        /// by Language: for old [en:A, fr:B] and new [en:A2, de:C], the result holds en A→A2 and de
        /// null→C, then fr B→null, with changes and additions in new-list order followed by
        /// deletions in old-list order.
        /// </summary>
        public static IList<MLocalizedValueChangeInfo> CompareListOfLocalizedValues<O>(IList<O> oldList, IList<O> newList) where O:MLocalizedString
        {
            if(oldList == null && newList == null)
            {
                return null;
            }
            IList<MLocalizedValueChangeInfo> changeInfos = null;
            // With no old list every new entry is an addition. A null newList with a non-null
            // oldList is treated as empty, so every old entry is a deletion.
            if(oldList == null)
            {
                // In this branch an empty newList yields an empty list, not null, unlike the other
                // branch.
                changeInfos = new List<MLocalizedValueChangeInfo>(newList.Count);
                foreach(O val in newList)
                {
                    MLocalizedString mLocalString = val;
                    MLocalizedValueChangeInfo vCInfoTmp = new MLocalizedValueChangeInfo();
                    vCInfoTmp.Language = mLocalString.Language;
                    MValueChangeInfo v = new MValueChangeInfo();
                    v.NewValue = mLocalString.Value;
                    v.OldValue = null;
                    vCInfoTmp.Data = v;
                    changeInfos.Add(vCInfoTmp);
                }
            }
            else
            {
                changeInfos = new List<MLocalizedValueChangeInfo>();
                if (newList == null)
                {
                    // Replacing a null newList with an empty one lets the deletion loop below run
                    // and report every old entry.
                    newList = new List<O>();
                }
                foreach(O val in newList)
                {
                    MLocalizedString vNewMLocalzedStr = val;
                    Boolean foundInOld = false;
                    // Only the first old entry with the same Language is matched; later entries of
                    // that language in oldList are never compared.
                    foreach (O valO in oldList)
                    {
                        MLocalizedString vOldMLocalzedStr = valO;
                        if (vOldMLocalzedStr.Language == vNewMLocalzedStr.Language)
                        {
                            // Values are compared with !=, and an equal value still marks the
                            // language as found, so it counts as neither a change nor an addition.
                            if (vOldMLocalzedStr.Value != vNewMLocalzedStr.Value)
                            {
                                MLocalizedValueChangeInfo vCInfoTmp = new MLocalizedValueChangeInfo();
                                vCInfoTmp.Language = vNewMLocalzedStr.Language;
                                MValueChangeInfo v = new MValueChangeInfo();
                                v.NewValue = vNewMLocalzedStr.Value;
                                v.OldValue = vOldMLocalzedStr.Value;
                                vCInfoTmp.Data = v;
                                changeInfos.Add(vCInfoTmp);
                            }
                            foundInOld = true;
                            break;

                        }

                    }
                    if (!foundInOld) // It is a new value
                    {
                        MLocalizedValueChangeInfo vCInfoTmp = new MLocalizedValueChangeInfo();
                        vCInfoTmp.Language = vNewMLocalzedStr.Language;
                        MValueChangeInfo v = new MValueChangeInfo();
                        v.NewValue = vNewMLocalzedStr.Value;
                        v.OldValue = null;
                        vCInfoTmp.Data = v;
                        changeInfos.Add(vCInfoTmp);
                    }

                }
                // Deletions only check Language, since changed values were already reported above.
                foreach(O valO in oldList) // to check if any value has been deleted
                {
                    MLocalizedString vOldMLocalzedStr = valO;
                    Boolean foundInNew = false;
                    foreach (O val in newList)
                    {
                        MLocalizedString vNewMLocalzedStr = val;
                        if (vOldMLocalzedStr.Language == vNewMLocalzedStr.Language)
                        {
                            foundInNew = true;
                            break;

                        }
                    }
                    if (!foundInNew) // It is a deleted value
                    {
                        MLocalizedValueChangeInfo vCInfoTmp = new MLocalizedValueChangeInfo();
                        vCInfoTmp.Language = vOldMLocalzedStr.Language;
                        MValueChangeInfo v = new MValueChangeInfo();
                        v.NewValue = null;
                        v.OldValue = vOldMLocalzedStr.Value;
                        vCInfoTmp.Data = v;
                        changeInfos.Add(vCInfoTmp);
                    }
                }
                // Turning an empty result into null gives callers one signal, null, for both
                // missing lists and no differences.
                if (changeInfos.Count == 0) // No changes
                {
                    changeInfos = null;
                }
            }

            return changeInfos;
        }
    }

}
