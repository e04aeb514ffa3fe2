/*
 * Describes a visible signature: the page and x/y integers, an MString image, optional image
 * position and text compute mode, and a computed text. The reset sets only TextComputeMode, to
 * Default; the integers start at zero and the rest at null. The copy constructor copies values and
 * clones Image through its runtime type.
 */
using System;
using Newtonsoft.Json;
using TorroVan.Types;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDCObjectTypeVisibleSignatureOptions : IMessage
	{
		#region Properties

		/// <summary>
		/// The integers are plain Int32 and the reset does not touch them, so they are 0 on a new
		/// instance and keep their values after Initialize.
		/// </summary>
		[JsonProperty(PropertyName = "pageLocation")]
		public Int32 PageLocation { get; set; }
		[JsonProperty(PropertyName = "xAxis")]
		public Int32 XAxis { get; set; }
		[JsonProperty(PropertyName = "yAxis")]
		public Int32 YAxis { get; set; }
		[JsonProperty(PropertyName = "image")]
		public MString Image { get; set; }
		[JsonProperty(PropertyName = "imagePosition")]
		public EDCObjectTypeVisibleSignatureImagePosition? ImagePosition { get; set; }
		[JsonProperty(PropertyName = "textComputeMode")]
		public EDCObjectTypeVisibleSignatureTextComputeMode? TextComputeMode { get; set; }
		[JsonProperty(PropertyName = "computedText")]
		public String ComputedText { get; set; }

		#endregion

		#region Constructors

		public MDCObjectTypeVisibleSignatureOptions()
		{
			InitializeSpecificFields();
		}

		public MDCObjectTypeVisibleSignatureOptions(MDCObjectTypeVisibleSignatureOptions toCopy)
		{
			PageLocation = toCopy.PageLocation;
			XAxis = toCopy.XAxis;
			YAxis = toCopy.YAxis;
			// The Image is cloned through MString's (or a subclass's) one-argument constructor, so
			// the copy does not share the source's MString object.
			Image = toCopy.Image != null ? (MString)Activator.CreateInstance(toCopy.Image.GetType(), toCopy.Image) : null;
			ImagePosition = toCopy.ImagePosition;
			TextComputeMode = toCopy.TextComputeMode;
			ComputedText = toCopy.ComputedText;
		}

		#endregion

		#region IMessage members

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		#endregion

		#region Initialization methods

		/// <summary>
		/// Only TextComputeMode is reset; ImagePosition stays null and ComputedText is left as it
		/// is.
		/// </summary>
		private void InitializeSpecificFields()
		{
			TextComputeMode = EDCObjectTypeVisibleSignatureTextComputeMode.Default;
		}

		#endregion
	}
}
