using System.Collections.Generic;
using System.Net.Sockets;

using TorroVan.JsonAttributes;
using TorroVan.LowLevel;

using Newtonsoft.Json;
namespace TorroVan.Messages
{
  //! Sorting constants for MXServiceApplicationSearchCriteria entities.
	public partial class  MXServiceApplicationSearchCriteria : MSearchCriteria
	{
      /// <summary>
      /// These codes are the values sent on the wire, so they differ from the constant names:
      /// creation date is "CRDATE", for example.
      /// </summary>
      public static readonly string SORTING_SORTCOLUMN_CODE = "CODE"; //!< Sorting based on "CODE" column.
      public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL"; //!< Sorting based on "LABEL" column.
      public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION"; //!< Sorting based on "DESCRIPTION" column.
      public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE"; //!< Sorting based on "CREATION_DATE" column.
      public static readonly string SORTING_SORTCOLUMN_MASTER_DATA_ORIGINAL_DATE = "MDODATE"; //!< Sorting based on "MASTER_DATA_ORIGINAL_DATE" column.
      public static readonly string SORTING_SORTCOLUMN_MASTER_DATA_COMPILED_DATE = "MDCDATE"; //!< Sorting based on "MASTER_DATA_COMPILED_DATE" column.
      public static readonly string SORTING_SORTCOLUMN_VERSION_DATE = "VDATE"; //!< Sorting based on "VERSION_DATE" column.
      /// <summary>
      /// Lists all seven accepted sort column codes in declaration order. Add any new constant here
      /// too, otherwise code that walks this list will miss it.
      /// </summary>
      public static readonly string[] ALL_SORTING_SORTCOLUMN = {SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION, SORTING_SORTCOLUMN_CREATION_DATE, SORTING_SORTCOLUMN_MASTER_DATA_ORIGINAL_DATE, SORTING_SORTCOLUMN_MASTER_DATA_COMPILED_DATE, SORTING_SORTCOLUMN_VERSION_DATE}; //!< List of all existing sorting columns.
	}
}
