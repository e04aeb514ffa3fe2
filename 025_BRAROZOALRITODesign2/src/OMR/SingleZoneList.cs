/*
 * Ordered list of SingleZone items that can also be looked up by Name and is serialized as
 * repeated SingleZone subnodes. Copy duplicates each zone through SingleZone.Copy, ReadValues
 * replaces the contents and WriteValues appends one subnode per zone in list order; exceptions are
 * traced and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRAROZO.ALRITO.Serializer;

namespace BRAROZO.ALRITO.Design2.OMR
{
  public class SingleZoneList : List<SingleZone>, ISerialisable
  {
    #region class methods

    private void safeTrace(string source, string message)
    {
      System.Diagnostics.Trace.WriteLine("----- BRAROZO.ALRITO.Design2.OMR::SingleZoneList: " + source + ": " + message + Environment.NewLine);
    }

    // indexer: access by text
    public SingleZone this[string singleZoneName]
    {
      get
      {
        return GetItemByName(singleZoneName);
      }
    }

    public SingleZoneList Copy()
    {
      SingleZoneList copiedObject = new SingleZoneList();

      SingleZone copiedSingleZone;
      try
      {
        // Iterates a snapshot made by ToList, and each zone's Copy gives the new list its own zone
        // objects.
        foreach(SingleZone iterSingleZone in this.ToList<SingleZone>())
        {
          copiedSingleZone = iterSingleZone.Copy();
          copiedObject.Add(copiedSingleZone);
        }
      }
      catch ( Exception e )
      {
        safeTrace(
            "Copy()",
            "exception occurs\r\n" + e.ToString()
            );
        throw;
      }

      return copiedObject;
    }

    public void ReadValues(Node node)
    {
      try
      {
        // Clearing first makes reading replace the current zones instead of appending to them.
        this.Clear();

        int subnodeCnt = node.GetSubnodeCount("SingleZone");
        Node iterNode;
        SingleZone iterSingle;
        for ( int i = 0; i < subnodeCnt; i++ )
        {
          // Fetches the subnode at position i among those named SingleZone.
          node.TryGetSubnode("SingleZone", i, out iterNode);
          iterSingle = new SingleZone();
          iterSingle.ReadValues(iterNode);
          this.Add(iterSingle);
        }
      }
      catch ( Exception e )
      {
        safeTrace(
          "ReadValues(Node)", 
          "exception occurs\r\n" + e.ToString()
          );
        throw;
      }
    }

    public void WriteValues(Node node)
    {
      try
      {
        Node iterNode;
        foreach(SingleZone iterSingle in this)
        {
          iterNode = node.AddSubnode("SingleZone");
          iterSingle.WriteValues(iterNode);
        }
      }
      catch ( Exception e )
      {
        safeTrace(
          "WriteValues(Node)", 
          "exception occurs\r\n" + e.ToString()
          );
        throw;
      }
    }

		private SingleZone GetItemByName(String singleZoneName)
		{
		  SingleZone retval = null;

		  try
		  {
        // safety 
        if ( singleZoneName == null )
        {
          return null;
        }

        for ( int i = 0; i < this.Count; i++ )
        {
          // this[i] with an int resolves to the List indexer, not the string indexer above, so
          // there is no recursion; with duplicate names the lowest index wins.
          if ( this[i].Name == singleZoneName )
          {
            retval = this[i];
            break;
          }
        }
		  }
		  catch ( Exception e )
		  {
        safeTrace(
          "GetItemByName(string)", 
          "exception occurs\r\n" + e.ToString()
          );
          throw;
		  }

		  return retval;
		}  // method GetItemByName

    #endregion
  }  // class SingleZoneList
}  // namespace BRAROZO.ALRITO.Design2.OMR
