using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace RenvaVel
{
    /// <summary>Draws InputPrompt's grey prompt text over an empty text box or combo box.</summary>
    internal class PromptAdorner : Adorner
    {
        private readonly string _text;

        public PromptAdorner(UIElement adornedElement, string text) : base(adornedElement)
        {
            _text = text;
            IsHitTestVisible = false;
        }

        public void ShowAdorner() => Visibility = Visibility.Visible;

        public void HideAdorner() => Visibility = Visibility.Collapsed;

        protected override void OnRender(DrawingContext drawingContext)
        {
            var element = AdornedElement as System.Windows.Controls.Control;
            var formatted = new FormattedText(_text ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface(element?.FontFamily ?? SystemFonts.MessageFontFamily, FontStyles.Italic, FontWeights.Normal, FontStretches.Normal),
                element?.FontSize ?? SystemFonts.MessageFontSize, Brushes.Gray);
            drawingContext.DrawText(formatted, new Point(4, 2));
        }
    }
}
