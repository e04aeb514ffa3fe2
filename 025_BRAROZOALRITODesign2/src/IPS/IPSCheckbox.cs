/*
 * Wraps one checkbox as an OMR group zone whose zone list holds a single zone, so the OMR
 * evaluation can treat it like any other group. Both constructors build the SingleZone, fill it
 * with the checkbox settings, and add it to a GroupZone whose rule is fixed to Exact with one
 * check. The checkbox caches most settings in its own fields, and the setters push a changed value
 * down into the zones. Zone settings therefore stay in step only when they are changed through
 * these properties. EvaluationState computes nothing itself; it reads back the state that
 * IPSCheckBoxDesign writes into the first single zone.
 */
using System;


using System.Diagnostics;
using BRAROZO.ALRITO.Design2.OMR;

namespace BRAROZO.ALRITO.Design2.IPS
{
    /// <summary>
    /// This class represents a checkbox in the OMR/CID based SDK
    /// 
    /// An IPSCheckbox instance contains a GroupZone instance which includes a SingleZone instance. 
    /// </summary>
    public class IPSCheckBox {
        /// <summary>
        /// Public mirror of SingleZone.BoxBehaviour; the constructor and the BoundingBoxBehaviour
        /// setter translate between the two by member name, not by casting the numeric value.
        /// </summary>
        public enum BoundingBoxBehaviours : Int32 {
            OriginalSize     = 0,
            FitToBlackPixel  = 1
        };

        /// <summary>
        /// Mirror of SingleZone.EvaluationState; both EvaluationState and IPSCheckBoxDesign map
        /// each zone state to the member of the same name, and IPSCheckBoxDesign also returns None
        /// when an evaluation fails.
        /// </summary>
        public enum EvaluationStates : Int32 {
            /// <summary>
            /// Checkbox has not been evaluated
            /// </summary>
            None = 0,
            /// <summary>
            /// Checkbox has been evaluated and the result is a positive cross needed.
            /// </summary>
            Checked = 1,
            /// <summary>
            /// Checkbox has been evalauted and the result is a negative cross needed.
            /// </summary>
            NotChecked = 2,
            /// <summary>
            /// Checkbox has been evalauted. The result is a "yes" and a "no" cross needed.
            /// </summary>
            Denied = 3,
            /// <summary>
            /// Checkbox has been evalauted. The motif of the checkbox is neither a cross nor ok.
            /// </summary>
            Canceled = 4
        }

        #region member fields
        /// <summary>
        /// Group zone handed to the OMR evaluation; _SingleZone sits at index 0 of its
        /// SingleZoneList, which is the index IPSCheckBoxDesign reads.
        /// </summary>
        BRAROZO.ALRITO.Design2.OMR.GroupZone _GroupZone;
        BRAROZO.ALRITO.Design2.OMR.SingleZone _SingleZone;

        /// <summary>
        /// Cached settings that each setter compares against; a zone is written only when the new
        /// value differs from the cached one.
        /// </summary>
        bool _PerformNoiseRemoval;
        BoundingBoxBehaviours _BoundingBoxBehaviour;
        int _ThresholdMaxPixel;
        int _ThresholdMinPixel;
        
        /// <summary>
        /// One box shared by the group zone and the single zone; X, Y, Width and Height are all
        /// derived from it.
        /// </summary>
        System.Windows.Int32Rect _BoundingBox;
        string _Name;
        #endregion

        #region constructors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public IPSCheckBox() {
            // Defaults for a blank checkbox: named newCheckBox, an all-zero Int32Rect,
            // original-size behaviour, no noise removal and zero thresholds.
            bool          performNoiseRemoval   = false;
            int           thresholdMaxPixel     = 0;
            int           thresholdMinPixel     = 0;
            System.Windows.Int32Rect boundingBox        = new System.Windows.Int32Rect();
            BRAROZO.ALRITO.Design2.OMR.SingleZone.BoxBehaviour boundingBoxBehaviour = SingleZone.BoxBehaviour.OriginalSize;
            string        checkboxName = "newCheckBox";
            
            // The single zone's group name and group box are set to the checkbox's own, because
            // the checkbox is a group with one member.
            _SingleZone = new SingleZone();
            _SingleZone.BoundingBox              = boundingBox;
            _SingleZone.BoundingBoxBehaviour     = boundingBoxBehaviour;
            _SingleZone.GroupZoneBoundingBox     = boundingBox;
            _SingleZone.GroupZoneName            = checkboxName;
            _SingleZone.Name                     = checkboxName;
            _SingleZone.PerformNoiseRemoval      = performNoiseRemoval;
            _SingleZone.ReferenceImagePath = "";
            _SingleZone.ThresholdMaxPixel        = thresholdMaxPixel;
            _SingleZone.ThresholdMinPixel        = thresholdMinPixel;

            // The rule is fixed to Exact with one check, and the single zone is added last, so the
            // list holds exactly that zone.
            _GroupZone = new GroupZone();
            _GroupZone.Name             = checkboxName;
            _GroupZone.BoundingBox      = boundingBox;
            _GroupZone.CheckRule        = GroupZone.CheckRules.Exact;
            _GroupZone.NumberOfChecks   = 1;
            _GroupZone.SingleZoneList.Add(_SingleZone);
        }

        /// <summary>
        /// Constructor taking the settings of the checkbox
        /// </summary>
        public IPSCheckBox(string checkboxName, System.Windows.Int32Rect checkboxBoundingBox, BoundingBoxBehaviours boundingBoxBehaviour, bool performNoiseRemoval, int thresholdMinPixel, int thresholdMaxPixel) 
        {
            // Caches every setting first, so that later property setters have values to compare
            // against.
            _Name = checkboxName;
            _BoundingBox = checkboxBoundingBox;
            _BoundingBoxBehaviour = boundingBoxBehaviour;
            _PerformNoiseRemoval = performNoiseRemoval;
            _ThresholdMinPixel = thresholdMinPixel;
            _ThresholdMaxPixel = thresholdMaxPixel;

            _SingleZone = new SingleZone();
            _SingleZone.BoundingBox = checkboxBoundingBox;
            // Translated by name; a value that is neither member leaves the zone's behaviour
            // unassigned by this constructor.
            if (boundingBoxBehaviour == BoundingBoxBehaviours.FitToBlackPixel) {
                _SingleZone.BoundingBoxBehaviour = SingleZone.BoxBehaviour.FitToBlackPixel;
            } else if(boundingBoxBehaviour == BoundingBoxBehaviours.OriginalSize) {
                _SingleZone.BoundingBoxBehaviour = SingleZone.BoxBehaviour.OriginalSize;
            }
            _SingleZone.GroupZoneBoundingBox = checkboxBoundingBox;
            _SingleZone.GroupZoneName = checkboxName;
            _SingleZone.Name = checkboxName;
            _SingleZone.PerformNoiseRemoval = performNoiseRemoval;
            _SingleZone.ReferenceImagePath = "";
            _SingleZone.ThresholdMaxPixel = thresholdMaxPixel;
            _SingleZone.ThresholdMinPixel = thresholdMinPixel;

            _GroupZone = new GroupZone();
            _GroupZone.Name             = checkboxName;
            _GroupZone.BoundingBox      = checkboxBoundingBox;
            _GroupZone.CheckRule        = GroupZone.CheckRules.Exact;
            _GroupZone.NumberOfChecks   = 1;
            _GroupZone.SingleZoneList.Add(_SingleZone);
        }
        #endregion

        #region properties
        public bool PerformNoiseRemoval {
            get {
                return _PerformNoiseRemoval;
            }
            set {
                // The change check means assigning the same value again leaves the zone untouched.
                if(_PerformNoiseRemoval != value) {
                    _PerformNoiseRemoval = value;
                    _SingleZone.PerformNoiseRemoval = value;
                }
            }
        }

        public BoundingBoxBehaviours BoundingBoxBehaviour {
            get {
                return _BoundingBoxBehaviour;
            }
            set {
                // The public value is always cached, but a value outside the two members is not
                // passed on to the zone.
                if (_BoundingBoxBehaviour != value) {
                    _BoundingBoxBehaviour = value;
                    if (value == BoundingBoxBehaviours.FitToBlackPixel) {
                        _SingleZone.BoundingBoxBehaviour = SingleZone.BoxBehaviour.FitToBlackPixel;
                    } else if (value == BoundingBoxBehaviours.OriginalSize) {
                        _SingleZone.BoundingBoxBehaviour = SingleZone.BoxBehaviour.OriginalSize;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputed on every read from the single zone's IsChecked; any zone state not matched by
        /// the chain below falls back to None.
        /// </summary>
        public IPSCheckBox.EvaluationStates EvaluationState {
            get {
                IPSCheckBox.EvaluationStates retVal = EvaluationStates.None;
                if (_SingleZone.IsChecked == SingleZone.EvaluationState.Canceled) {
                    retVal = IPSCheckBox.EvaluationStates.Canceled;
                } else if (_SingleZone.IsChecked == SingleZone.EvaluationState.Checked) {
                    retVal = IPSCheckBox.EvaluationStates.Checked;
                } else if (_SingleZone.IsChecked == SingleZone.EvaluationState.Denied) {
                    retVal = IPSCheckBox.EvaluationStates.Denied;
                } else if (_SingleZone.IsChecked == SingleZone.EvaluationState.None) {
                    retVal = IPSCheckBox.EvaluationStates.None;
                } else if (_SingleZone.IsChecked == SingleZone.EvaluationState.NotChecked) {
                    retVal = IPSCheckBox.EvaluationStates.NotChecked;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Reads go through BoundingBox. A write rebuilds the rectangle from _BoundingBox with only
        /// the height replaced, then assigns it through BoundingBox so both zones follow; for
        /// example, a box of (10, 20, 30, 40) with Height = 50 becomes (10, 20, 30, 50).
        /// </summary>
        public Int32 Height {
            get {
                return BoundingBox.Height;
            }
            set {
                System.Windows.Int32Rect boundingBox = new System.Windows.Int32Rect(_BoundingBox.X, _BoundingBox.Y, _BoundingBox.Width, value);
                BoundingBox = boundingBox;
            }
        }

        /// <summary>
        /// Passed on to the single zone only when it changes; this class assigns no thresholds to
        /// the group zone.
        /// </summary>
        public int ThresholdMaxPixel {
            get {
                return _ThresholdMaxPixel;
            }
            set {
                if (_ThresholdMaxPixel != value) {
                    _ThresholdMaxPixel = value;
                    _SingleZone.ThresholdMaxPixel = value;
                }
            }
        }

        public int ThresholdMinPixel {
            get {
                return _ThresholdMinPixel;
            }
            set {
                if (_ThresholdMinPixel != value) {
                    _ThresholdMinPixel = value;
                    _SingleZone.ThresholdMinPixel = value;
                }
            }
        }

        public Int32 Width {
            get {
                return BoundingBox.Width;
            }
            set {
                System.Windows.Int32Rect boundingBox = new System.Windows.Int32Rect(_BoundingBox.X, _BoundingBox.Y, value, _BoundingBox.Height);
                BoundingBox = boundingBox;
            }
        }

        /// <summary>
        /// X and Y move the box without resizing it; for example, X = 5 on (10, 20, 30, 40) gives
        /// (5, 20, 30, 40).
        /// </summary>
        public Int32 X {
            get {
                return BoundingBox.X;
            }
            set {
                System.Windows.Int32Rect boundingBox = new System.Windows.Int32Rect(value, _BoundingBox.Y, _BoundingBox.Width, _BoundingBox.Height);
                BoundingBox = boundingBox;
            }
        }

        public Int32 Y {
            get {
                return BoundingBox.Y;
            }
            set { 
                System.Windows.Int32Rect boundingBox = new System.Windows.Int32Rect(_BoundingBox.X, value, _BoundingBox.Width, _BoundingBox.Height);
                BoundingBox = boundingBox;
            }
        }

        /// <summary>
        /// Gets or sets the bounding box of the checkbox
        /// </summary>
        public System.Windows.Int32Rect BoundingBox {
            get {
                return _BoundingBox;
            }
            set {
                // Int32Rect compares by value, so reassigning an equal rectangle does nothing.
                // Otherwise the cache, the group zone and the single zone all receive the new box.
                if (_BoundingBox != value) {
                    _BoundingBox                   = value;
                    _GroupZone.BoundingBox         = value;
                    _SingleZone.BoundingBox        = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the checkbox
        /// </summary>
        public string Name {
            get {
                return this._Name;
            }
            set {
                // Renames the group and its single zone together so their names keep matching.
                if (_Name != value) {
                    _Name = value;
                    _GroupZone.Name = value;
                    _SingleZone.Name = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the reference image path
        /// </summary>
        public string ReferenceImagePath
        {
            // There is no cached field: the path lives only in the single zone, where
            // IPSCheckBoxDesign.CreateReferenceImage also stores it after saving the image.
            get
            {
                return _SingleZone.ReferenceImagePath;
            }
            set
            {
                _SingleZone.ReferenceImagePath = value;
            }
        }
        #endregion

        /// <summary>
        /// A meaningful trace message instead of the exception is given instead.
        /// </summary>
        private void safeTrace(string source, string message) {
            // Writes a line prefixed with the class name and the calling method to the Trace
            // listeners; callers then return null instead of letting the exception escape.
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2.IPS::IPSCheckBox: " + source + ": " + message + System.Environment.NewLine);
        }

        #region public methods
        /// <summary>
        /// Starts from a default checkbox, replaces its zones with a copy of this group zone, and
        /// rebinds _SingleZone to index 0 of the copied list. The property setters below therefore
        /// write into the copied zones rather than into those built by the constructor. Any
        /// exception is traced and yields null.
        /// </summary>
        public IPSCheckBox Copy() {
            IPSCheckBox copy = new IPSCheckBox();
            try {
                copy._GroupZone = this._GroupZone.Copy();
                copy._SingleZone = copy._GroupZone.SingleZoneList[0];

                // Each setter passes a value on only when it differs from the copy's cached field,
                // and those fields hold what the default constructor left in them.
                copy.PerformNoiseRemoval = this.PerformNoiseRemoval;
                copy.BoundingBoxBehaviour = this.BoundingBoxBehaviour;
                copy.ThresholdMaxPixel = this.ThresholdMaxPixel;
                copy.ThresholdMinPixel = this.ThresholdMinPixel;
                copy.BoundingBox = this.BoundingBox;
                copy.Name = this.Name;
                copy.ReferenceImagePath = this.ReferenceImagePath;
            } catch (Exception ex) {
                safeTrace("Copy()", "exception occurs\r\n" + ex);
                return null;
            }
            return copy;
        }

        /// <summary>
        /// Returns the group zone as held; IPSCheckBoxDesign evaluates it and writes the results
        /// back into it.
        /// </summary>
        public BRAROZO.ALRITO.Design2.OMR.GroupZone GetGroupZone() {
            try {
                return _GroupZone;
            } catch (Exception ex) {
                safeTrace("GetGroupZone()", "exception occurs\r\n" + ex);
                return null;
            }
        }

        public BRAROZO.ALRITO.Design2.OMR.SingleZone GetSingleZone() {
            try {
                return _SingleZone;
            } catch (Exception ex) {
                safeTrace("GetSingleZone()", "exception occurs\r\n" + ex);
                return null;
            }
        }
        #endregion
    }
}
