#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using TorroVan.LowLevel;

	/// <summary>
	/// Rendition in a LTA. A rendition is an http-accessible document containing the representation of part of a transfer
	/// </summary>
	[Serializable()]
	public class MLTARendition : IMessage
	{
		/// <summary>
		/// Primary.
		/// </summary>
		public static readonly string TYPE_PRIMARY = "P";

		/// <summary>
		/// Thumbnails.
		/// </summary>
		public static readonly string TYPE_THUMBNAILS = "T";

		/// <summary>
		/// Other.
		/// </summary>
		public static readonly string TYPE_OTHER = "O";

		/// <summary>
		/// Equivalent to all possible values of type.
		/// </summary>
		public static readonly string[] ALL_TYPE = { TYPE_PRIMARY, TYPE_THUMBNAILS, TYPE_OTHER };

		/// <summary>
		/// The identifier of the rendition.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "seq")]
		public MLTASEQ Seq;

		/// <summary>
		/// Date of creation of the rendition.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "date")]
		public DateTime Date;

		/// <summary>
		/// The type of document stored in the rendition.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "type")]
		public string Type;

		/// <summary>
		/// In case of multi-elements objects (for instance multi-pages tiff images), indicates the number of pages of the ob‐
		/// ject.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "pageCount")]
		public int? PageCount;

		/// <summary>
		/// In case of multi-elements objects (for instance multi-pages tiff images), reference of the page represented by
		/// the rendition.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "pageNumber")]
		public int? PageNumber;

		/// <summary>
		/// Informations about the binary content itself.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "binaryInfo")]
		public MLTABinaryContent BinaryInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTARendition"/> class.
		/// </summary>
		public MLTARendition()
		{
			// Seq and BinaryInfo start null and Date starts at DateTime.MinValue, since nothing
			// here assigns them.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTARendition"/> class.
		/// </summary>
		public MLTARendition(MLTARendition toCopy)
		{
			// Activator picks the runtime type, so a subclass of MLTASEQ is copied as that
			// subclass; the runtime type must have a public constructor taking one instance of
			// itself, or this throws.
			this.Seq = toCopy.Seq != null ? (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), new object[]{toCopy.Seq}) : null;
			this.Date = toCopy.Date;
			this.Type = toCopy.Type;
			// PageCount and PageNumber are nullable values and copy by value; null stays null,
			// meaning the rendition is not a multi-page object.
			this.PageCount = toCopy.PageCount;
			this.PageNumber = toCopy.PageNumber;
			// Same copy by runtime type as for Seq; a null BinaryInfo stays null instead of
			// getting an empty instance.
			this.BinaryInfo = toCopy.BinaryInfo != null ? (MLTABinaryContent)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), new object[]{toCopy.BinaryInfo}) : null;
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes the specific fields to their default values. Must be used only internally by constructor.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
