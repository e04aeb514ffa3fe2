/*
 * Template selector that returns the configured Template for every item, whatever the item or
 * container.
 */
using System.Windows.Controls;
using System.Windows;

namespace IPSxDesigner
{
	public class DestinationTemplateSelector : DataTemplateSelector
	{
		public DataTemplate Template { get; set; }
		public DataTemplate DummyTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			return Template;
		}
	}
}
