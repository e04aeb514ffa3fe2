/*
 * Shows or hides a shared properties panel when a mouse button is released over a marked control.
 * SetHasProperties stores the HasProperties attached value on a FrameworkElement and subscribes it
 * to MouseUp, and the handler reads that flag back. The static Host, Splitter and Parent are
 * shared by every marked control. Clicks do nothing until Host is set, while Splitter and Parent
 * are optional.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RenvaVel
{
    /// <summary>
    /// Extension adding properties to UIElements.
    /// 
    /// </summary>
    public static class UIElementPropertiesExtension
    {
        /// <summary>
        /// Gets or sets the parent.
        /// 
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        public static FrameworkElement Parent { private get; set; }

        /// <summary>
        /// Gets or sets the grid split.
        /// 
        /// </summary>
        /// <value>
        /// The splitter.
        /// </value>
        public static GridSplitter Splitter { private get; set; }

        /// <summary>
        /// Each call adds another MouseUp handler, so calling this twice on one control makes the
        /// handler run twice per click.
        /// </summary>
        public static void SetHasProperties(FrameworkElement control, bool value)
        {
            control.MouseUp += control_MouseUp;
            control.SetValue(HasProperties, value);
        }

        private static void control_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (Host != null)
            {
                // The flag read here is the value passed to SetHasProperties for the clicked
                // control.
                if (GetHasProperties(sender as FrameworkElement))
                {
                    var visibility = Visibility.Visible;
                    // Empty Host content means there is nothing to show, so the splitter and
                    // parent are collapsed below instead.
                    if (Host.Content == null)
                    {
                        visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        (Host.Content as UIElement).Visibility = visibility;
                        Host.Visibility = Visibility.Visible;
                    }
                    if (Splitter != null)
                        Splitter.Visibility = visibility;
                    if (Parent != null)
                        Parent.Visibility = visibility;

                    // In the collapsed case Host itself is left untouched and the ancestor walk is
                    // skipped.
                    if (visibility.Equals(Visibility.Collapsed)) return;
                    var parent = Host.Parent as FrameworkElement;
                    // Content was set to Visible just above, so for FrameworkElement content this
                    // check passes and the loop runs.
                    if ((Host.Content as FrameworkElement).Visibility == visibility)
                    {
                        // Walks Host's logical parents up to the root, making each visible so the
                        // panel is not hidden by a collapsed container.
                        while (parent != null)
                        {
                            parent.Visibility = visibility;
                            parent = parent.Parent as FrameworkElement;
                        }
                    }
                }
                else
                {
                    // A control marked false hides the whole Host, but leaves Splitter and Parent
                    // as they were.
                    if (Host != null) Host.Visibility = Visibility.Collapsed;
                }
            }
        }


        /// <summary>
        /// Gets the has properties.
        /// 
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>has properties.</returns>
        public static bool GetHasProperties(FrameworkElement control)
        {
            return (bool)control.GetValue(HasProperties);
        }

        /// <summary>
        /// Gets or sets the host.
        /// 
        /// </summary>
        /// <value>
        /// The host.
        /// </value>
        public static ContentControl Host { get; set; }

        /// <summary>
        /// The has properties property
        /// 
        /// </summary>
        public static readonly DependencyProperty HasProperties =
            DependencyProperty.RegisterAttached("HasProperties", typeof(bool), typeof(FrameworkElement), new FrameworkPropertyMetadata(null));
    }
}
