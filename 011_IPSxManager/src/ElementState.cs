using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace IPSxManager
{
    /// <summary>
    /// The kept values of one element's properties set through PropertyState; a value written from the UI is also kept
    /// in ElementStateOperations.Persistency under the element's Uid.
    /// </summary>
    public class ElementState
    {
        internal readonly Dictionary<DependencyProperty, object> Values = new Dictionary<DependencyProperty, object>();

        public ElementState(DependencyObject target)
        {
            Target = target;
        }

        /// <summary>The element (the source of its properties' bindings).</summary>
        public DependencyObject Target { get; set; }

        public void UpdateValue(DependencyProperty property, object value)
        {
            Values[property] = value;
            if (ElementStateOperations.Persistency != null && Target is UIElement element && !string.IsNullOrEmpty(element.Uid))
                ElementStateOperations.Persistency.Update(element.Uid, property.Name, PropertyValueConverter.ConvertToString(Target.GetType(), property, value));
        }
    }

    /// <summary>The elements' states: values added, read, and the bindings that show them.</summary>
    public static class ElementStateOperations
    {
        private static readonly ConditionalWeakTable<DependencyObject, ElementState> States = new ConditionalWeakTable<DependencyObject, ElementState>();

        /// <summary>The saved states (and the navigator's saved selection); none until the host loads them.</summary>
        internal static Persistency Persistency { get; set; }

        public static bool HasPropertyValue(DependencyObject target, DependencyProperty property)
        {
            return States.TryGetValue(target, out var state) && state.Values.ContainsKey(property);
        }

        /// <summary>Adds the property's value: the saved one under the element's Uid if there is one, else value.</summary>
        public static void AddPropertyValue(DependencyObject target, DependencyProperty property, object value)
        {
            var uid = (target as UIElement)?.Uid;
            if (Persistency != null && !string.IsNullOrEmpty(uid) && Persistency.Contains(uid, property.Name))
                value = PropertyValueConverter.ConvertFromString(target.GetType(), property, Persistency.GetValue(uid, property.Name));
            States.GetValue(target, t => new ElementState(t)).Values[property] = value;
        }

        public static object GetPropertyValue(DependencyObject target, DependencyProperty property)
        {
            return States.GetValue(target, t => new ElementState(t)).Values[property];
        }

        public static Binding CreateBinding(DependencyObject target, DependencyProperty property)
        {
            var state = States.GetValue(target, t => new ElementState(t));
            return new Binding("Target")
            {
                Source = state,
                Mode = BindingMode.TwoWay,
                Converter = new PropertyValueConverter { State = state, Target = target, Property = property }
            };
        }
    }
}
