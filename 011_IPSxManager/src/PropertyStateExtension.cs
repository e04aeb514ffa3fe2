/*
 * A XAML markup extension that binds a dependency property to a value kept in the element state
 * store. The first time an object and property pair is seen, it seeds the store with Default,
 * converted from a string by the property's type converter. After that the stored value is used
 * and Default is ignored. Without a concrete target object and property, as inside templates, it
 * returns itself so WPF evaluates it later.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    //Extension to set/get dependency property state
    public class PropertyStateExtension : MarkupExtension
    {
        private string _default;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var valueProvider = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if (valueProvider == null)
            {
                return this;
            }
            var targetObject = valueProvider.TargetObject as DependencyObject;
            var targetProperty = valueProvider.TargetProperty as DependencyProperty;
            if (targetObject == null || targetProperty == null)
            {
                return this;
            }

            if (!ElementStateOperations.HasPropertyValue(targetObject, targetProperty))
            {
                // The converter is looked up for the target's runtime type. For example,
                // Default="True" on a bool property stores true.
                var value = PropertyValueConverter.ConvertFromString(targetObject.GetType(), targetProperty, Default);
                ElementStateOperations.AddPropertyValue(targetObject, targetProperty, value);
            }

            return ElementStateOperations.CreateBinding(targetObject, targetProperty).ProvideValue(serviceProvider);
        }

        public string Default
        {
            get { return _default; }
            set { _default = value; }
        }
    }
}
