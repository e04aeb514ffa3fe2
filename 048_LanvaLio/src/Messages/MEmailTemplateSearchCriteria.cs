using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using LanvaLio.Enums;

namespace LanvaLio.Messages
{
/// <summary>
/// Search criteria for email templates
/// </summary>
[Serializable]
public partial class MEmailTemplateSearchCriteria : MSearchCriteria
{
	/// <summary>
	/// Sorting SortColumn Constants
	/// </summary>
	public static class SortingSortColumn
	{
		/// <summary>
		/// Sort column values are sent as these exact upper-case strings.
		/// </summary>
		public const string Code = "CODE";
		public const string Label = "LABEL";
		public const string Description = "DESCRIPTION";
	}
	/// <summary>
	/// Code containing
	/// </summary>
	[JsonProperty(PropertyName = "codeContaining")]
	public String CodeContaining { get; set; }
	/// <summary>
	/// Label containing
	/// </summary>
	[JsonProperty(PropertyName = "labelContaining")]
	public String LabelContaining { get; set; }
	/// <summary>
	/// Description containing
	/// </summary>
	[JsonProperty(PropertyName = "descriptionContaining")]
	public String DescriptionContaining { get; set; }
	/// <summary>
	/// Email template type
	/// </summary>
	[JsonProperty(PropertyName = "type")]
	public EEmailTemplateType? Type { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MEmailTemplateSearchCriteria()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEmailTemplateSearchCriteria(MEmailTemplateSearchCriteria toCopy) : base(toCopy)
	{
		CodeContaining = toCopy.CodeContaining;
		LabelContaining = toCopy.LabelContaining;
		DescriptionContaining = toCopy.DescriptionContaining;
		// Nullable, so a null type leaves the filter unset rather than matching the enum's default
		// value.
		Type = toCopy.Type;
	}
	
	/// <inheritdoc cref="LanvaLio.Messages.IMessage.Initialize()"/>
	public override void Initialize()
	{
		base.Initialize();
		InitializeSpecificFields();
	}
	private void InitializeSpecificFields()
	{
	}
}
}
