/*
 * Shows a prompt text over a TextBox that is empty or whitespace-only, or over a ComboBox with no
 * selection, by placing an adorner on the element's adorner layer. Setting the attached Text
 * property runs a callback that subscribes the element's load, visibility, focus-loss and
 * content-change events. Each event either routes to AddAdorner, which checks that the element is
 * visible, enabled and empty before creating or reusing the adorner, or to HideAdorner, which
 * removes it from the layer. The adorner created for an element is kept in an internal attached
 * property so that later show and hide calls act on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace RenvaVel
{
    public class InputPrompt : DependencyObject
    {
        #region Public Attached Properties

        /// <summary>
        /// Attached styling properties for the prompt, each with its own default: normal stretch
        /// and weight, italic style, Arial, size 12, a gray foreground and a transparent
        /// background.
        /// </summary>
        public static readonly DependencyProperty FontStretchProperty =
            DependencyProperty.RegisterAttached("FontStretch", typeof(FontStretch), typeof(InputPrompt),
            new UIPropertyMetadata(FontStretches.Normal));
        public static FontStretch GetFontStretch(DependencyObject obj) => (FontStretch)obj.GetValue(FontStretchProperty);
        public static void SetFontStretch(DependencyObject obj, FontStretch value) => obj.SetValue(FontStretchProperty, value);

        public static readonly DependencyProperty FontWeightProperty =
            DependencyProperty.RegisterAttached("FontWeight", typeof(FontWeight), typeof(InputPrompt),
            new UIPropertyMetadata(FontWeights.Normal));
        public static FontWeight GetFontWeight(DependencyObject obj) => (FontWeight)obj.GetValue(FontWeightProperty);
        public static void SetFontWeight(DependencyObject obj, FontWeight value) => obj.SetValue(FontWeightProperty, value);

        public static readonly DependencyProperty FontStyleProperty =
            DependencyProperty.RegisterAttached("FontStyle", typeof(FontStyle), typeof(InputPrompt),
            new UIPropertyMetadata(FontStyles.Italic));
        public static FontStyle GetFontStyle(DependencyObject obj) => (FontStyle)obj.GetValue(FontStyleProperty);
        public static void SetFontStyle(DependencyObject obj, FontStyle value) => obj.SetValue(FontStyleProperty, value);

        public static readonly DependencyProperty FontFamilyProperty =
            DependencyProperty.RegisterAttached("FontFamily", typeof(FontFamily), typeof(InputPrompt),
            new UIPropertyMetadata(new FontFamily("Arial")));
        public static FontFamily GetFontFamily(DependencyObject obj) => (FontFamily)obj.GetValue(FontFamilyProperty);
        public static void SetFontFamily(DependencyObject obj, FontFamily value) => obj.SetValue(FontFamilyProperty, value);

        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.RegisterAttached("FontSize", typeof(double), typeof(InputPrompt),
            new UIPropertyMetadata(12.0));
        public static double GetFontSize(DependencyObject obj) => (double)obj.GetValue(FontSizeProperty);
        public static void SetFontSize(DependencyObject obj, double value) => obj.SetValue(FontSizeProperty, value);

        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.RegisterAttached("Color", typeof(Brush), typeof(InputPrompt),
            new UIPropertyMetadata(Brushes.Gray));
        public static Brush GetColor(DependencyObject obj) => (Brush)obj.GetValue(ColorProperty);
        public static void SetColor(DependencyObject obj, Brush value) => obj.SetValue(ColorProperty, value);

        public static readonly DependencyProperty BackColorProperty =
            DependencyProperty.RegisterAttached("BackColor", typeof(Brush), typeof(InputPrompt),
            new UIPropertyMetadata(Brushes.Transparent));
        public static Brush GetBackColor(DependencyObject obj) => (Brush)obj.GetValue(BackColorProperty);
        public static void SetBackColor(DependencyObject obj, Brush value) => obj.SetValue(BackColorProperty, value);

        /// <summary>
        /// The only attached property here with a change callback, so an element gets prompt
        /// behaviour only once its Text is set to a value that differs from the empty-string
        /// default.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.RegisterAttached("Text", typeof(string), typeof(InputPrompt),
            new UIPropertyMetadata("", new PropertyChangedCallback(TextChanged)));
        public static string GetText(DependencyObject obj) => (string)obj.GetValue(TextProperty);
        public static void SetText(DependencyObject obj, string value) => obj.SetValue(TextProperty, value);

        /// <summary>
        /// Holds the element's adorner between calls. It is declared as Adorner, but GetAdorner
        /// casts to PromptAdorner, so only PromptAdorner instances may be stored here.
        /// </summary>
        internal static readonly DependencyProperty AdornerProperty =
            DependencyProperty.RegisterAttached("Adorner", typeof(Adorner), typeof(InputPrompt),
            new UIPropertyMetadata(null));
        internal static PromptAdorner GetAdorner(DependencyObject obj) => (PromptAdorner)obj.GetValue(AdornerProperty);
        internal static void SetAdorner(DependencyObject obj, Adorner value) => obj.SetValue(AdornerProperty, value);

        #endregion

        #region Private Functions

        /// <summary>
        /// Elements that are not FrameworkElements are ignored. Every other element gets the common
        /// handlers, plus a content handler if it is a TextBox or a ComboBox.
        /// </summary>
        private static void TextChanged(DependencyObject sender,
                                        DependencyPropertyChangedEventArgs e)
        {
            var element = sender as FrameworkElement;
            if (element is null)
                return;

            element.Loaded += (textBoxSender, args) => AddAdorner(textBoxSender);

            // When the element becomes visible, IsVisible is already true, so AddAdorner's
            // visibility check passes. When it becomes hidden, the adorner is removed from the
            // layer.
            element.IsVisibleChanged += (textBoxSender, args) =>
            {
                if ((bool)args.NewValue)
                    AddAdorner(textBoxSender);
                else
                    HideAdorner(textBoxSender);
            };

            // Focus loss re-adds the prompt. AddAdorner still returns early if the element has
            // content.
            element.LostFocus += (textBoxSender, args) => AddAdorner(textBoxSender);

            var textBox = element as TextBox;
            if (textBox is not null)
                textBox.TextChanged += (textBoxSender, args) =>
                {
                    var source = (TextBox)textBoxSender;
                    // Whitespace-only text counts as empty, matching the check in AddAdorner. For
                    // example, "  " shows the prompt and "a" hides it.
                    if (string.IsNullOrWhiteSpace(source.Text))
                        AddAdorner(source);
                    else
                        HideAdorner(source);
                };

            var comboBox = element as ComboBox;
            if (comboBox is not null)
                comboBox.SelectionChanged += (comboBoxSender, args) =>
                {
                    var source = (ComboBox)comboBoxSender;
                    // A SelectedIndex of -1 means nothing is selected, so the prompt is shown.
                    if (source.SelectedIndex < 0)
                        AddAdorner(source);
                    else
                        HideAdorner(source);
                };
        }

        /// <summary>
        /// Adapts the object sender from the event handlers. Every handler passes the element it
        /// was attached to, so the cast holds.
        /// </summary>
        private static void AddAdorner(object element)
        {
            var textBox = (FrameworkElement)element;
            AddAdorner(textBox, GetText(textBox)); ;
        }

        private static void AddAdorner(FrameworkElement element, string text)
        {
            // These guards repeat the emptiness checks so that the Loaded, visibility and focus
            // paths never draw the prompt over content or on a hidden or disabled element.
            if (!element.IsVisible)
                return;

            if (!element.IsEnabled)
                return;

            var tb = element as TextBox;
            if (tb is not null && !string.IsNullOrWhiteSpace(tb.Text))
                return;

            var cb = element as ComboBox;
            if (cb is not null && cb.SelectedIndex >= 0)
                return;

            // The layer is null when no adorner layer exists above the element, for example before
            // it is loaded. In that case nothing happens, and the Loaded handler retries later.
            var layer = AdornerLayer.GetAdornerLayer(element);
            if (layer is not null)
            {
                var adorner = GetAdorner(element);
                // The adorner is created and stored on the first call. Later calls reuse it and
                // call ShowAdorner on it.
                if (adorner is null)
                {
                    adorner = new PromptAdorner(element, text);
                    SetAdorner(element, adorner);
                }
                else
                    adorner.ShowAdorner();

                // GetAdorners returns null when the element has no adorners. The Contains check
                // keeps the same adorner from being added twice, for example when Loaded and
                // LostFocus both fire.
                var adorners = layer.GetAdorners(element);
                if (adorners is null)
                    layer.Add(adorner);
                else
                    if (!adorners.Contains(adorner))
                    layer.Add(adorner);
            }
        }

        /// <summary>
        /// Removes the adorner from the layer but leaves it in the attached property, so the next
        /// AddAdorner call re-adds the same instance.
        /// </summary>
        internal static void HideAdorner(object adornedElement)
        {
            var element = adornedElement as FrameworkElement;

            var layer = AdornerLayer.GetAdornerLayer(element);
            if (layer is not null)
            {
                var adorner = GetAdorner(element);
                if (adorner is not null)
                    layer.Remove(adorner);
            }
        }

        #endregion
    }
}
