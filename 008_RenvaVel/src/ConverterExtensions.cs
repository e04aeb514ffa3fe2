/*
 * Supplies WPF value converters that XAML can use directly as markup extensions, plus one
 * converter class used as an ordinary resource and one popup-sizing event handler. Most extension
 * classes keep a lazily created static instance, so every XAML use of the same extension shares
 * one converter object. Several classes convert numbers, collections, visibilities or booleans to
 * booleans or Visibility values. Others format dates, change string case or length, resolve image
 * paths or load bitmaps, and size elements from window height or tree depth. Most ConvertBack
 * members return null or throw, so those bindings are meant to be one-way.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using IPSxCore.Extensions;

namespace RenvaVel
{
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(bool), typeof(bool))]
	public class NotConverterExtension : MarkupExtension
	{
		/// <summary>
		/// Cached converter that every ProvideValue call returns; it holds a NotConverter, a
		/// separate class, not this extension.
		/// </summary>
		private static IValueConverter _converter;

		/// <summary>
		/// The first XAML use creates the NotConverter and later uses get that same object back.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new NotConverter());
	}

	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(ICollection), typeof(Visibility))]
	public class EmptyCollectionToBooleanConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Holds an instance of this same class, which is both the extension and the converter.
		/// </summary>
		private static IValueConverter _converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new EmptyCollectionToBooleanConverterExtension());

		/// <summary>
		/// Only ICollection counts, so a null value or a lazy LINQ sequence gives false. A list
		/// with 3 items gives true and an empty list gives false.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is ICollection collection && collection.Count > 0;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
	}
	
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(object), typeof(bool))]
	public class ZeroToBooleanConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new ZeroToBooleanConverterExtension());

		/// <summary>
		/// Any IConvertible is read as an Int32, so 5, 5.0 and the string "5" all give true, while
		/// 0 or "0" give false. Null and non-convertible values give false.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is IConvertible convertible && convertible.ToInt32(null) != 0;

		/// <summary>
		/// Anything that is not a bool is treated as false before mapping it to the binding's
		/// target type.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			bool buffer = false;
			if (value is bool) buffer = (bool)value;
			return ConvertBack(buffer, targetType);
		}

		/// <summary>
		/// Maps a bool to 1 or 0 of the target's numeric type, or to "True" or "False" for strings.
		/// Type.GetTypeCode of a nullable such as int? gives Object, so such targets fall to the
		/// default and get null. A null targetType gives TypeCode.Empty and also returns null.
		/// </summary>
		public static object ConvertBack(bool value, Type targetType) 
		{
			switch(Type.GetTypeCode(targetType))
			{
				case TypeCode.Boolean:
                    return value;
				case TypeCode.Int32:
                    return value ? 1 : 0;
				case TypeCode.UInt32:
                    return value ? 1u : 0u;
				case TypeCode.Single:
                    return value ? 1f : 0f;
				case TypeCode.Double:
                    return value ? 1d : 0f;
				case TypeCode.String:
                    return value.ToString();
				default:
                    return null;
			}
		}
	}

	/// <summary>
	/// Converter converts an integer to a visibility value.
	/// The logic is damn simple:
	/// 	0 == Visible
	/// 	else == Collapsed
	/// </summary>
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(object), typeof(Visibility))]
	public class ZeroToVisibilityConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new ZeroToVisibilityConverterExtension());

		/// <summary>
		/// Null or non-convertible values skip the number test and give Visible, the same result as
		/// 0. For example, 3 gives Collapsed and null gives Visible.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is IConvertible convertible && convertible.ToInt32(null) != 0 ? Visibility.Collapsed : Visibility.Visible;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
	}

	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(object), typeof(Visibility))]
	public class ManyToVisibilityConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new ManyToVisibilityConverterExtension());

		/// <summary>
		/// The null-conditional call yields an int? that is null for non-convertible input, and
		/// null &gt; 1 is false, which gives Collapsed. A value of 2 gives Visible, and 1 or 0
		/// gives Collapsed.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (value as IConvertible)?.ToInt32(null) > 1 ? Visibility.Visible : Visibility.Collapsed;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
	}

	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(bool), typeof(bool))]
	public class AndConverterExtension : MarkupExtension, IMultiValueConverter
	{
		/// <summary>
		/// Typed as IMultiValueConverter because this class is used in MultiBinding rather than
		/// single bindings.
		/// </summary>
		private static IMultiValueConverter _converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new AndConverterExtension());

		/// <summary>
		/// Every value must be a boxed true. An unset or non-bool entry makes the result false. An
		/// empty array gives true, because All over no items is true, and a null array gives false.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) => values != null && values.All(value => value is bool result && result);

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotImplementedException();
	}

	[MarkupExtensionReturnType(typeof(IValueConverter))]
	public class SimpleDateTimeConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new SimpleDateTimeConverterExtension());

		/// <summary>
		/// Non-DateTime input, including null, gives an empty string.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is DateTime)
			{
				// The stored value is always read as UTC, whatever its Kind, and is then shifted
				// to the machine's local time zone.
				DateTime utcValue = DateTime.SpecifyKind((DateTime)value, DateTimeKind.Utc);
				DateTime localValue = utcValue.ToLocalTime();
				// Dates at the MinValue or MaxValue sentinel, such as default(DateTime), show as
				// blank text.
				if (localValue.Date != DateTime.MinValue && localValue.Date != DateTime.MaxValue)
				{
					// Formats with the WPFLocalizeExtension engine's current culture rather than
					// the culture argument the binding passes in.
					return localValue.ToString(WPFLocalizeExtension.Engine.Babl.Instance.Culture);
				}
				return String.Empty;
			}

			return String.Empty;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
	}
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(DateTime), typeof(DateTime))]
	public class DateToUserCultureConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new DateToUserCultureConverterExtension());

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return string.Empty;
			// Any non-null ConverterParameter sends the value, whatever its type, to
			// DateExtension.ToString with the binding culture, and the date handling below is
			// skipped.
			if (parameter != null) return DateExtension.ToString(value, false, culture);
			DateTime? xaml = value as DateTime?;
			// A non-null value that is not a DateTime gives null, not an empty string.
			if (!xaml.HasValue) { return null; }
			else
			{
				// The value is marked as Local, so the ToLocalTime call that follows leaves the
				// clock time unchanged.
				var time = DateTime.SpecifyKind((DateTime)value, DateTimeKind.Local);
				xaml = time.ToLocalTime();
				if (xaml.Value.Date == DateTime.MinValue || xaml.Value.Date == DateTime.MaxValue)
				{
					return string.Empty;
				}
				// ToString without arguments formats with the current thread culture.
				return xaml.Value.ToString();
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
	}

	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(Enum), typeof(bool))]
	public class EnumToRadioConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;
		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new EnumToRadioConverterExtension());

		/// <summary>
		/// Compares the enum's name with the ConverterParameter text while ignoring case, so a
		/// RadioButton with parameter "large" is checked when the value is Large.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => String.Equals(value.ToString(), (string)parameter, StringComparison.InvariantCultureIgnoreCase);

		/// <summary>
		/// Checking a radio button parses the parameter into the target enum type. Unchecking
		/// returns null, which the binding cannot use as an enum value, so only the checked button
		/// writes back.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
			(bool)value ? Enum.Parse(targetType, (string)parameter) : null;
	}

	[MarkupExtensionReturnType(typeof(IValueConverter))]
	public class ImagePathConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => converter ?? (converter = new ImagePathConverterExtension());

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Values that are already image sources or streams, and null, pass through unchanged.
			if (value == null || value is ImageSource || value is Stream) return value;
			var path = value as String;
			if (path == null) throw new InvalidOperationException("Unsupported type");
			// A relative string is treated as a resource key and looked up in the application's
			// resources. TryFindResource returns null when no resource has that key.
			if (!Path.IsPathRooted(path))
			{
				return Application.Current.TryFindResource(path);
			}
			else
			{
				// A rooted path is returned as the same string only when the file exists, and
				// otherwise gives null.
				return !File.Exists(path) ? null : value;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
	}

	/// <summary>
	/// This converter prevents WPF from keeping multiple images open, particularly when they are bound directly to the control.
	/// This enables files to be edited on disk and allows support for custom property setters
	/// </summary>
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	public class UriToCachedImageConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;
		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new UriToCachedImageConverterExtension());

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is string uri && !string.IsNullOrEmpty(uri) && File.Exists(uri))
			{
				BitmapImage img = new BitmapImage();
				img.BeginInit();
				// The image is decoded 256 pixels wide, with its height scaled to keep the aspect
				// ratio, which keeps memory low for thumbnails.
				img.DecodePixelWidth = 256;
				// The string has already passed File.Exists; a path relative to the working
				// directory is made full, as Uri takes only an absolute file path.
				img.UriSource = new Uri(Path.GetFullPath(uri));
				// OnLoad reads the whole file during EndInit and closes it, so the file is not
				// held open afterwards.
				img.CacheOption = BitmapCacheOption.OnLoad;
				img.EndInit();
				return img;
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException("Two way conversion is not supported.");
	}

	public class LeftMarginMultiplierConverter : IValueConverter
	{
		/// <summary>
		/// Indent per tree level, set in XAML where the converter is declared as a resource.
		/// </summary>
		public double Length { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
			value is MultipleSelectionTreeViewItem item ? new Thickness(Length * item.GetDepth(), 0, 0, 0) : new Thickness(0);

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
	}

	/// <summary>
	/// Simple class ensures data bindings with int? always get data locally. CLR doesn't know how to convert WPF int to CLR nullable int
	/// </summary>
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	public class IntegerConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new IntegerConverterExtension());

		/// <summary>
		/// This is an unboxing cast, so the value must be a boxed int or null. Any other boxed
		/// type, such as a long, throws InvalidCastException.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (System.Nullable<int>)value;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
	}

	/// <summary>
	/// Simple class ensures data bindings with double? always get data locally. CLR doesn't know how to convert WPF double to CLR nullable double
	/// </summary>
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(double), typeof(string))]
	public class DoubleConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new DoubleConverterExtension());

		/// <summary>
		/// This is an unboxing cast, so only a boxed double or null is accepted; a boxed int throws
		/// InvalidCastException.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (System.Nullable<double>)value;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
	}

	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(int), typeof(int))]
	public class WindowHeightConverterExtension : MarkupExtension, IMultiValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IMultiValueConverter _converter;

		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new WindowHeightConverterExtension());

		/// <summary>
		/// Expects the MultiBinding to supply a height as a boxed double first and the owning
		/// Window second.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			double height = (double)values[0];
			Window window = (Window)values[1];
			double screenHeight = SystemParameters.WorkArea.Height;
			// A normal window gets its height reduced by 40, so 800 becomes 760. A maximized or
			// minimized window gets the desktop work-area height, which excludes the taskbar.
			if (window.WindowState == WindowState.Normal)
			{
				height -= 40;
			}
			else
			{
				height = screenHeight;
			}
			return height;
		}

		/// <summary>
		/// Hack to get dropdown for autosuggest to size correctly
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Handles IsVisibleChanged for a Popup and does nothing while the popup is hidden.
			Popup popup = (Popup)sender;
			if (popup.IsVisible)
			{
				// The popup's content is hosted in its own HwndSource, whose native handle is
				// resized directly.
				IntPtr handle = ((HwndSource)PresentationSource.FromVisual(popup.Child)).Handle;
				if (handle == IntPtr.Zero)
                {
					return;
				}
				double screenHeight = SystemParameters.WorkArea.Height;
				int width = popup.ActualWidth.ToInt();
				int height = screenHeight.ToInt();
				// Resizes that native window to the popup's actual width and the full work-area
				// height, passing 0 for x and y.
				Win32.SetWindowPos(handle, IntPtr.Zero, 0, 0, width, height, SWPflags.DRAWFRAME | SWPflags.NOMOVE | SWPflags.NOOWNERZORDER | SWPflags.NOZORDER);
			}
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotImplementedException();
	}

	/// <summary>
	/// truncate string to the length given by parameter, 60 by default
	/// </summary>
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(string), typeof(string))]
	public class TruncateConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;
		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new TruncateConverterExtension());

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string s = value as string;
			if (String.IsNullOrEmpty(s))
			{
				// Null and empty strings, and any non-string value (which becomes null), are
				// returned as they are.
				return s;
			}
			int length;
			// Only a string parameter is parsed, so "30" sets a length of 30. A missing parameter,
			// or one given as a typed int, falls back to 60.
			if (!int.TryParse(parameter as string, out length))
				length = 60;
			return s.Truncate(length, TruncateOptions.FinishWord | TruncateOptions.IncludeEllipsis | TruncateOptions.TrimWhitespace);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
	}

	/// <summary>
	/// turn string to uppercase or lowercase depending on parameter
	/// </summary>
	[ValueConversion(typeof(string), typeof(string))]
	public class StringConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance returned to every XAML use of this extension.
		/// </summary>
		private static IValueConverter _converter;
		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new StringConverterExtension());

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) return null;

			string s = value.ToString();
			// Without a parameter that parses as an integer, the value's ToString text is returned
			// unchanged.
			if (parameter == null || !int.TryParse(parameter.ToString(), out int param)) return s;

			// Parameter 0 gives lower case and 1 gives upper case, both using the binding culture.
			// Any other number, such as 2, leaves the text as it is.
			if (param == 0)
				s = s.ToLower(culture);
			else if (param == 1)
				s = s.ToUpper(culture);
			return s;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
	}

	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(Visibility), typeof(bool))]
	public class VisibilityToBooleanConverterExtension : MarkupExtension
	{
		/// <summary>
		/// Holds a VisibilityToBooleanConverter, the separate class below, not this extension.
		/// </summary>
		private static IValueConverter _converter;

		/// <summary>
		/// The first XAML use creates the converter and later uses share it.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider) => _converter ?? (_converter = new VisibilityToBooleanConverter());
	}

	[ValueConversion(typeof(Visibility), typeof(bool))]
	public class VisibilityToBooleanConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// ScrollBarVisibility values Visible and Auto count as shown, while Disabled and
			// Hidden do not.
			if (value is System.Windows.Controls.ScrollBarVisibility)
			{
				var vis = (System.Windows.Controls.ScrollBarVisibility)value;
				return (vis == System.Windows.Controls.ScrollBarVisibility.Visible || vis == System.Windows.Controls.ScrollBarVisibility.Auto);
			}
            else
            {
				// Any other value is unboxed as Visibility, so only Visible gives true, and Hidden
				// and Collapsed give false. A null or other type throws.
				return (Visibility)value == Visibility.Visible;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Anything that is not a boxed true becomes false.
			bool v = value is bool && (bool)value;
			if (targetType == typeof(System.Windows.Controls.ScrollBarVisibility))
			{
				// For scroll bars, false maps to Hidden rather than Disabled.
				return v ? ScrollBarVisibility.Visible : ScrollBarVisibility.Hidden;
			}
            else
            {

				// For other targets, false maps to Collapsed rather than Hidden.
				return v ? Visibility.Visible : Visibility.Collapsed;
			}
		}
	}

	[MarkupExtensionReturnType(typeof(IValueConverter))]
	[ValueConversion(typeof(bool), typeof(Visibility))]
	public class BooleanToBrushConverterExtension : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Shared instance behind both Instance and ProvideValue.
		/// </summary>
		private static IValueConverter _converter;
		private static Brush parameterBrush;
		private static Brush transparentBrush;

		/// <summary>
		/// Public so that code-behind and XAML get the same converter object.
		/// </summary>
		public static IValueConverter Instance => _converter ?? (_converter = new BooleanToBrushConverterExtension());
		
		public override object ProvideValue(IServiceProvider serviceProvider) => Instance;

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The brushes are static and are set from the first call whose parameter is a Brush;
			// a parameter that is not a Brush leaves them as they are.
			if (parameterBrush == null && parameter is Brush)
			{
				parameterBrush = parameter as Brush;
				// Cloning keeps the zero opacity off the caller's brush. A clone of a frozen brush
				// is unfrozen, so its Opacity can be set.
				transparentBrush = parameterBrush.Clone();
				transparentBrush.Opacity = 0;
			}
			// True gives the call's own parameter brush (null when it is not a Brush). Anything
			// else gives null, which leaves the target unpainted.
			return value is bool && (bool)value ? parameter as Brush : null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => null;
	}
}
