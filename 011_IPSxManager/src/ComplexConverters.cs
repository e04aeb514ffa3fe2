/*
 * Value converters for WPF bindings, each also a markup extension so XAML can use it inline
 * without declaring a resource. Every class keeps one lazily created instance in its own static
 * field and hands that same instance to every XAML use. Convert turns bound data into display
 * values: Guid collections into users, groups or permissions, enum states into booleans or images,
 * grid columns into their headers, and group selections into list positions. Several look data up
 * through ProjectManagerHelper. Only the execution-mode, group-index and group converters map
 * values back; the rest return null or throw from ConvertBack.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using IPSxCore;
using CyvaTixApi;

namespace IPSxManager
{
    [MarkupExtensionReturnType (typeof (IValueConverter))]
    public class GuidsToUsersConverterExtension : MarkupExtension, IValueConverter
    {
        #region variables

        /// <summary>
        /// Shared by every use of this converter in XAML; the first ProvideValue creates it and
        /// later calls return the same object, so the converter must hold no per-binding state.
        /// </summary>
        private static IValueConverter? _converter;

        #endregion

        #region MarkupExtension Members

        /// <summary>
        /// Returns the cached instance rather than this, so XAML parsing may create extension
        /// objects, but bindings all share the one converter.
        /// </summary>
        public override object? ProvideValue (IServiceProvider serviceProvider) => _converter = _converter ?? new GuidsToUsersConverterExtension ();

        #endregion

        #region IValueConverter Members

        public object? Convert (object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            // Any value that is not a Guid sequence, including null, passes through unchanged, so
            // the binding shows the raw value instead of failing.
            if (value is IEnumerable<Guid> inputGuids)
                return ProjectManagerHelper.FindUsers (inputGuids);

            return value;
        }

        /// <summary>
        /// One-way only: a value sent back from the target becomes null.
        /// </summary>
        public object? ConvertBack (object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) => null;

        #endregion
    }

    [MarkupExtensionReturnType(typeof(IValueConverter))]
    public class GuidsToGroupsConverterExtension : MarkupExtension, IValueConverter
    {
        #region variables

        private static IValueConverter? _converter;

        #endregion

        #region MarkupExtension Members

        public override object? ProvideValue(IServiceProvider serviceProvider) => _converter = _converter ?? new GuidsToGroupsConverterExtension();

        #endregion

        #region IValueConverter Members

        public object? Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            // Same pattern as the users converter, but resolves the Guids to groups.
            if (value is IEnumerable<Guid> inputGuids)
                return ProjectManagerHelper.FindGroups(inputGuids);

            return value;
        }

        public object? ConvertBack(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) => null;

        #endregion
    }

    [MarkupExtensionReturnType(typeof(IValueConverter))]
    public class GuidsToPermissionsConverterExtension : MarkupExtension, IValueConverter
    {
        #region variables

        private static IValueConverter? _converter;

        #endregion

        #region MarkupExtension Members

        public override object? ProvideValue(IServiceProvider serviceProvider) => _converter = _converter ?? new GuidsToPermissionsConverterExtension();

        #endregion

        #region IValueConverter Members

        public object? Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            // Same pattern again, resolving the Guids to permissions.
            if (value is IEnumerable<Guid> inputGuids)
                return ProjectManagerHelper.FindPermissions(inputGuids);

            return value;
        }

        public object? ConvertBack(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) => null;

        #endregion
    }

    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(ExecutionMode), typeof(bool))]
    public class ExecutionModeToBoolConverterExtension : MarkupExtension, IValueConverter
    {
        #region variables

        private static IValueConverter? _converter;

        #endregion

        #region MarkupExtension Members

        public override object? ProvideValue(IServiceProvider serviceProvider) => _converter = _converter ?? new ExecutionModeToBoolConverterExtension();

        #endregion

        #region IValueConverter Members

        /// <summary>
        /// True only for Simulation; any other mode, null or a non-ExecutionMode value gives false.
        /// </summary>
        public object? Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) =>
            value is ExecutionMode executionMode && executionMode.Equals(ExecutionMode.Simulation);

        /// <summary>
        /// The reverse mapping: true gives Simulation, false gives Effective, and a non-bool gives
        /// null.
        /// </summary>
        public object? ConvertBack(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) => 
            value is bool boolValue ? boolValue ? ExecutionMode.Simulation : ExecutionMode.Effective : null;
        
        #endregion
    }

    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(ObservableCollection<GridViewColumn>), typeof(ObservableCollection<object>))]
    public class GridViewColumnsToHeadersConverterExtension : MarkupExtension, IValueConverter
    {
        #region variables

        private static IValueConverter? _converter;

        #endregion

        #region MarkupExtension Members

        public override object? ProvideValue(IServiceProvider serviceProvider) => _converter = _converter ?? new GridViewColumnsToHeadersConverterExtension();

        #endregion
        
        #region IValueConverter Members

        /// <summary>
        /// Always returns a fresh collection, empty when the value is not an ObservableCollection
        /// of GridViewColumn; it is a copy of the headers at conversion time and is not linked to
        /// the source columns.
        /// </summary>
        public object? Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            var result = new ObservableCollection<object>();

            if (value is ObservableCollection<GridViewColumn> columns)
            {
                foreach (var column in columns)
                {
                    result.Add(column.Header);
                }
            }

            return result;
        }

        public object? ConvertBack(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) => null;

        #endregion
    }

    [MarkupExtensionReturnType (typeof (IValueConverter))]
    [ValueConversion (typeof (ActivityStatus), typeof (bool))]
    public class ActivityStatusToBoolConverterExtension : MarkupExtension, IValueConverter
    {
        #region variables

        private static IValueConverter? _converter;

        #endregion

        #region MarkupExtension Members

        public override object? ProvideValue (IServiceProvider serviceProvider) => _converter = _converter ?? new ActivityStatusToBoolConverterExtension ();

        #endregion
        
        #region IValueConverter Members

        /// <summary>
        /// ConverterParameter must name an ActivityStatus member, e.g. "Completed" yields true only
        /// while the status is Completed. A missing or non-string parameter gives false, while an
        /// unknown name makes Enum.Parse throw, since parsing here is case-sensitive.
        /// </summary>
        public object? Convert (object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) =>
            value is ActivityStatus activityStatus && parameter is string param &&
            activityStatus.Equals (Enum.Parse (typeof (ActivityStatus), param));

        public object? ConvertBack (object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) => null;

        #endregion
    }

    [MarkupExtensionReturnType (typeof (IValueConverter))]
    public class GroupToIndexConverter : MarkupExtension, IValueConverter
    {
        #region variables

        private static IValueConverter? _converter;

        #endregion

        #region MarkupExtension Members

        public override object? ProvideValue (IServiceProvider serviceProvider) => _converter = _converter ?? new GroupToIndexConverter ();

        #endregion

        #region IValueConverter Members

        /// <summary>
        /// Maps a group selection to a 1-based position in Configuration.Groups, with 0 meaning no
        /// group. For example, with Groups [A, B, C] and value {B}, the result is 2.
        /// </summary>
        public object? Convert (object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            var guids = value as ObservableCollection<Guid>;

            // An empty collection means no selection, so 0 is returned before any search.
            if (guids != null && guids.Count == 0)
                return 0;

            var guid = new Guid();

            if (guids != null)
            {
                // Only the last Guid is kept; if several are present, the earlier ones are
                // ignored. A null value leaves guid as Guid.Empty, which is then searched for.
                foreach (var guidValue in guids)
                {
                    guid = guidValue;
                }
            }

            var index = 1;
            
            foreach (var group in ProjectManagerHelper.Configuration.Groups)
            {
                if (group.Id == guid)
                {
                    return index;
                }

                index++;
            }

            // Reached when no group matches, which the UI treats the same as no selection.
            return 0;
        }

        /// <summary>
        /// Inverse of Convert: 0 gives an empty collection and n gives a one-element collection
        /// with the n-th group, e.g. 2 with Groups [A, B, C] gives {B}. The unboxing cast throws if
        /// the value is not a boxed int.
        /// </summary>
        public object? ConvertBack (object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            if (value != null && (int) value == 0)
                return new ObservableCollection<Guid> ();

            var index = 0;

            foreach (var group in ProjectManagerHelper.Configuration.Groups)
            {
                if (value != null && index == (int) value - 1)
                {
                    return new ObservableCollection<Guid> {group.Id};
                }

                index++;
            }

            // Reached for a null value or an index beyond the group count.
            return null;
        }
        
        #endregion
    }

    [MarkupExtensionReturnType (typeof (IValueConverter))]
    public class GuidToGroup : MarkupExtension, IValueConverter
    {
        #region variables

        private static IValueConverter? _converter;

        #endregion

        #region MarkupExtension Members

        public override object? ProvideValue (IServiceProvider serviceProvider) => _converter = _converter ?? new GuidToGroup ();

        #endregion

        #region IValueConverter Members

        public object? Convert (object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            if (value == null)
                return null;

            // The unboxing cast throws if the bound value is not a Guid.
            var guid = (Guid) value;
            
            // GroupsAll is reset right before it is enumerated, so the loop below depends on the
            // property getter supplying a collection again after this assignment.
            ProjectManagerHelper.Configuration.GroupsAll = null;
            
            foreach (var group in ProjectManagerHelper.Configuration.GroupsAll)
            {
                if (group.Id == guid)
                    return group;
            }

            // Shared groups are searched only when GroupsAll has no match, and the first match
            // wins.
            foreach (var group in ProjectManagerHelper.Configuration.GroupsAllShared)
            {
                if (group.Id == guid)
                    return group;
            }
            
            // An unknown Guid yields null, leaving the target with no group selected.
            return null;
        }

        /// <summary>
        /// A null target value maps back to Guid.Empty; otherwise the group's Id is read through
        /// the HierarchicalData type.
        /// </summary>
        public object? ConvertBack (object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) => 
            value != null ? ((HierarchicalData?)(value as Group))!.Id : Guid.Empty;

        #endregion
    }

    [MarkupExtensionReturnType (typeof (IValueConverter))]
    public class BatchStatusToImageConverter : MarkupExtension, IValueConverter
    {
        #region variables

        private static IValueConverter? _converter;

        #endregion

        #region MarkupExtension Members

        public override object ProvideValue (IServiceProvider serviceProvider) => _converter = _converter ?? new BatchStatusToImageConverter ();

        #endregion

        #region IValueConverter Members

        /// <summary>
        /// The value is compared by its string form, so either an ActivityStatus or a string with
        /// the member name matches. FindResource on the main window throws if a key is missing, and
        /// the result is null when there is no main window.
        /// </summary>
        public object? Convert (object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            if (value != null && value.ToString () == ActivityStatus.Completed.ToString ())
                return System.Windows.Application.Current.MainWindow?.FindResource ("BatchStatusCompletedImage");

            if (value != null && value.ToString () == ActivityStatus.Ready.ToString ())
                return System.Windows.Application.Current.MainWindow?.FindResource ("BatchStatusReadyImage");

            if (value != null && value.ToString () == ActivityStatus.OnError.ToString ())
                return System.Windows.Application.Current.MainWindow?.FindResource ("BatchStatusOnErrorImage");

            // Statuses other than Completed, Ready and OnError, and null, show no image.
            return null;
        }

        /// <summary>
        /// One-way only; any attempt to convert back throws NotSupportedException.
        /// </summary>
        public object ConvertBack (object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture) => throw new NotSupportedException ();

        #endregion
    }
}
