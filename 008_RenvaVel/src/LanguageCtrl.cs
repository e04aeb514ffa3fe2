/*
 * Wraps a ComboBox and a Button that pick a project language. A pair is either primary or
 * secondary. For a primary pair, UpdateControl only sets whether the button is enabled. For a
 * secondary pair, both controls are shown or collapsed according to ShowCtrl, which SetCbxLanguage
 * sets. ComboBox and Button must be assigned before any method or property is used, and
 * SelectedLanguage reports a secondary's choice only while that pair is shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RenvaVel
{
    internal class LanguageCtrl
    {
        public ComboBox ComboBox { get; set; }
        public Button Button { get; set; }
        /// <summary>
        /// Set to true only when SetCbxLanguage finds a matching language, and to false when it
        /// clears the selection.
        /// </summary>
        public bool ShowCtrl { get; set; }
        public bool Primary { get; set; }

        public void SetCbxDefaultLanguage()
        {
            // Takes the first item only if ItemsSource is an IEnumerable of ProjectLanguage. An
            // empty or differently typed source leaves the selection and ShowCtrl unchanged.
            ProjectLanguage? language = (ComboBox.ItemsSource as IEnumerable<ProjectLanguage>)?.FirstOrDefault();
            if (language is null)
                return;

            SetCbxLanguage(language.Id);
        }

        public void SetCbxLanguage(int languageId)
        {
            // With no items, the method returns without touching the selection or ShowCtrl.
            if (ComboBox.ItemsSource is null)
                return;

            // For example, IdNone clears the selection and hides the pair. An id found in the
            // items selects it and shows the pair. An id that is not found also clears and hides.
            if (languageId == ProjectLanguage.IdNone)
            {
                ComboBox.SelectedItem = null;
                ShowCtrl = false;
                return;
            }

            foreach (ProjectLanguage language in ComboBox.ItemsSource)
            {
                if (language.Id == languageId)
                {
                    ComboBox.SelectedItem = language;
                    ShowCtrl = true;
                    return;
                }
            }

            ComboBox.SelectedItem = null;
            ShowCtrl = false;
        }

        /// <summary>
        /// Update languages without changing 'ShowCtrl'.
        /// </summary>
        public void UpdateLanguages()
        {
            ComboBox.ItemsSource = ProjectLanguage.GetLanguages(false);
        }

        public void UpdatePrimary(bool anyHidden)
        {
            // The caller computes anyHidden, so the primary button is enabled only while some pair
            // is hidden.
            Button.IsEnabled = anyHidden;
        }

        public void UpdateSecondaries()
        {
            Visibility visibility = ShowCtrl ? Visibility.Visible : Visibility.Collapsed;
            ComboBox.Visibility = visibility;
            Button.Visibility = visibility;
        }

        public void UpdateControl(bool anyHidden)
        {
            if (Primary)
                UpdatePrimary(anyHidden);
            else
                UpdateSecondaries();
        }

        public int SelectedLanguagePrivate
        {
            // Returns IdNone when nothing is selected or the selected item is not a
            // ProjectLanguage.
            get => (ComboBox.SelectedItem as ProjectLanguage)?.Id ?? ProjectLanguage.IdNone;
        }

        public int SelectedLanguage
        {
            // A hidden secondary returns IdNone even if its combo still holds a selection. A
            // primary always returns its combo's value.
            get => (Primary || ShowCtrl) ? SelectedLanguagePrivate : ProjectLanguage.IdNone;
        }
    }
}
