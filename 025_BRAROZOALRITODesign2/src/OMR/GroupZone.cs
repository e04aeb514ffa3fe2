using System;
using System.Windows;
using BRAROZO.ALRITO.Serializer;
using BRAROZO.ALRITO.Design2.Utilities.CustomExceptions;
using System.Diagnostics;

namespace BRAROZO.ALRITO.Design2.OMR
{
    /// <summary>
    /// Provides the definition of a group of checkboxes and the rule for the
    /// determination of the evaluation result.
    /// </summary>
    public class GroupZone : ISerialisable
    {
        #region public types/enums -----

        #region public enum CheckRuleResults -----

        /// <summary>
        /// Specify the expected result of a check rule.
        /// </summary>
        public enum CheckRuleResults
        {
            /// <summary>
            /// No result is expected (e.g. for effective calculation only).
            /// </summary>
            None = 0,

            /// <summary>
            /// The expected result "is correct".
            /// </summary>
            Correct = 1,

            /// <summary>
            /// The expected result "is false".
            /// </summary>
            False = 2,
        }

        #endregion public enum CheckRuleResults -----

        #region public enum CheckRules -----
        /// <summary>
        /// Specify the check rule type.
        /// </summary>
        public enum CheckRules
        {
            /// <summary>
            /// The result is "Correct", when exactly the amount of checkboxes is
            /// checked, that is specified by <b>NumberOfChecks</b>. Example:
            /// <b>NumberOfChecks</b> = 2 means, the result  would be "Correct", if
            /// exactly 2 checkboxes are checked.
            /// </summary>
            Exact = 0,

            /// <summary>
            /// The result is "Correct", when up to the amount of checkboxes is
            /// checked, that is specified by <b>NumberOfChecks</b>. Example:
            /// <b>NumberOfChecks</b> = 2 means, the result would be "Correct", if 0
            /// or 1 or 2 checkboxes are checked.
            /// </summary>
            UpTo = 1,

            /// <summary>
            /// The result is "Correct", when at least the amount of checkboxes is
            /// checked, that is specified by <b>NumberOfChecks</b>. Example:
            /// <b>NumberOfChecks</b> = 2 means, the result would be "Correct", if 2
            /// or 3 or 4 ... checkboxes are checked.
            /// </summary>
            AtLeast = 2,
        }

        #endregion public enum CheckRules -----

        #region public enum ReasonForCreation -----
        /// <summary>
        /// Specify the reason for the creation of a copy of a GroupZone instance.
        /// </summary>
        public enum ReasonForCreation
        {
            /// <summary>
            /// No reason defined.
            /// </summary>
            None = 0,

            /// <summary>
            /// A new child SingleZone shall be added.
            /// </summary>
            AddNewSingleZone = 1,

            /// <summary>
            /// A new GroupZone shall be defined.
            /// </summary>
            NewGroupZone = 2,

            /// <summary>
            /// The selection has changed.
            /// </summary>
            SelectionChanged = 3,
        }

        #endregion public enum ReasonForCreation -----

        #region public enum ResultOutputFormats -----
        /// <summary>
        /// Specify the output format of the analysis result
        /// </summary>
        public enum ResultOutputFormats
        {
            /// <summary>
            /// Concatenates the "Values" of the single zones that are contained in
            /// the group zone.
            /// Example 1: Single zone values are A and B, then the result would be AB.
            /// Example 2: If the group zone contains four single zones with the values
            /// of the first and the third single zone are checed, then the result would be "A0B0".
            /// </summary>
            ConcatenateValues = 0,

            /// <summary>
            /// Add up the "Values" of the single zones that are contained in the group zone.
            /// Example 1: Single zone values are 1 and 4, then the result would be 5.
            /// Example 2: If the group zone contains four single zones with the values
            /// of the first and the third single zone are checed,
            /// the the result would be "25" (1 plus 4 is 5).
            /// </summary>
            SumUpValues = 1,
        }

        #endregion public enum ResultOutputFormats -----

        #endregion public types/enums -----

        #region private fields -----

        /// <summary>
        /// Property: <c>CheckRuleResult</c>.
        /// </summary>
        private CheckRuleResults _CheckRuleResult;

        /// <summary>
        /// Property: <c>CheckRule</c>.
        /// </summary>
        private CheckRules _CheckRule;

        /// <summary>
        /// Property: <c>ImageIndex</c>.
        /// </summary>
        private int _ImageIndex;

        /// <summary>
        /// Proeprty: <c>NumberOfChecks</c>.
        /// </summary>
        private int _NumberOfChecks;

        /// <summary>
        /// Property: <c>BoundingBox</c>.
        /// </summary>
        private Int32Rect _BoundingBox;

        /// <summary>
        /// Property: <c>BoundingBoxInReferenceImage`.
        /// </summary>
        private Int32Rect _BoundingBoxInReferenceImage;

        /// <summary>
        /// Property: <c>ResultOutputFormat</c>.
        /// </summary>
        private ResultOutputFormats _ResultOutputFormat;

        /// <summary>
        /// Property <c>SingleZoneList</c>.
        /// </summary>
        private SingleZoneList _SingleZoneList;

        /// <summary>
        /// Property <c>Name</c>.
        /// </summary>
        private string _Name;

        #endregion  private fields -----

        #region public methods -----

        #region GroupZone() -----
        /// <summary>
        /// Class constructor.
        /// </summary>
        public GroupZone()
        {
            // The setters below iterate _SingleZoneList when it is not null; the list is assigned
            // before Name and BoundingBox, so those setters see an empty list rather than skipping
            // it.
            this.CheckRuleResult = CheckRuleResults.None;
            this.CheckRule = CheckRules.Exact;
            this.ImageIndex = 0;
            this.NumberOfChecks = 1;
            this.ResultOutputFormat = ResultOutputFormats.ConcatenateValues;
            this.SingleZoneList = new SingleZoneList();
            // The Name setter runs the child update, which finds no children yet.
            this.Name = string.Empty;
            this.BoundingBox = new Int32Rect();
        }
        #endregion GroupZone() -----

        #region GroupZone(string name, Int32Rect boundingBox, int imageIndex) -----
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="boundingBox"></param>
        /// <param name="imageIndex"></param>
        public GroupZone(string name, Int32Rect boundingBox, int imageIndex)
        {
            // Same order as the default constructor: the list must exist before Name and
            // BoundingBox push values into it.
            this.CheckRuleResult = CheckRuleResults.None;
            this.CheckRule = CheckRules.Exact;
            this.ImageIndex = imageIndex;
            this.NumberOfChecks = 1;
            this.ResultOutputFormat = ResultOutputFormats.ConcatenateValues;
            this.SingleZoneList = new SingleZoneList();
            this.Name = name;
            this.BoundingBox = boundingBox;
        }
        #endregion GroupZone(string name, Int32Rect boundingBox, int imageIndex) -----

        #region public properties -----

        /// <summary>
        /// Gets or sets the CheckRuleResult.
        /// </summary>
        public CheckRuleResults CheckRuleResult
        {
            get { return _CheckRuleResult; }
            set { _CheckRuleResult = value; }
        }

        /// <summary>
        /// Gets or sets the CheckRule that is used to determine theevaluation
        /// result of the GroupZone.
        /// </summary>
        public CheckRules CheckRule
        {
            get { return _CheckRule; }
            set { _CheckRule = value; }
        }

        /// <summary>
        /// Gets or sets the height of the group zone bounding box.
        /// </summary>
        public int Height
        {
            get { return this.BoundingBox.Height; }
            set
            {
                // This routes through BoundingBox so children get the new group box; a height
                // change alone never shifts them.
                Int32Rect bb = new Int32Rect(
                    _BoundingBox.X, _BoundingBox.Y,
                    _BoundingBox.Width, value);
                this.BoundingBox = bb;
            }
        }

        /// <summary>
        /// Gets or sets the ImageIndex.
        /// </summary>
        public int ImageIndex
        {
            get { return _ImageIndex; }
            set { _ImageIndex = value; }
        }

        /// <summary>
        /// Gets or sets the NumberOfChecks.
        /// </summary>
        public int NumberOfChecks
        {
            get { return _NumberOfChecks; }
            set { _NumberOfChecks = value; }
        }

        /// <summary>
        /// Gets the number of SingleZone instances that are contained  in the
        /// _SingleZoneList.
        /// </summary>
        public int NumberSingleZones
        {
            get { return _SingleZoneList.Count; }
        }

        /// <summary>
        /// Gets or sets the width of the group zone bounding box.
        /// </summary>
        public int Width
        {
            get { return this.BoundingBox.Width; }
            set
            {
                // Like Height, a width change updates the children's group box but does not move
                // them.
                Int32Rect bb = new Int32Rect(
                    _BoundingBox.X, _BoundingBox.Y,
                    value, _BoundingBox.Height);
                this.BoundingBox = bb;
            }
        }

        /// <summary>
        /// Gets or sets the X-position of the group zone bounding box.
        /// </summary>
        public int X
        {
            get { return this.BoundingBox.X; }
            set
            {
                // An X change with the same size shifts every child horizontally by the same
                // delta.
                Int32Rect bb = new Int32Rect(
                    value, _BoundingBox.Y,
                    _BoundingBox.Width, _BoundingBox.Height);
                this.BoundingBox = bb;
            }
        }

        /// <summary>
        /// Gets or sets the Y-position of the group zone bounding box.
        /// </summary>
        public int Y
        {
            get { return this.BoundingBox.Y; }
            set
            {
                // A Y change with the same size shifts every child vertically by the same delta.
                Int32Rect bb = new Int32Rect(
                    _BoundingBox.X, value,
                    _BoundingBox.Width, _BoundingBox.Height);
                this.BoundingBox = bb;
            }
        }

        /// <summary>
        /// Gets or sets the BoundingBox of the GroupZone.
        /// When changed, it updates the BoundingBox of all contained SingleZone
        /// instances and the GroupZone property <c>BoundingBox</c> of all contained
        /// SingleZone instances.
        /// </summary>
        public Int32Rect BoundingBox
        {
            get { return _BoundingBox; }
            // The field is assigned before the child update below, because that update copies
            // _BoundingBox into every child.
            set
            {
                //
                // save old values
                //
                int oldX = _BoundingBox.X;
                int oldY = _BoundingBox.Y;

                int oldWidth = _BoundingBox.Width;
                int oldHeigth = _BoundingBox.Height;

                //
                // get new values
                //
                int newX = value.X;
                int newY = value.Y;

                int newWith = value.Width;
                int newHeigth = value.Height;

                //
                // get delta between old and new values
                //
                int deltaX = newX - oldX;
                int deltaY = newY - oldY;

                //
                // Set a flag that Width or Height property has changed
                //
                bool sizeIsUnchanged = false;
                // The flag is set when the width or the height differs. Children are shifted only
                // while it stays unset, so a pure move shifts them and a resize leaves them in
                // place.
                if ((oldWidth != newWith) ||
                    (oldHeigth != newHeigth))
                {
                    sizeIsUnchanged = true;
                }

                //
                // Set the new BoundingBox property (type Int32Rect)
                //
                _BoundingBox = value;

                //
                // Update all SingleZone.GroupZoneBoundingBox properties
                //
                this.Update_SingleZoneList_GroupZoneBoundingBox();

                //
                // Update new positions
                //
                if (!sizeIsUnchanged)
                {
                    // Example: old (10, 20, 100, 50), new (15, 18, 100, 50) gives deltaX = 5 and
                    // deltaY = -2, and every child box moves by (+5, -2) with its own size kept.
                    if ((deltaX != 0) || (deltaY != 0))
                    {
                        //
                        // Update SingleZone BoundingBox properties
                        //
                        this.Update_SingleZoneList_BoundingBox(deltaX, deltaY);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the BoudingBoxInReferenceImage.
        /// </summary>
        public Int32Rect BoundingBoxInReferenceImage
        {
            get { return _BoundingBoxInReferenceImage; }
            // Only child BoundingBoxInReferenceImage values are shifted here; GroupZoneBoundingBox
            // in the children is left untouched.
            set
            {
                //
                // Save old values
                //
                int oldX = _BoundingBoxInReferenceImage.X;
                int oldY = _BoundingBoxInReferenceImage.Y;

                int oldWidth = _BoundingBoxInReferenceImage.Width;
                int oldHeigth = _BoundingBoxInReferenceImage.Height;

                 //
                // Get new values
                //
                int newX = value.X;
                int newY = value.Y;

                int newWith = value.Width;
                int newHeigth = value.Height;

                //
                // Get delta between old and new values
                //
                int deltaX = newX - oldX;
                int deltaY = newY - oldY;

                //
                // Set a flag that Width or Height property has changed
                //
                bool sizeIsUnchanged = false;
                if ((oldWidth != newWith) || (oldHeigth != newHeigth))
                {
                    sizeIsUnchanged = true;
                }

                //
                // Set the new BoundingBoxInReferenceImage property (type Int32Rect)
                //
                _BoundingBoxInReferenceImage = value;

                //
                // Update new positions
                //
                if (!sizeIsUnchanged)
                {
                    // Children move only when the size comparison above leaves the flag unset and
                    // the position actually changed.
                    if ((deltaX != 0) || (deltaY != 0))
                    {
                        //
                        // Update SingleZone BoundingBoxInReferenceImage properties
                        //
                        this.Update_SingleZoneList_BoundingBoxReferenceImage(deltaX, deltaY);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the ResultOutputFormat.
        /// </summary>
        public ResultOutputFormats ResultOutputFormat
        {
            get { return _ResultOutputFormat; }
            set { _ResultOutputFormat = value; }
        }

        /// <summary>
        /// Gets or sets the SingleZoneList that contains the checkboxes.
        /// </summary>
        public SingleZoneList SingleZoneList
        {
            get { return _SingleZoneList; }
            set { _SingleZoneList = value; }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// Changes of the value will be written to all child SingleZone instances.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                // _Name starts as null in a new instance, so the first assignment, even of an
                // empty string, always reaches the children.
                string oldValue = _Name;
                _Name = value;
                if (oldValue != value)
                {
                    //
                    // Update GroupZoneName in all SingleZone instances
                    //
                    this.Update_SingleZoneList_GroupZoneName();
                }
            }
        }

        #endregion public properties -----

        #region public instance methods -----

        /// <summary>
        /// Returns a copy of the instance.
        /// </summary>
        /// <returns>A copy of the instance.</returns>
        public GroupZone Copy()
        {
            // Fields are copied directly rather than through the setters, so the copied children
            // are neither shifted nor renamed a second time.
            GroupZone groupZone = new GroupZone();
            try
            {
                groupZone._CheckRuleResult = this._CheckRuleResult;
                groupZone._CheckRule = this._CheckRule;
                groupZone._ImageIndex = this._ImageIndex;
                groupZone._NumberOfChecks = this._NumberOfChecks;

                groupZone._BoundingBox = this._BoundingBox;
                groupZone._BoundingBoxInReferenceImage = this._BoundingBoxInReferenceImage;

                groupZone._ResultOutputFormat = this._ResultOutputFormat;

                // The child list is duplicated with its own Copy, so editing the copy's children
                // does not touch this instance's children.
                groupZone._SingleZoneList = this._SingleZoneList.Copy();
                groupZone._Name = this._Name;
            }
            catch (Exception exc)
            {
                // The exception is logged and rethrown unchanged; the caller still receives it.
                this.safeTrace("Copy()",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }

            return groupZone;
        }
            
        /// <summary>
        /// Counts all single zones with evaluation type == <c>Checked</c>.
        /// </summary>
        /// <returns>The count of checked items.</returns>
        public int CountSingleZonesWithEvaluationType_Checked()
        {
            //
            // The number of checked single zones
            //
            int count = 0;
            int i;
            try
            {
                //
                // Get the number of single zones
                //
                int numSingleZones = _SingleZoneList.Count;

                //
                // Loop over all elements
                //
                for (i = 0; i < numSingleZones; i++)
                {
                    //
                    // Check the element's evaluation type
                    //
                    if (_SingleZoneList[i].IsChecked ==
                        SingleZone.EvaluationState.Checked)
                    {
                        //
                        // Increment the count
                        //
                        count++;
                    }
                }
            }
            catch (Exception exc)
            {
                this.safeTrace("CountSingleZonesWithEvaluationType_Checked()",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }
            return count;
        }

        /// <summary>
        /// Returns a name for a new SingleZone that is not yet used by any
        /// SingleZone in _SingleZoneList.
        /// </summary>
        /// <returns>A unique name for a new SingleZone.</returns>
        public string CreateNameForNewSingleZone()
        {
            bool compareResult = true;
            int digit = 1;
            string newName;
            try
            {
                //
                // The new name of the SingleZone starts with "newCheckBox1",
                // later maybe a unique number is appended. 
                //
                newName = "newCheckBox1";

                //
                // Loop until a unique new name is found
                //
                do
                {
                    //
                    // Start with a positive search result
                    //
                    compareResult = true;

                    //
                    // Loop through the elements
                    //
                    foreach (SingleZone tmpSingleZone in this._SingleZoneList)
                    {
                        string name = tmpSingleZone.Name;
                        if (newName == name)
                        {
                            //
                            // the new name is not unique
                            //
                            compareResult = false;

                            //
                            // stop the foreach loop
                            //
                            break;
                        }
                    }

                    //
                    // if the loop has not found a unique new name,
                    // construct a new one
                    //
                    if (!compareResult)
                    {
                        // Example: if "newCheckBox1" and "newCheckBox11" are taken, the third pass
                        // tries "newCheckBox12". The loop ends because the list is finite and each
                        // pass tries a new suffix.
                        newName = "newCheckBox1" + digit.ToString();
                        digit++;
                    }

                } while (!compareResult);
            }
            catch (Exception exc)
            {
                this.safeTrace("CreateNameForNewSingleZone()",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }

            return newName;
        }

        /// <summary>
        /// Returns a new name for a SingleZone, based on the parameter value
        /// "oldName", ot throws a <b>SingleZoneNameIsNullOrEmptyException</b>, if
        /// the value of "oldName" is null or empty.
        /// </summary>
        /// <param name="oldName">The name of an existing <b>SingleZone</b>.</param>
        /// <returns>A new name for a <b>SingleZone</b></returns>
        public string CreateNameForNewSingleZone(string oldName)
        {
            bool compareResult = true;
            int digit = 1;
            //
            // Get all child SingleZone instances
            //
            SingleZoneList singleZoneList;

            //
            // the computed new name
            //
            string newName;

            //
            // the ending digits of oldName
            //
            string newNameEndingDigits = null;

            //
            // the oldName without its ending digits
            //
            string newNamePureName = null;
            try
            {
                //
                // if oldName is null or empty, raise an exception
                //
                if (string.IsNullOrEmpty(oldName))
                {
                    // The name-based search needs a base string, so null and "" are rejected
                    // before any search starts.
                    throw new SingleZoneNameIsNullOrEmptyException();
                }

                //
                // the new name is computed on the basis of the old name
                //
                if (OMR_Helper.NameEndsWithDigit(oldName))
                {
                    newNameEndingDigits =
                        OMR_Helper.GetEndingDigitsAsString(oldName);
                    newNamePureName =
                        OMR_Helper.GetNameWithoutEndingDigits(oldName);
                }

                //
                // if oldName ends with digits, compute a new number from these
                // digits
                //
                if (newNameEndingDigits != null)
                {
                    // If parsing fails, TryParse sets digit to 0. Example: for "box7", digit
                    // becomes 7 and the pure name is "box".
                    int.TryParse(newNameEndingDigits, out digit);
                }

                //
                // For a new search, the new name must be set the old name.
                //
                newName = oldName;

                //
                // Get the list of SingleZone instances
                //
                singleZoneList = this.SingleZoneList;

                //
                // Loop until a unique new name is found
                //
                do
                {
                    //
                    // Start with a positive search result
                    //
                    compareResult = true;

                    //
                    // Loop through the elements
                    //
                    foreach (SingleZone tmpSingleZone in singleZoneList)
                    {
                        string name = tmpSingleZone.Name;
                        if (newName == name)
                        {
                            //
                            // the new name is not unique
                            //
                            compareResult = false;

                            //
                            // stop the foreach loop
                            //
                            break;
                        }
                    }

                    //
                    // if the loop has not found a unique new name, construct a new
                    // one
                    //
                    if (!compareResult)
                    {
                        // With ending digits, the next candidate is built by
                        // OMR_Helper.CreateNewName from the pure name, the original digit string
                        // and the counter, starting at the parsed number.
                        if (newNamePureName != null)
                        {
                            //
                            // oldName ends with a digit
                            //
                            newName = OMR_Helper.CreateNewName(newNamePureName, newNameEndingDigits, digit);
                        }
                        else
                        {
                            //
                            // oldName doesn't end with a digit
                            //
                            newName = oldName + digit.ToString();
                        }
                        // The counter rises on every collision, so every pass tests a new
                        // candidate.
                        digit++;
                    }

                } while (!compareResult);
            }
            catch (Exception exc)
            {
                this.safeTrace("CreateNameForNewSingleZone(string)",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }

            return newName;
        }

        /// <summary>
        /// Reads all persistent properties from the parameter instance node.
        /// </summary>
        /// <param name="node">Persistent values are read from this node.</param>
        public void ReadValues(Node node)
        {
            try
            {
                int cr;
                // Every value falls back to a default when its key is missing, so older or partial
                // nodes still load.
                if (!node.TryGetValue("CheckRuleResult", out cr))
                {
                    this._CheckRuleResult = CheckRuleResults.None;
                }
                else
                {
                    // The stored integer is cast to the enum as it is.
                    this._CheckRuleResult = (CheckRuleResults)cr;
                }

                int checkRule;
                if (!node.TryGetValue("CheckRule", out checkRule))
                {
                    this._CheckRule = CheckRules.Exact;
                }
                else
                {
                    this._CheckRule = (CheckRules)checkRule;
                }

                // The field is filled directly, so the ImageIndex setter is not involved.
                if (!node.TryGetValue("ImageIndex", out _ImageIndex))
                {
                    this._ImageIndex = 0;
                }

                if (!node.TryGetValue("NumberOfChecks", out _NumberOfChecks))
                {
                    // A missing NumberOfChecks loads as 0, not the constructor default of 1.
                    this._NumberOfChecks = 0;
                }

                int x, y, width, height;
                if (!node.TryGetValue("BoundingBox",
                    out x, out y,out width, out height))
                {
                    // Fields are assigned directly, so loading a box neither shifts children nor
                    // updates their GroupZoneBoundingBox.
                    this._BoundingBox = new Int32Rect(0, 0, 0, 0);
                }
                else
                {
                    this._BoundingBox = new Int32Rect(x, y, width, height);
                }

                if (!node.TryGetValue("BoundingBoxInReferenceImage",
                    out x, out y,out width, out height))
                {
                    this._BoundingBoxInReferenceImage = new Int32Rect(0, 0, 0, 0);
                }
                else
                {
                    this._BoundingBoxInReferenceImage =
                        new Int32Rect(x, y, width, height);
                }

                int rof;
                if (!node.TryGetValue("ResultOutputFormat", out rof))
                {
                    this._ResultOutputFormat = ResultOutputFormats.ConcatenateValues;

                }
                else
                {
                    this._ResultOutputFormat =
                        (ResultOutputFormats)rof;
                }

                Node tmpNode;
                // The children are read into the existing list object created by the constructor.
                node.TryGetSubnode("SingleZoneList", out tmpNode);
                this._SingleZoneList.ReadValues(tmpNode);

                // Name is written straight to the field, so the children's GroupZoneName is not
                // refreshed by this method.
                if (!node.TryGetValue("Name", out _Name))
                {
                    this._Name = "";
                }
            }
            catch (Exception exc)
            {
                this.safeTrace("ReadValues(Node)",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }
        }

        /// <summary>
        /// Saves all persistant properies to the parameter instance node.
        /// </summary>
        /// <param name="node">Persistent values are saved to this node.</param>
        public void WriteValues(Node node)
        {
            try
            {
                // Enums are stored as their integer values; ReadValues casts them back. The key
                // names here must match the keys read there.
                int value;

                value = (int)this._CheckRuleResult;
                node.AddValue("CheckRuleResult", value);

                value = (int)this._CheckRule;
                node.AddValue("CheckRule", value);

                node.AddValue("ImageIndex", _ImageIndex);
                node.AddValue("NumberOfChecks", _NumberOfChecks);
                node.AddValue("BoundingBox",
                    _BoundingBox.X, _BoundingBox.Y,
                    _BoundingBox.Width, _BoundingBox.Height);
                node.AddValue("BoundingBoxInReferenceImage",
                    _BoundingBoxInReferenceImage.X, _BoundingBoxInReferenceImage.Y,
                    _BoundingBoxInReferenceImage.Width, _BoundingBoxInReferenceImage.Height);

                value = (int)this._ResultOutputFormat;
                node.AddValue("ResultOutputFormat", value);

                // Children go into their own "SingleZoneList" subnode, which ReadValues looks up
                // by that same name.
                Node tmpNode = node.AddSubnode("SingleZoneList");
                _SingleZoneList.WriteValues(tmpNode);

                node.AddValue("Name", _Name);
            }
            catch (Exception exc)
            {
                this.safeTrace("WriteValues(Node)",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }
        }

        #endregion public instance methods -----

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
            // The class name is prefixed so trace lines from different classes can be told apart.
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2.OMR::GroupZone: " + source + ": " + message +
                Environment.NewLine);
        }
        #endregion safeTrace() - 

        #region Update_SingleZoneList_BoundingBox(int deltaX, int deltaY) -----
        /// <summary>
        /// Changes the positions of all child SingleZone BoundingBox instances by the
        /// parameter values deltaX and deltaY.
        /// </summary>
        /// <param name="deltaX">The value delta in x direction.</param>
        /// <param name="deltaY">The value delta in y direction.</param>
        void Update_SingleZoneList_BoundingBox(int deltaX, int deltaY)
        {
            try
            {
                // A null list is treated like an empty one, and no child is changed.
                if (this._SingleZoneList == null)
                {
                    return;
                }

                Int32Rect oldBB, newBB;
                foreach (SingleZone item in this._SingleZoneList)
                {
                    oldBB = item.BoundingBox;
                    // Only the position moves; width and height of each child stay as they were.
                    newBB = new Int32Rect(
                        oldBB.X + deltaX, oldBB.Y + deltaY,
                        oldBB.Width, oldBB.Height);
                    item.BoundingBox = newBB;
                }
            }
            catch (Exception exc)
            {
                this.safeTrace("Update_SingleZoneList_BoundingBox(int, int)",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }
        }
        #endregion Update_SingleZoneList_BoundingBox(int deltaX, int deltaY) -----

        #region Update_BoundingBoxReferenceImage(int deltaX, int deltaY) -----
        /// <summary>
        /// Changes the positions of all child SingleZone BoundingBoxReferenceImage in
        /// instances by the parameter values deltaX and deltaY.
        /// </summary>
        /// <param name="deltaX">The value delta in x direction.</param>
        /// <param name="deltaY">The value delta in y direction.</param>
        void Update_SingleZoneList_BoundingBoxReferenceImage(int deltaX, int deltaY)
        {
            try
            {
                if (this._SingleZoneList == null)
                {
                    return;
                }

                Int32Rect oldBB, newBB;
                foreach (SingleZone item in this._SingleZoneList)
                {
                    oldBB = item.BoundingBoxInReferenceImage;
                    // The same position-only shift is applied to the reference-image box of each
                    // child.
                    newBB = new Int32Rect(
                        oldBB.X + deltaX, oldBB.Y + deltaY,
                        oldBB.Width, oldBB.Height);
                    item.BoundingBoxInReferenceImage = newBB;
                }
            }
            catch (Exception exc)
            {
                this.safeTrace("Update_SingleZoneList_BoundingBoxReferenceImage(int, int)",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }
        }
        #endregion Update_BoundingBoxReferenceImage(int deltaX, int deltaY) -----

        #region Update_SingleZoneList_GroupZoneBoundingBox() -----
        /// <summary>
        /// Sets the property <c>GroupZoneBoundingBox</c> in all contained SingleZone instances.
        /// Should be called when the <c>BoundingBox</c> property of the <c>GroupZone</c>
        /// has changed.
        /// </summary>
        void Update_SingleZoneList_GroupZoneBoundingBox()
        {
            try
            {
                if (this._SingleZoneList == null)
                {
                    return;
                }

                foreach (SingleZone item in this._SingleZoneList)
                {
                    // Each child receives the current value of the group's box field at the moment
                    // of the call.
                    item.GroupZoneBoundingBox = this._BoundingBox;
                }
            }
            catch (Exception exc)
            {
                this.safeTrace("Update_SingleZoneList_GroupZoneBoundingBox()",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }
        }
        #endregion Update_SingleZoneList_GroupZoneBoundingBox() -----

        #region Update_SingleZoneList_GroupZoneName() -----
        /// <summary>
        /// Sets the property <c>GroupZoneName</c> in all contained SingleZone instances.
        /// Should be called when the <c>Name</c> property of the <c>GroupZone</c>
        /// has changed.
        /// </summary>
        void Update_SingleZoneList_GroupZoneName()
        {
            try
            {
                if (this._SingleZoneList == null)
                {
                    return;
                }

                foreach (SingleZone item in this._SingleZoneList)
                {
                    // Each child receives the current _Name, including null or an empty string.
                    item.GroupZoneName = this._Name;
                }
            }
            catch (Exception exc)
            {
                this.safeTrace("Update_SingleZoneList_GroupZoneName()",
                    "exception occurs\r\n" + exc.ToString());
                throw;
            }
        }
        #endregion Update_SingleZoneList_GroupZoneName() -----

        #endregion private instance methods -----

        #endregion public methods -----
    }
}
