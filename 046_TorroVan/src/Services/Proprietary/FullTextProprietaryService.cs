/*
 * Drives a database's full-text indexing through the shared ConnectionWeb, covering engine
 * discovery and configuration, query-string building and analysis, pending indexing requests, and
 * per-document HTML renditions and themes. Pending requests are listed with Count or Search on one
 * URL that differ only by format. They can be retried or cancelled one at a time or all together.
 * The two ...ToFile methods call the matching rendition method and write its bytes to a file,
 * creating the folder first.
 */
using TorroVan;
using System;

namespace TorroVan.Services.Proprietary
{
	// --------------------------------------------------------------------------
	// Class TorroVan.Services.Proprietary.FullTextProprietaryService (1)
	// --------------------------------------------------------------------------

	// IService /////////

	internal sealed class FullTextProprietaryService : IFullTextService
	{
		public FullTextProprietaryService(TorroVan.LowLevel.ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}

		public TorroVan.LowLevel.ConnectionWeb Connection { get; }

		// API ////////

		public TorroVan.Messages.MPendingIndexingInfo Load(TorroVan.Messages.MCode pFulltextrequest)
		{
			// The placeholder here is {fulltextrequest}, while the per-document calls below use
			// {fulltext}. The name in the array must match the template word exactly.
			return Connection.SendGet<TorroVan.Messages.MPendingIndexingInfo>("/database/code({database})/fulltext/code({fulltextrequest})", new string[] { "fulltextrequest" }, new TorroVan.LowLevel.IMessage[] { pFulltextrequest } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MFullTextCapabilities> GetAvailableEngines()
		{
			// Returns a list of capabilities from /engine. GetCapabilities instead returns a
			// single object from /capability.
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MFullTextCapabilities> >("/database/code({database})/fulltext/engine", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public void ConfigureEngine(TorroVan.Messages.MFullTextConfiguration pConfiguration)
		{
			// PUT, not POST, to the URL that GetEngineConfiguration reads with GET. Nothing is
			// returned.
			Connection.SendPut<object>("/database/code({database})/fulltext/configuration", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pConfiguration);
		}

		public TorroVan.Messages.MFullTextConfiguration GetEngineConfiguration()
		{
			return Connection.SendGet<TorroVan.Messages.MFullTextConfiguration>("/database/code({database})/fulltext/configuration", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public TorroVan.Messages.MFullTextCapabilities GetCapabilities()
		{
			return Connection.SendGet<TorroVan.Messages.MFullTextCapabilities>("/database/code({database})/fulltext/capability", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public TorroVan.Messages.MString ConstructQueryString(TorroVan.Messages.MFullTextQueryElements pElements)
		{
			// Builds a query string on the server from separate elements. AnalyzeQuery posts an
			// existing string to /rawquerystring, and ExtractWordsFromQueryString posts one to
			// /wordsfromquerystring to get a list of words.
			return Connection.SendPost<TorroVan.Messages.MString>("/database/code({database})/fulltext/querystring", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pElements);
		}

		public TorroVan.Messages.MString AnalyzeQuery(TorroVan.Messages.MString pQueryString)
		{
			return Connection.SendPost<TorroVan.Messages.MString>("/database/code({database})/fulltext/rawquerystring", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pQueryString);
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MString> ExtractWordsFromQueryString(TorroVan.Messages.MString pQueryString)
		{
			return Connection.SendPost<System.Collections.Generic.IList<TorroVan.Messages.MString> >("/database/code({database})/fulltext/wordsfromquerystring", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pQueryString);
		}

		public TorroVan.Messages.MInteger Count(TorroVan.Messages.MPendingIndexingSearchCriteria pCriteria)
		{
			// Format "count" returns only a number. Search sends "info" with the same criteria to
			// get the records themselves.
			return Connection.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/fulltext", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] { "format", "criteria" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("count"), pCriteria });
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MPendingIndexingInfo> Search(TorroVan.Messages.MPendingIndexingSearchCriteria pCriteria)
		{
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MPendingIndexingInfo> >("/database/code({database})/fulltext", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] { "format", "criteria" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("info"), pCriteria });
		}

		public void RetryAll()
		{
			// Database-wide action with a null body. ReindexAll and CancelAll have the same shape,
			// while Retry and Cancel below act on one code.
			Connection.SendPost<object>("/database/code({database})/fulltext/retryall", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , null);
		}

		public void ReindexAll()
		{
			Connection.SendPost<object>("/database/code({database})/fulltext/reindexall", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , null);
		}

		public void CancelAll()
		{
			Connection.SendPost<object>("/database/code({database})/fulltext/cancelall", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , null);
		}

		public TorroVan.Types.BinaryData ComputeHtmlHighlightedRendition(TorroVan.Messages.MCode pFulltext, TorroVan.Messages.MString pRawQueryString)
		{
			// The query string is sent as the rawQueryString query parameter, paired by position
			// with pRawQueryString. The rendition comes back as binary data.
			return Connection.SendGet<TorroVan.Types.BinaryData>("/database/code({database})/fulltext/code({fulltext})/htmlhighlight", new string[] { "fulltext" }, new TorroVan.LowLevel.IMessage[] { pFulltext } , new string[] { "rawQueryString" }, new TorroVan.LowLevel.IMessage[] { pRawQueryString });
		}

		public void ComputeHtmlHighlightedRenditionToFile(TorroVan.Messages.MCode pFulltext, TorroVan.Messages.MString pRawQueryString, string pDestinationFile)
		{
			// Validated before the rendition is requested, so a blank destination costs no server
			// call.
			if (String.IsNullOrWhiteSpace(pDestinationFile))
			{
				throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			}
			// The using block disposes the rendition even if creating the folder or copying fails.
			using (TorroVan.Types.BinaryData data = ComputeHtmlHighlightedRendition(pFulltext, pRawQueryString))
			{
				string dir = System.IO.Path.GetDirectoryName(pDestinationFile);
				// Folder creation is skipped when the destination has no directory part, for
				// example "hl.html" gives an empty string. For "out/hl.html" the folder "out" is
				// made if it is missing.
				if (!String.IsNullOrWhiteSpace(dir) && !System.IO.Directory.Exists(dir))
				{
					System.IO.Directory.CreateDirectory(dir);
				}
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		public TorroVan.Types.BinaryData ComputeHtmlSummary(TorroVan.Messages.MCode pFulltext, TorroVan.Messages.MString pTheme)
		{
			// Same shape as the highlight call, but the second value is sent as the theme query
			// parameter.
			return Connection.SendGet<TorroVan.Types.BinaryData>("/database/code({database})/fulltext/code({fulltext})/htmlsummary", new string[] { "fulltext" }, new TorroVan.LowLevel.IMessage[] { pFulltext } , new string[] { "theme" }, new TorroVan.LowLevel.IMessage[] { pTheme });
		}

		public void ComputeHtmlSummaryToFile(TorroVan.Messages.MCode pFulltext, TorroVan.Messages.MString pTheme, string pDestinationFile)
		{
			// Same guard, folder creation and disposal as ComputeHtmlHighlightedRenditionToFile,
			// applied to ComputeHtmlSummary.
			if (String.IsNullOrWhiteSpace(pDestinationFile))
			{
				throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			}
			using (TorroVan.Types.BinaryData data = ComputeHtmlSummary(pFulltext, pTheme))
			{
				string dir = System.IO.Path.GetDirectoryName(pDestinationFile);
				if (!String.IsNullOrWhiteSpace(dir) && !System.IO.Directory.Exists(dir))
				{
					System.IO.Directory.CreateDirectory(dir);
				}
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MWeightedTheme> ComputeThemes(TorroVan.Messages.MCode pFulltext)
		{
			// Returns a list of weighted themes for one document, keyed by {fulltext} like the
			// rendition calls.
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MWeightedTheme> >("/database/code({database})/fulltext/code({fulltext})/theme", new string[] { "fulltext" }, new TorroVan.LowLevel.IMessage[] { pFulltext } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public void Retry(TorroVan.Messages.MCode pFulltext)
		{
			Connection.SendPost<object>("/database/code({database})/fulltext/code({fulltext})/retry", new string[] { "fulltext" }, new TorroVan.LowLevel.IMessage[] { pFulltext } , null);
		}

		public void Cancel(TorroVan.Messages.MCode pFulltext)
		{
			// Null body, acting on one code rather than on all codes as CancelAll does.
			Connection.SendPost<object>("/database/code({database})/fulltext/code({fulltext})/cancel", new string[] { "fulltext" }, new TorroVan.LowLevel.IMessage[] { pFulltext } , null);
		}
	}
}
