using System.Windows;

namespace RenvaVel
{
    public partial class ExpressionControl
    {
        public static readonly DependencyProperty XPathReferencesVisibleProperty =
            DependencyProperty.Register("XPathReferencesVisible", typeof(bool), typeof(ExpressionControl));

        public static readonly DependencyProperty ExpressionReferencesTemplateProperty =
            DependencyProperty.Register("ExpressionReferencesTemplate", typeof(string), typeof(ExpressionControl));

        /// <summary>The references of the page (Image.BatchCurrent...) are offered.</summary>
        public bool XPathReferencesVisible
        {
            get => (bool)GetValue(XPathReferencesVisibleProperty);
            set => SetValue(XPathReferencesVisibleProperty, value);
        }

        /// <summary>The references offered, one a line.</summary>
        public string ExpressionReferencesTemplate
        {
            get => (string)GetValue(ExpressionReferencesTemplateProperty);
            set => SetValue(ExpressionReferencesTemplateProperty, value);
        }
    }
}
