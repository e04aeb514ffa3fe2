using System;
using System.Diagnostics;
using BRAROZO.ALRITO.Serializer;


namespace BRAROZO.ALRITO.Design2
{
    /// <summary>
    /// Dpi factors, scaling factors and offsets per axis, stored in the serialised node tree. IsSet
    /// tells explicit values apart from the defaults.
    /// </summary>
    public class ScalingOffsetParameters : ISerialisable
    {
        #region Member


        private bool _IsSet;
        private Double _DpiFactor_x;
        private Double _DpiFactor_y;
        private Double _Offset_x;
        private Double _Offset_y;
        private Double _ScalingFactor_x;
        private Double _ScalingFactor_y;


        #endregion Member





        #region Constructor


        /// <summary>
        /// Initializes a new instance of the <see cref="ScalingOffsetParameters"/> class.
        /// </summary>
        public ScalingOffsetParameters()
            : base()
        {
            // The defaults are the identity transform: factors of 1 and offsets of 0. IsSet is
            // false, so callers can tell that nothing was given.
            _IsSet = false;
            _DpiFactor_x = 1;
            _DpiFactor_y = 1;
            _ScalingFactor_x = 1;
            _ScalingFactor_y = 1;
            _Offset_x = 0;
            _Offset_x = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScalingOffsetParameters"/> class.
        /// </summary>
        /// <param name="dpiFactor_x">The DPI factor_x.</param>
        /// <param name="dpiFactor_y">The DPI factor_y.</param>
        /// <param name="scaleFactor_x">The scale factor_x.</param>
        /// <param name="scaleFactor_y">The scale factor_y.</param>
        /// <param name="offset_x">The offset_x.</param>
        /// <param name="offset_y">The offset_y.</param>
        public ScalingOffsetParameters(Double dpiFactor_x, Double dpiFactor_y, Double scaleFactor_x, Double scaleFactor_y, Double offset_x, Double offset_y)
            : base()
        {
            // Any explicit construction counts as set, even if the values passed equal the
            // defaults.
            _IsSet = true;
            _DpiFactor_x = dpiFactor_x;
            _DpiFactor_y = dpiFactor_y;
            _ScalingFactor_x = scaleFactor_x;
            _ScalingFactor_y = scaleFactor_y;
            _Offset_x = offset_x;
            _Offset_y = offset_y;
        }


        #endregion Constructor





        #region Properties


        /// <summary>
        /// Gets a value indicating whether this instance is set.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is set; otherwise, <c>false</c>.
        /// </value>
        public bool IsSet { get { return _IsSet; } set { _IsSet = value; } }



        /// <summary>
        /// Gets a value indicating [DPI factor_x].
        /// </summary>
        /// <value>
        /// The DPI factor_x.
        /// </value>
        public Double DpiFactor_x { get { return _DpiFactor_x; } set { _DpiFactor_x = value; _IsSet = true; } }

        /// <summary>
        /// Gets a value indicating [DPI factor_y].
        /// </summary>
        /// <value>
        /// The DPI factor_y.
        /// </value>
        public Double DpiFactor_y { get { return _DpiFactor_y; } set { _DpiFactor_y = value; _IsSet = true; } }



        /// <summary>
        /// Gets a value indicating the offset_x.
        /// </summary>
        /// <value>
        /// The offset_x.
        /// </value>
        public Double Offset_x { get { return _Offset_x; } set { _Offset_x = value; _IsSet = true; } }

        /// <summary>
        /// Gets a value indicating the offset_y.
        /// </summary>
        /// <value>
        /// The offset_y.
        /// </value>
        public Double Offset_y { get { return _Offset_y; } set { _Offset_y = value; _IsSet = true; } }



        /// <summary>
        /// Gets a value indicating the scale factor_x.
        /// </summary>
        /// <value>
        /// The scale factor_x.
        /// </value>
        public Double ScalingFactor_x { get { return _ScalingFactor_x; } set { _ScalingFactor_x = value; _IsSet = true; } }

        /// <summary>
        /// Gets a value indicating the scale factor_y.
        /// </summary>
        /// <value>
        /// The scale factor_y.
        /// </value>
        public Double ScalingFactor_y { get { return _ScalingFactor_y; } set { _ScalingFactor_y = value; _IsSet = true; } }


        #endregion Properties





        #region "safeTrace(String, String)"


        /// <summary>
        /// Safes the trace.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="message">The message.</param>
        private void safeTrace(String source, String message)
        {
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2::ScalingOffsetParameters: " + source + ": " + message + Environment.NewLine);
        }


        #endregion "safeTrace(String, String)"





        #region Methods


        #region Copy


        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
        public ScalingOffsetParameters Copy()
        {
            // Field-by-field copy that includes IsSet. Copying through the fields avoids the
            // setters, which would force IsSet to true.
            ScalingOffsetParameters soParams;
            soParams = new ScalingOffsetParameters();


            try
            {
                if (this == null)
                {
                    return null;
                }


                soParams._IsSet = this._IsSet;
                soParams._DpiFactor_x = this._DpiFactor_x;
                soParams._DpiFactor_y = this._DpiFactor_y;
                soParams._Offset_x = this._Offset_x;
                soParams._Offset_y = this._Offset_y;
                soParams._ScalingFactor_x = this._ScalingFactor_x;
                soParams._ScalingFactor_y = this._ScalingFactor_y;


                return soParams;
            }
            catch (Exception e)
            {
                safeTrace("Copy()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion Copy





        #region ISerialisable Members


        /// <summary>
        /// Missing keys fall back to the same defaults as the parameterless constructor: IsSet
        /// false, factors 1, offsets 0. Nodes that lack these values can therefore still be read.
        /// </summary>
        public void ReadValues(Node node)
        {
            try
            {
                if (!node.TryGetValue("IsSet", out _IsSet))
                {
                    _IsSet = false;
                }


                if (!node.TryGetValue("DpiFactor_x", out _DpiFactor_x))
                {
                    _DpiFactor_x = 1;
                }


                if (!node.TryGetValue("DpiFactor_y", out _DpiFactor_y))
                {
                    _DpiFactor_y = 1;
                }


                if (!node.TryGetValue("Offset_x", out _Offset_x))
                {
                    _Offset_x = 0;
                }


                if (!node.TryGetValue("Offset_y", out _Offset_y))
                {
                    _Offset_y = 0;
                }


                if (!node.TryGetValue("ScalingFactor_x", out _ScalingFactor_x))
                {
                    _ScalingFactor_x = 1;
                }


                if (!node.TryGetValue("ScalingFactor_y", out _ScalingFactor_y))
                {
                    _ScalingFactor_y = 1;
                }
            }
            catch (Exception e)
            {
                safeTrace("ReadValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        public void WriteValues(Node node)
        {
            try
            {
                // The key names must match those in ReadValues exactly. A renamed key silently
                // falls back to its default when read.
                node.AddValue("IsSet", _IsSet);
                node.AddValue("DpiFactor_x", _DpiFactor_x);
                node.AddValue("DpiFactor_y", _DpiFactor_y);
                node.AddValue("Offset_x", _Offset_x);
                node.AddValue("Offset_y", _Offset_y);
                node.AddValue("ScalingFactor_x", _ScalingFactor_x);
                node.AddValue("ScalingFactor_y", _ScalingFactor_y);
            }
            catch (Exception e)
            {
                safeTrace("WriteValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion ISerialisable Members


        #endregion Methods
    }
}
