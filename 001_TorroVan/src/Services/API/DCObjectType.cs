/*
 * Wraps the dcobjecttype routes for creating, searching, loading, changing, activating and
 * deleting types, and for managing the templates and signing certificates attached to a type. Each
 * static method makes one request through the given Connection and holds no state. Calls that send
 * data to create or change something go through SendPostMultipart, while Desactivate and
 * Reactivate use plain SendPost with a null body. Count, SearchCode and SearchInfo share one route
 * and differ only in the format query value.
 */
using System.Collections.Generic;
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
	public class DCObjectType
	{
		/// <summary>
		/// Private constructor, so the class only holds static calls.
		/// </summary>
		private DCObjectType() { }

		/// <summary>
		/// Uses the multipart post, unlike DCObjectClass.Create, and returns the MCode in the
		/// reply.
		/// </summary>
		public static MCode
			  Create(MDCObjectTypeCreateData data_, Connection connection_)
			=> connection_.SendPostMultipart<MCode>
				($"/database/code({{database}})/dcobjecttype"
				, new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }
				, data_);

		/// <summary>
		/// Sends format "count" on the shared collection route; SearchCode and SearchInfo below
		/// send the same criteria with "code" and "info".
		/// </summary>
		public static MInteger
			Count
			  (  MDCObjectTypeSearchCriteria criteria_, Connection connection_)
			=> connection_.SendGet<MInteger>
				($"/database/code({{database}})/dcobjecttype", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "format","criteria" }
				, new TorroVan.LowLevel.IMessage [] { new MCode("count"),criteria_});

		/// <summary>
		/// Returns only codes; SearchInfo takes the same criteria and returns MDCObjectTypeInfo
		/// records.
		/// </summary>
		public static IList<MCode>
			SearchCode
			(  MDCObjectTypeSearchCriteria criteria_, Connection connection_)
			=> connection_.SendGet<IList<MCode>>
				($"/database/code({{database}})/dcobjecttype", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "format","criteria" }
				, new TorroVan.LowLevel.IMessage [] { new MCode("code"),criteria_});

		/// <summary>
		/// Format "info" on the shared route; the reply is read as a list of MDCObjectTypeInfo.
		/// </summary>
		public static IList<MDCObjectTypeInfo>
			SearchInfo(  MDCObjectTypeSearchCriteria criteria_, Connection connection_)
			=> connection_.SendGet<IList<MDCObjectTypeInfo>>
				($"/database/code({{database}})/dcobjecttype", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "format","criteria" }
				, new TorroVan.LowLevel.IMessage [] { new MCode("info"),criteria_});

		/// <summary>
		/// Here the criteria are the POST body, not a query value. The route is /commonindexmodel,
		/// and one MCode comes back.
		/// </summary>
		public static MCode
			SearchCommonIndexModel(  MDCObjectTypeSearchCriteria criteria_, Connection connection_)
			=> connection_.SendPost
				<MCode>($"/database/code({{database}})/dcobjecttype/commonindexmodel"
				, new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, criteria_);

		/// <summary>
		/// The literal {dcobjecttype} placeholder pairs with dcobjecttype_ through the name
		/// "dcobjecttype"; the query arrays are empty.
		/// </summary>
		public static MDCObjectTypeInfo
			Load
			  ( MCode dcobjecttype_, Connection connection_)
			=> connection_.SendGet<MDCObjectTypeInfo>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})"
				, new string[] { "dcobjecttype" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_}, new string[] { }
				, new TorroVan.LowLevel.IMessage [] { });

		/// <summary>
		/// No type code goes in the route: the update data alone are sent as a multipart body, and
		/// the reply is read as an MIndexModelInfo.
		/// </summary>
		public static MIndexModelInfo
			  UpdateIndexModelBasedOnContext
			  (  MDCObjectTypeContextUpdateIndexModelData updateData_, Connection connection_)
			=> connection_.SendPostMultipart<MIndexModelInfo>
				($"/database/code({{database}})/dcobjecttype/updateIndexModelBasedOnContext"
				, new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }, updateData_);

		/// <summary>
		/// Reads the /typepath sub-route of one type and returns a list of MCodeList values.
		/// </summary>
		public static IList<MCodeList>
			  ComputeTypePaths( MCode dcobjecttype_, Connection connection_)
			=> connection_.SendGet<IList<MCodeList>>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})/typepath"
				, new string[] { "dcobjecttype" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_}, new string[] { }
				, new TorroVan.LowLevel.IMessage [] { });

		/// <summary>
		/// Posts multipart to an /update sub-route, whereas DCObjectClass.Update posts to the item
		/// route itself.
		/// </summary>
		public static void
			  Update
			  ( MCode dcobjecttype_, MDCObjectTypeData data_, Connection connection_)
			=>   connection_.SendPostMultipart<object>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})/update"
				, new string[] { "dcobjecttype" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_}, data_);

		/// <summary>
		/// Null body; the suffix alone selects the action, and Reactivate below is the counterpart.
		/// </summary>
		public static void
			  Desactivate( MCode dcobjecttype_, Connection connection_)
			=>   connection_.SendPost<object>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})/desactivate"
				, new string[] { "dcobjecttype" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_}, null);

		public static void
			  Reactivate( MCode dcobjecttype_, Connection connection_)
			=>   connection_.SendPost<object>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})/reactivate"
				, new string[] { "dcobjecttype" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_}, null);

		/// <summary>
		/// SendDelete sends no body and no query values.
		/// </summary>
		public static void
			  Delete( MCode dcobjecttype_, Connection connection_)
			=>   connection_.SendDelete<object>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})"
				, new string[] { "dcobjecttype" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_});

		/// <summary>
		/// Posts the template data as multipart under the type's /template route and returns an
		/// MDCObjectTypeBCTemplateBaseInfo.
		/// </summary>
		public static MDCObjectTypeBCTemplateBaseInfo
			AddBinaryContentTemplate
			  ( MCode dcobjecttype_, MDCObjectTypeBCTemplateCreateData template_, Connection connection_)
			=> connection_.SendPostMultipart
				<MDCObjectTypeBCTemplateBaseInfo>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})/template"
				, new string[] { "dcobjecttype" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_}, template_);

		/// <summary>
		/// Two placeholders, so the names array and the values array must list them in the same
		/// order: names {dcobjecttype, templateCode} pair with values {dcobjecttype_,
		/// templateCode_}. The /file suffix returns BinaryData.
		/// </summary>
		public static BinaryData
			  DownloadBinaryContentTemplate
			  ( MCode dcobjecttype_, MCode templateCode_, Connection connection_)
			=> connection_.SendGet<BinaryData>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})/template/code({{templateCode}})/file"
				, new string[] { "dcobjecttype", "templateCode" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_, templateCode_}
				, new string[] { }
				, new TorroVan.LowLevel.IMessage [] { });

		/// <summary>
		/// Same two-placeholder route as DownloadBinaryContentTemplate, without /file.
		/// </summary>
		public static void
			  RemoveBinaryContentTemplate
			  ( MCode dcobjecttype_, MCode templateCode_, Connection connection_)
			=>   connection_.SendDelete<object>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})/template/code({{templateCode}})"
				, new string[] { "dcobjecttype", "templateCode" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_, templateCode_});

		/// <summary>
		/// Certificate counterpart of AddBinaryContentTemplate, posting multipart on the
		/// /certificate sub-route.
		/// </summary>
		public static MDCObjectTypeSigningCertificateBaseInfo
			AddSigningCertificate
			  ( MCode dcobjecttype_, MDCObjectTypeSigningCertificateCreateData certificate_, Connection connection_)
			=> connection_.SendPostMultipart
				<MDCObjectTypeSigningCertificateBaseInfo>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})/certificate"
				, new string[] { "dcobjecttype" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_}, certificate_);

		/// <summary>
		/// Pairs dcobjecttype and certificateCode by position, as DownloadBinaryContentTemplate
		/// does for templates, and returns BinaryData.
		/// </summary>
		public static BinaryData
			DownloadSigningCertificate
			  ( MCode dcobjecttype_, MCode certificateCode_, Connection connection_)
			=> connection_.SendGet<BinaryData>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})/certificate/code({{certificateCode}})/file"
				, new string[] { "dcobjecttype", "certificateCode" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_, certificateCode_}
				, new string[] { }
				, new TorroVan.LowLevel.IMessage [] { });

		/// <summary>
		/// Deletes at the certificate route without the /file suffix.
		/// </summary>
		public static void
			  RemoveSigningCertificate
			  ( MCode dcobjecttype_, MCode certificateCode_, Connection connection_)
			=>   connection_.SendDelete<object>
				($"/database/code({{database}})/dcobjecttype/code({{dcobjecttype}})/certificate/code({{certificateCode}})"
				, new string[] { "dcobjecttype", "certificateCode" }
				, new TorroVan.LowLevel.IMessage [] { dcobjecttype_, certificateCode_});
	}
}
