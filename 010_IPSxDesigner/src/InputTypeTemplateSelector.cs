/*
 * Chooses a data template for list items: SelectTemplate returns the Template property for every
 * item, whatever the item or container.
 */
using System.Windows;
using System.Windows.Controls;

namespace IPSxDesigner
{
    public class InputTypeTemplateSelector: DataTemplateSelector
    {
        public DataTemplate Template { get; set; }
        public DataTemplate DummyTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return Template;
        }
    }
}
