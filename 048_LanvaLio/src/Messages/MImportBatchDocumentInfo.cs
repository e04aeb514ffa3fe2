/*
 * Describes an existing batch document with exactly the members of MImportBatchDocumentUpdateData,
 * as a separate type. It adds nothing, so construction, copying and Initialize only run the base
 * steps and an empty local step.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportBatchDocumentInfo : MImportBatchDocumentUpdateData
	{
		#region Constructors

		public MImportBatchDocumentInfo() : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MImportBatchDocumentInfo(MImportBatchDocumentInfo toCopy) : base(toCopy)
		{

		}
		#endregion


		#region Initializations

		public override void Initialize()
		{
			base.Initialize();
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
		#endregion
	}
}
