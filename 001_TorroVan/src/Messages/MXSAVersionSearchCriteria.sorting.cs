using System.Collections.Generic;
using System.Net.Sockets;

using TorroVan.JsonAttributes;
using TorroVan.LowLevel;

using Newtonsoft.Json;
namespace TorroVan.Messages
{
  //! Sorting constants for MXSAVersionSearchCriteria entities.
	public partial class  MXSAVersionSearchCriteria : MSearchCriteria
	{
      public static readonly string SORTING_SORTCOLUMN_ID = "ID"; //!< Sorting based on "ID" column.
      public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE"; //!< Sorting based on "CreationDate" column.
      /// <summary>
      /// Lists every accepted sort column. Keep it in step when a SORTING_SORTCOLUMN constant is
      /// added.
      /// </summary>
      public static readonly string[] ALL_SORTING_SORTCOLUMN = {SORTING_SORTCOLUMN_ID, SORTING_SORTCOLUMN_CREATION_DATE}; //!< List of all existing sorting columns.
	}
}
