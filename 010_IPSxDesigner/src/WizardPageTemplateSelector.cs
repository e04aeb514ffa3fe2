/*
 * Picks the real template for the selected wizard page and a placeholder template for unselected
 * pages. Items that aren't wizard pages also get the real template.
 */
using System.Windows;
using System.Windows.Controls;

namespace IPSxDesigner
{
    public class WizardPageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Template { get; set; }
        public DataTemplate DummyTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var wp = item as WizardPage;
            if (wp == null)
            {
                return Template;
            }
            if (wp.IsSelected == false)
            {
                return DummyTemplate;
            }
            return Template;
        }
    }
}
