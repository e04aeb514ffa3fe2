/*
 * Wraps the dcobjectfilegeneration routes that produce reports and files and that read or store
 * the database's PDF generation options. Each static method sends one request through the given
 * Connection and keeps no state. The report calls return an MCode from the server rather than the
 * file. GenerateOverviewDirectly is the one call that returns BinaryData, and SaveConfiguration is
 * the one PUT.
 */
using System;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using Uri = System.Uri;
using Exception = System.Exception;
using NW = System.Net;
using IO = System.IO;

namespace TorroVan.Services.API
{
	public class DCObjectFileGeneration
	{
		/// <summary>
		/// Private constructor, so the class only holds static calls.
		/// </summary>
		private DCObjectFileGeneration() { }
		
		/// <summary>
		/// Posts the overview data to /overview and returns an MCode. GenerateOverviewDirectly
		/// posts the same data type to /overview/file and gets BinaryData back instead.
		/// </summary>
		public static MCode
			SubmitOverviewReport
			  (  MOverviewCreateData createData_, Connection connection_)
			=> connection_.SendPost<MCode>
				($"/database/code({{database}})/dcobjectfilegeneration/overview", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, createData_);
		
		/// <summary>
		/// The mail message is the whole request body; the object-typed reply is thrown away, so
		/// the caller gets nothing back.
		/// </summary>
		public static void
			  SendMail
			  (  MDCObjectMail mail_, Connection connection_)
			=>   connection_.SendPost<object>
				($"/database/code({{database}})/dcobjectfilegeneration/overview/mail", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, mail_);

		/// <summary>
		/// The link travels as an MString request body, not as a query value, and the method
		/// returns nothing.
		/// </summary>
		public static void
			  CheckLinkValidity
			  (  MString link_, Connection connection_)
			=>   connection_.SendPost<object>
				($"/database/code({{database}})/dcobjectfilegeneration/overview/linkvalidity", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, link_);

		/// <summary>
		/// Same body type as SubmitOverviewReport, but the /file route returns the content itself
		/// as BinaryData.
		/// </summary>
		public static BinaryData
			  GenerateOverviewDirectly
			  (  MOverviewCreateData createData_, Connection connection_)
			=> connection_.SendPost<BinaryData>
				($"/database/code({{database}})/dcobjectfilegeneration/overview/file", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, createData_);
		
		/// <summary>
		/// Posts a list of root codes as the body, unlike the thesaurus reports below, which each
		/// post a single MCode.
		/// </summary>
		public static MCode
			GenerateHierarchicalTreeReport
			  (  MCodeList roots_, Connection connection_)
			=> connection_.SendPost<MCode>
				($"/database/code({{database}})/dcobjectfilegeneration/hierarchicaltree", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, roots_);
		
		public static MCode
			GenerateHierarchicalThesaurusReport
			  (  MCode code_, Connection connection_)
			=> connection_.SendPost<MCode>
				($"/database/code({{database}})/dcobjectfilegeneration/hierarchicalthesaurus", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, code_);

		public static MCode
			GenerateAlphabeticalThesaurusReport
			  (  MCode code_, Connection connection_)
			=> connection_.SendPost<MCode>
				($"/database/code({{database}})/dcobjectfilegeneration/alphabeticalthesaurus", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, code_);
		
		public static MCode
			  GenerateInvAlphabeticalThesaurusReport
			  (  MCode code_, Connection connection_)
			=> connection_.SendPost<MCode>
				($"/database/code({{database}})/dcobjectfilegeneration/inversedaphabeticalthesaurus", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, code_);
		
		/// <summary>
		/// A GET with all four name and value arrays empty, so {database} is the only placeholder
		/// in the route.
		/// </summary>
		public static MDatabasePdfGenerationOptions
			  LoadConfiguration(Connection connection_)
			=> connection_.SendGet<MDatabasePdfGenerationOptions>
				($"/database/code({{database}})/dcobjectfilegeneration/configuration"
				, new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }
				, new string[] { }
				, new TorroVan.LowLevel.IMessage [] { });

		
		/// <summary>
		/// Writes to the same configuration route that LoadConfiguration reads, so an
		/// MDatabasePdfGenerationOptions loaded there can be changed and passed back here.
		/// </summary>
		public static void
			  SaveConfiguration
			  (  MDatabasePdfGenerationOptions pdfGenerationConfiguration_, Connection connection_)
			=>   connection_.SendPut<object>
				($"/database/code({{database}})/dcobjectfilegeneration/configuration"
				, new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, pdfGenerationConfiguration_);
	}
}
