/*
 * Rebuilds the application theme. It loads a named style dictionary and the icon dictionary from
 * the IPSxResources assembly, overrides four color keys in the style with one primary color, and
 * merges both into Application.Current.Resources. The primary color is SystemVariables.ThemeColor
 * for the listed product and assembly names, otherwise the current user's ThemeColor, otherwise a
 * default. The chosen color is also stored in SystemVariables.UserColor.
 */
using IPSxCore;
using IPSxCore.Extensions;
using System;
using System.Windows;
using System.Windows.Media;

namespace CyvaTixApi
{
    public static class Theme
    {
        public static void Apply(string name = "RibbonLightStyle", float correctionFactor = -0.3f)
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary
            {
                Source = new Uri("/IPSxResources;component/Styles/Common/" + name + ".xaml", UriKind.RelativeOrAbsolute)
            };

            Application.Current.Resources.MergedDictionaries.Remove(resourceDictionary);
            ResourceDictionary iconDictionary = new ResourceDictionary
            {
                Source = new Uri("/IPSxResources;component/Icons/all.xaml", UriKind.RelativeOrAbsolute)
            };

            Application.Current.Resources.MergedDictionaries.Remove(iconDictionary);
            // Default color when neither branch below applies.
            Color color = Color.FromRgb(0, 151, 166);
            // Exact, case-sensitive string comparisons, so both spellings of the xTract product
            // name are listed separately.
            if (SystemVariables.ApplicationName == "beltaRix Capture powered by IRISPowerscan 12" || SystemVariables.ApplicationName == "IRISPowerscan Express" || SystemVariables.ApplicationName == "IRISPowerscan for xTract" || SystemVariables.ApplicationName == "IRISPowerscan for Xtract" || SystemVariables.AssemblyName == "beltaRix Capture" || SystemVariables.IRISmart() || SystemVariables.AssemblyName == "IPSxForXtract")
            {
                color = SystemVariables.ThemeColor;
            }
            else if (ProjectManager.CurrentUser != null)
            {
                color = ProjectManager.CurrentUser.ThemeColor;
            }

            SystemVariables.UserColor = color;
            // Each key is removed before Add because ResourceDictionary.Add throws on a key
            // already defined in the loaded XAML.
            resourceDictionary.Remove("PrimaryColor");
            resourceDictionary.Add("PrimaryColor", color);
            resourceDictionary.Remove("SecondaryColor");
            // Derived from the primary color by GetSecondaryColor using correctionFactor, which
            // defaults to -0.3.
            resourceDictionary.Add("SecondaryColor", color.GetSecondaryColor(correctionFactor));
            resourceDictionary.Remove("ListHighlightColorBase");
            resourceDictionary.Add("ListHighlightColorBase", color);
            resourceDictionary.Remove("OuterBorderColorBase_Focused");
            resourceDictionary.Add("OuterBorderColorBase_Focused", color);
            // Added last, so for shared keys these override earlier merged dictionaries. The style
            // dictionary goes in before the icon dictionary.
            Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
            Application.Current.Resources.MergedDictionaries.Add(iconDictionary);
        }
    }
}
