/*
 * Rebuilds a check box group zone from a custom region template graph. It saves the graph to a
 * binary buffer and has the serializer read that buffer into a new GroupZone.
 */
using System;
using BRAROZO.ALRITO.Design2.OMR;
using Docutec.LibDGraph2.Interop;
using BRAROZO.ALRITO.Design2.Utilities.CustomExceptions;
using BRAROZO.ALRITO.Serializer;

namespace BRAROZO.ALRITO.Design2.Verify
{
    public class Verify_Helper
    {
        #region private functions

        private static void safeTrace(string source, string message)
        {
            System.Diagnostics.Trace.WriteLine("----- IRIS.ALRITO.Design2.Verify::Verify_Helper: " + source + ": " + message + Environment.NewLine);
        }

        #endregion

        #region public functions
        
        /// <summary>
        /// A null graph raises DGraphIsNullException. It is traced and rethrown like any other
        /// failure, so the caller never gets a partly filled GroupZone.
        /// </summary>
        public static GroupZone GetCheckBoxGroup(DGraph regionTemplateCustomNode)
        {
            byte[] temp;
            GroupZone output = new GroupZone();
            Serializer.Serializer serializer = new Serializer.Serializer();
            try
            {
                if (regionTemplateCustomNode == null)
                {
                    throw new DGraphIsNullException();
                }
                // The graph itself is not read here. Its binary form becomes the input that the
                // serializer reads into output.
                temp = regionTemplateCustomNode.SaveToBinaryBuffer();
                serializer.ReadFromBinaryBuffer(output, temp);
            }
            catch (Exception exp)
            {
                safeTrace("GetGroupZone(DGraph)", "exception occurs" + Environment.NewLine + exp.ToString());
                throw;
            }
            return output;
        }

        #endregion

        #region public fields

        /// <summary>
        /// This is static readonly, not const. Callers read its value at run time instead of having
        /// it copied in when they are compiled.
        /// </summary>
        public static readonly string RegionTemplateCustomNode_GroupZone = "GroupZone";

        #endregion
    }
}
