using System;
using System.Collections.Generic;
using System.Linq;
using BRAROZO.ALRITO.Serializer;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.OMR
{
    /// <summary>
    /// Contains a list of <c>GroupZone</c> instances.
    /// </summary>
    public class GroupZoneList : List<GroupZone>, ISerialisable
    {
        #region private instance methods -----

        #region safeTrace() -----
        /// <summary>
        /// Writes the parameter values into the text listeners.
        /// </summary>
        /// <param name="source">The second namespace part (after the first point.)
        /// </param>
        /// <param name="message">The message that is written into the trace message log.</param>
        void safeTrace(string source, string message)
        {
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2.OMR::GroupZoneList: " + source + ": " + message +
                Environment.NewLine);
        }
        #endregion safeTrace() -----

        #endregion private instance methods -----

        #region public indexer -----

        /// <summary>
        /// Returns the furst <c>GroupZone</c> in the list that properties
        /// <c>Name</c> equals the parameter "GroupZoneName".
        /// </summary>
        /// <param name="groupZoneName">The <c>GroupZone.Name</c> property.</param>
        /// <returns>The first <c>GroupZone</c> in the list that properties
        /// <c>Name</c> equals the parameter "GroupZoneName", or a <cvalue>null</cvalue>,
        /// if no <c>GroupZone</c> with matching nameis found.</returns>
        public GroupZone this[string groupZoneName]
        {
            get { return GetItemByName(groupZoneName); }
        }
        #endregion public indexer -----

        #region public instance methods -----

        #region Copy() -----
        /// <summary>
        /// Returns a copy of all contained <c>GroupZone</c> instances.
        /// </summary>
        /// <returns>A copy of all contained <c>GroupZone</c> instances.</returns>
        public GroupZoneList Copy()
        {
            GroupZone groupZone;
            GroupZoneList result = new GroupZoneList();
            try
            {
                // The loop walks a ToList snapshot, and each element is copied in full with
                // GroupZone.Copy.
                foreach (GroupZone tmpZone in this.ToList())
                {
                    groupZone = tmpZone.Copy();
                    // Order is preserved, so indexes in the copy match the source.
                    result.Add(groupZone);
                }
            }
            catch (Exception exc)
            {
                this.safeTrace("Copy()",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }

            return result;
        }
        #endregion Copy() -----

        #region ReadValues ----
        /// <summary>
        /// Reads all persistent properties from the parameter instance node.
        /// </summary>
        /// <param name="node">Persistent values are read from this node.</param>
        public void ReadValues(Node node)
        {
            try
            {
                //
                // read all child subnodes and store them in GroupZone instances. 
                // Add the GroupZone instances to the list
                //
                this.Clear();
                int groupZoneCount = node.GetSubnodeCount("GroupZone");
                GroupZone newZone;
                Node tmpNode;
                for (int i = 0; i < groupZoneCount; i++)
                {
                    // Subnodes are read by position, so the order written by WriteValues is the
                    // order restored.
                    node.TryGetSubnode("GroupZone", i, out tmpNode);
                    // Each zone starts from the constructor defaults before its stored values are
                    // applied.
                    newZone = new GroupZone();
                    newZone.ReadValues(tmpNode);
                    this.Add(newZone);
                }
            }
            catch (Exception exc)
            {
                this.safeTrace("ReadValues(Node)",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }
        }
        #endregion ReadValues ----

        #region WriteValues ----
        /// <summary>
        /// Saves all persistant properies to the parameter instance node.
        /// </summary>
        /// <param name="node">Persistent values are saved to this node.</param>
        public void WriteValues(Node node)
        {
            try
            {
                //
                // Add a subnode for each item in the list
                //
                Node newNode;
                foreach (GroupZone item in this)
                {
                    // One "GroupZone" subnode per item, in list order; ReadValues counts and reads
                    // back these same subnodes.
                    newNode = node.AddSubnode("GroupZone");
                    item.WriteValues(newNode);
                }
            }
            catch (Exception exc)
            {
                this.safeTrace("WriteValues(Node)",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }
        }
        #endregion WriteValues ----

        #endregion public instance methods -----

        #region private instance methods -----

        #region GetItemByName(string groupZoneName) -----
        /// <summary>
        /// Returns the furst <c>GroupZone</c> in the list that properties
        /// <c>Name</c> equals the parameter "GroupZoneName".
        /// </summary>
        /// <param name="groupZoneName">The <c>GroupZone.Name</c> property.</param>
        /// <returns>The first <c>GroupZone</c> in the list that properties
        /// <c>Name</c> equals the parameter "GroupZoneName", or a <cvalue>null</cvalue>,
        /// if no <c>GroupZone</c> with matching nameis found.</returns>
        GroupZone GetItemByName(string groupZoneName)
        {
            GroupZone result = null;
            try
            {
                if (groupZoneName == null)
                {
                    // A null name never matches, even when a zone itself has a null Name.
                    return null;
                }

                for (int i = 0; i < this.Count; i++)
                {
                    // The comparison is ordinal and case-sensitive; with duplicate names the first
                    // zone in list order wins.
                    if (this[i].Name == groupZoneName)
                    {
                        result = this[i];
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                this.safeTrace("GetItemByName(string)",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }
            return result;
        }
        #endregion GetItemByName(string groupZoneName) -----

        #endregion private instance methods -----
    }
}
