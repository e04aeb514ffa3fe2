/*
 * Holds export settings as a JSON message. Mode and ExportType each take one of the short string
 * codes declared as constants, and ExportedItems is a list of strings. Construction and Initialize
 * set Mode to "AI" and ExportType to "F". The copy constructor takes the source's values without
 * applying those defaults.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
	/// <summary>
	/// ALL_MODE and ALL_EXPORTTYPE are declared after the constants they list, since static
	/// initializers run in text order and would otherwise capture nulls.
	/// </summary>
	[Serializable]
	public class MApplicationExportOptions : IMessage
	{
		/// <summary>
		/// The constant MODE_ACTIVE_ONLY.
		/// </summary>
		public static readonly string MODE_ACTIVE_ONLY = "AO";
		/// <summary>
		/// The constant MODE_ACTIVE_WITH_INACTIVE_DEPS.
		/// </summary>
		public static readonly string MODE_ACTIVE_WITH_INACTIVE_DEPS = "AI";
		/// <summary>
		/// The constant MODE_ACTIVE_WITHOUT_INACTIVE_DEPS.
		/// </summary>
		public static readonly string MODE_ACTIVE_WITHOUT_INACTIVE_DEPS = "AA";
		/// <summary>
		/// The constant ALL_MODE.
		/// </summary>
		public static readonly string[] ALL_MODE = { MODE_ACTIVE_ONLY, MODE_ACTIVE_WITH_INACTIVE_DEPS, MODE_ACTIVE_WITHOUT_INACTIVE_DEPS };
		/// <summary>
		/// The constant EXPORTTYPE_FULL.
		/// </summary>
		public static readonly string EXPORTTYPE_FULL = "F";
		/// <summary>
		/// The constant EXPORTTYPE_CUSTOM.
		/// </summary>
		public static readonly string EXPORTTYPE_CUSTOM = "C";
		/// <summary>
		/// The constant ALL_EXPORTTYPE.
		/// </summary>
		public static readonly string[] ALL_EXPORTTYPE = { EXPORTTYPE_FULL, EXPORTTYPE_CUSTOM };

		[JsonProperty( PropertyName = "mode" )]
		public string Mode;
		[JsonProperty( PropertyName = "exportType" )]
		public string ExportType;
		/// <summary>
		/// Starts empty; a copy gets its own list of the same strings.
		/// </summary>
		[JsonProperty( PropertyName = "exportedItems" )]
		public IList<string> ExportedItems = new List<string>();

		public MApplicationExportOptions() { InitializeSpecificFields(); }

		public MApplicationExportOptions( MApplicationExportOptions toCopy )
		{
			Mode = toCopy.Mode;
			ExportType = toCopy.ExportType;
			ExportedItems = new List<string>( toCopy.ExportedItems );
		}

		public virtual void Initialize() { InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
			// The default is MODE_ACTIVE_WITH_INACTIVE_DEPS ("AI"), not MODE_ACTIVE_ONLY, which
			// comes first in ALL_MODE.
			Mode = MODE_ACTIVE_WITH_INACTIVE_DEPS;
			ExportType = EXPORTTYPE_FULL;
		}
	}
}
