/*
 * Runs a row of four language combo boxes: one primary box plus three optional boxes that can be
 * shown and hidden. It keeps their item lists consistent, so each box offers only languages
 * compatible with every other selection and not already picked elsewhere. User picks and the add
 * and delete clicks go through SelectionChanged, Add and Delete into ChangeSelection, which
 * rebuilds the lists from the changed box onward, and then LanguagesChanged is raised.
 * SetLanguages pushes values in from outside while keeping that event silent. ProjectLanguage
 * supplies the cached, alphabetically sorted language list and the compatibility tests.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace RenvaVel
{
    /// <summary>
    /// Interaktionslogik für LanguagesControl.xaml
    /// </summary>
    public partial class LanguagesControl
    {
        /// <summary>
        /// Slot 0 is the primary box and slots 1 to 3 are the optional boxes, matched by index to
        /// the delete and selection handlers below.
        /// </summary>
        private readonly LanguageCtrl[] _languageCtrls;
        private readonly int _languageCount;
        /// <summary>
        /// Reentrancy guard: while set, SelectionChanged ignores the selection events caused by
        /// code changing the lists or selections, and SetLanguages returns at once.
        /// </summary>
        private bool _updating;
        /// <summary>
        /// Set only inside SetLanguages, so the selection handlers it triggers still rebuild the
        /// dependent lists but do not raise LanguagesChanged.
        /// </summary>
        private bool _preventInvoke;

        /// <summary>
        /// Two-way by default, and any change of the value refreshes every slot through
        /// UpdateLanguages.
        /// </summary>
        public static readonly DependencyProperty HasBankingFontsProperty = DependencyProperty.Register("HasBankingFonts",
            typeof(bool), typeof(LanguagesControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (o, e) => { (o as LanguagesControl)?.UpdateLanguages(); }));

        public bool HasBankingFonts
        {
            get => (bool) GetValue(HasBankingFontsProperty);
            set => SetValue(HasBankingFontsProperty, value);
        }

        public event EventHandler LanguagesChanged;

        /// <summary>
        /// These four properties read each slot's SelectedLanguage by position.
        /// </summary>
        public int PrimaryLanguage => _languageCtrls[0].SelectedLanguage;

        public int SecondaryLanguage => _languageCtrls[1].SelectedLanguage;

        public int ThirdLanguage => _languageCtrls[2].SelectedLanguage;

        public int FourthLanguage => _languageCtrls[3].SelectedLanguage;

        public LanguagesControl()
        {
            // Set before InitializeComponent so the bindings created there use this control as
            // their source.
            DataContext = this;
            InitializeComponent();
            _languageCtrls = new[]
            {
                new LanguageCtrl
                {
                    ComboBox = cbxPrimaryLanguages,
                    Button = btnAddLanguage,
                    ShowCtrl = true,
                    Primary = true
                },
                new LanguageCtrl {ComboBox = cbxSecondaryLanguages, Button = btnDeleteSecondary},
                new LanguageCtrl {ComboBox = cbxThirdLanguages, Button = btnDeleteThird},
                new LanguageCtrl {ComboBox = cbxFourthLanguages, Button = btnDeleteFourth}
            };
            // Four here, and SetLanguages only accepts arrays of exactly this length.
            _languageCount = _languageCtrls.Length;
            UpdateLanguages();
        }

        private void UpdateLanguages()
        {
            foreach (var languageCtrl in _languageCtrls)
                languageCtrl.UpdateLanguages();
        }

        /// <summary>
        /// True when at least one slot has ShowCtrl cleared.
        /// </summary>
        private bool AnyHidden => Array.Exists(_languageCtrls, t => !t.ShowCtrl);

        private void UpdateControls()
        {
            var anyHidden = AnyHidden;
            foreach (var languageCtrl in _languageCtrls)
                languageCtrl.UpdateControl(anyHidden);
        }

        /// <summary>
        /// Returns without doing anything while another update runs, when the array length differs
        /// from the slot count, or when every value already matches. Otherwise the slots are
        /// refreshed with _updating set, so their selection events are swallowed. The values are
        /// then written with _updating cleared, while _preventInvoke keeps LanguagesChanged silent.
        /// </summary>
        public void SetLanguages(params int[] languages)
        {
            if (_updating)
                return;
            if (languages.Length != _languageCount)
                return;
            var change = false;
            for (var i = 0; i < _languageCount; i++)
            {
                // The loop stops at the first differing slot. Example: {A,B,None,None} against the
                // current {A,C,None,None} breaks at index 1 with change set to true.
                change = _languageCtrls[i].SelectedLanguagePrivate != languages[i];
                if (change)
                    break;
            }

            if (!change)
                return;

            _preventInvoke = true;
            _updating = true;
            UpdateLanguages();
            _updating = false;
            // Slot 0 is always written, while later slots are written only when their value
            // differs, and each is followed by a control refresh using the current hidden state.
            _languageCtrls[0].SetCbxLanguage(languages[0]);
            for (var i = 1; i < _languageCount; i++)
            {
                var languageCtrl = _languageCtrls[i];
                var language = languages[i];
                if (languageCtrl.SelectedLanguagePrivate == language)
                    continue;
                languageCtrl.SetCbxLanguage(language);
                languageCtrl.UpdateControl(AnyHidden);
            }

            // The primary is refreshed last, after every other slot is written, because AnyHidden
            // can change along the way.
            _languageCtrls[0].UpdateControl(AnyHidden);
            _preventInvoke = false;
        }

        /// <summary>
        /// Counts the languages that could still fill a new slot. It starts from all non-banking
        /// languages, and each selected language removes itself and every language not compatible
        /// with it; None slots are skipped. Example: with selections {A,None,None,None} and list
        /// {A,B,C}, where C is incompatible with A, the result is {B}, so the count is 1.
        /// </summary>
        private int AvailableLanguages()
        {
            var availableLanguages = new List<int>(ProjectLanguage.GetLanguages(false)
                .Select(l => l.Id));
            for (var i = 0; i < _languageCount; i++)
            {
                var selectedLanguage = _languageCtrls[i].SelectedLanguagePrivate;
                if (selectedLanguage == ProjectLanguage.IdNone)
                    continue;
                // Iterates over a copy because the list is changed inside the loop.
                foreach (var language in availableLanguages.ToArray())
                    if (!ProjectLanguage.IsCompatible(language, selectedLanguage))
                        availableLanguages.Remove(language);
                availableLanguages.Remove(selectedLanguage);
            }

            return availableLanguages.Count;
        }

        /// <summary>
        /// Does nothing when no language is left to add. Otherwise it shows the first hidden
        /// optional slot and lets ChangeSelection fill it with the first free compatible language.
        /// _updating keeps the resulting selection events from re-entering, and LanguagesChanged is
        /// raised once at the end.
        /// </summary>
        private void Add()
        {
            _updating = true;
            if (AvailableLanguages() == 0)
            {
                _updating = false;
                return;
            }

            // first hidden combo box:
            for (var i = 1; i < _languageCount; i++)
            {
                var languageCtrl = _languageCtrls[i];
                if (languageCtrl.ShowCtrl)
                    continue;
                languageCtrl.ShowCtrl = true;
                ChangeSelection(i, ProjectLanguage.IdNone);
                break;
            }

            UpdateControls();
            LanguagesChanged?.Invoke(this, null);
            _updating = false;
        }

        /// <summary>
        /// Hides the slot and resets it to None under _updating, so its own selection event does
        /// not trigger ChangeSelection.
        /// </summary>
        private void Delete(int index)
        {
            _updating = true;
            _languageCtrls[index].ShowCtrl = false;
            _languageCtrls[index].SetCbxLanguage(ProjectLanguage.IdNone);
            UpdateControls();
            LanguagesChanged?.Invoke(this, null);
            _updating = false;
        }

        /// <summary>
        /// An empty AddedItems, such as when a selection is cleared, counts as None, which makes
        /// ChangeSelection pick a replacement language.
        /// </summary>
        private void SelectionChanged(int currentIndex, SelectionChangedEventArgs e)
        {
            if (_updating)
                return;
            _updating = true;
            var selectedLanguage = e.AddedItems.Count > 0 ? ((ProjectLanguage) e.AddedItems[0]).Id : ProjectLanguage.IdNone;
            ChangeSelection(currentIndex, selectedLanguage);
            if (!_preventInvoke)
                LanguagesChanged?.Invoke(this, null);
            _updating = false;
        }

        /// <summary>
        /// Builds the intended selection of all slots with this slot replaced, and keeps the
        /// languages compatible with every selected one. When the new value is None, it fills this
        /// slot with the first such language, alphabetically, that no slot uses yet, and leaves
        /// None if none is free.
        /// </summary>
        private void ChangeSelection(int currentIndex, int selectedLanguage)
        {
            var selectedLanguages = new int[_languageCount];

            for (var i = 0; i < _languageCount; i++)
                selectedLanguages[i] = currentIndex == i
                    ? selectedLanguage
                    : _languageCtrls[i].SelectedLanguage;

            // IsCompatible skips selected entries equal to the candidate, so already chosen
            // languages stay in this list as long as they fit the others.
            var languages = new List<ProjectLanguage>();
            foreach (var projectLanguage in ProjectLanguage.GetLanguages(false))
                if (ProjectLanguage.IsCompatible(selectedLanguages, projectLanguage.Id))
                    languages.Add(projectLanguage);

            if (selectedLanguage == ProjectLanguage.IdNone)
            {
                foreach (var projectLanguage in languages)
                    if (!Array.Exists(selectedLanguages, language => language == projectLanguage.Id))
                    {
                        selectedLanguages[currentIndex] = projectLanguage.Id;
                        break;
                    }
            }

            // An auto-filled slot needs its own list rebuilt as well, while a user pick rebuilds
            // only the following slots. Example: a pick in slot 1 rebuilds slots 2 and 3, while
            // None in slot 1 rebuilds slots 1 to 3.
            var firstIndex = selectedLanguage == ProjectLanguage.IdNone ? currentIndex : currentIndex + 1;
            for (var i = firstIndex; i < _languageCount; i++)
            {
                var languageCtrl = _languageCtrls[i];
                var langs = new ObservableCollection<ProjectLanguage>();
                // Each slot offers the unused languages plus its own current one, so its selection
                // stays in its own list.
                foreach (var projectLanguage in languages)
                    if (!Array.Exists(selectedLanguages, language => language == projectLanguage.Id) ||
                        selectedLanguages[i] == projectLanguage.Id)
                        langs.Add(projectLanguage);
                languageCtrl.ComboBox.ItemsSource = langs;
                languageCtrl.SetCbxLanguage(selectedLanguages[i]);
                languageCtrl.UpdateSecondaries();
            }

            // Only a change in the primary slot needs the primary's extra refresh.
            if (currentIndex != 0)
                return;
            _languageCtrls[0].UpdatePrimary(AnyHidden);
        }

        #region events

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            Add();
        }

        private void btnDeleteSecondary_Click(object sender, RoutedEventArgs e)
        {
            Delete(1);
        }

        private void btnDeleteThird_Click(object sender, RoutedEventArgs e)
        {
            Delete(2);
        }

        private void btnDeleteFourth_Click(object sender, RoutedEventArgs e)
        {
            Delete(3);
        }

        private void cbxPrimary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChanged(0, e);
        }

        private void cbxSecondary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChanged(1, e);
        }

        private void cbxThird_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChanged(2, e);
        }

        private void cbxFourth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChanged(3, e);
        }

        #endregion events
    }

    /// <summary>
    /// A language entry with an id and a display name, plus static helpers for listing languages
    /// and testing compatibility.
    /// </summary>
    public class ProjectLanguage
    {
        /// <summary>
        /// Marker id for an empty slot, which the compatibility tests treat as matching nothing.
        /// </summary>
        public static int IdNone = 101;
        public static ProjectLanguage None = new ProjectLanguage(IdNone, string.Empty);

        /// <summary>
        /// The banking flag the cached list was built with; a call with the other flag rebuilds the
        /// cache.
        /// </summary>
        private static bool _hasBanking;
        private static ObservableCollection<ProjectLanguage> _languages;
        public int Id { get; }

        public string Name { get; }

        public ProjectLanguage(int id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Returns the cached collection while the flag is unchanged, and otherwise builds a new
        /// collection instance. Banking languages are included only when the flag is true, and
        /// further languages depend on activated features.
        /// </summary>
        public static IEnumerable<ProjectLanguage> GetLanguages(bool hasBanking = true)
        {
            if (_languages != null && _hasBanking == hasBanking)
                return _languages;
            _hasBanking = hasBanking;

            _languages = new ObservableCollection<ProjectLanguage>();

            foreach (var language in IdrsLanguage.Language.Functional)
            {
                if (IdrsLanguage.Language.IsBanking(language) && !_hasBanking)
                    continue;
                
                // Language 105 is kept only when the named feature is activated, and Asian and
                // Arabic languages are gated the same way below.
                if(language == 105 && !IPSxCore.Feature.IsActivated("IPS_10X_Hebrew"))
                    continue;

                if(IdrsLanguage.Language.IsAsian(language) && !IPSxCore.Feature.IsActivated("IPS_10X_Asian"))
                    continue;

                if(IdrsLanguage.Language.IsArabic(language) && !IPSxCore.Feature.IsActivated("IPS_10X_Arabic"))
                    continue;

                var inserted = false;
                var name = IdrsLanguage.Language.GetName(language);

                // Insertion sort by name, ignoring case. Example: with [Dutch, French], English
                // compares greater than Dutch and less than French, so it is inserted at index 1.
                // A name equal to an existing one goes after it, and a name after every entry is
                // appended.
                for (var i = 0; i < _languages.Count; i++)
                {
                    // alphabetical order
                    if (string.Compare(name, _languages[i].Name, StringComparison.InvariantCultureIgnoreCase) >= 0)
                        continue;
                    _languages.Insert(i, new ProjectLanguage(language, name));
                    inserted = true;
                    break;
                }

                if (!inserted)
                    _languages.Add(new ProjectLanguage(language, name));
            }

            return _languages;
        }

        /// <summary>
        /// True when languageId is compatible with each selected language, ignoring None entries
        /// and entries equal to languageId; an empty or all-None sequence gives true.
        /// </summary>
        public static bool IsCompatible(IEnumerable<int> selectedLanguages, int languageId)
        {
            var result = true;

            foreach (var selectedLanguage in selectedLanguages)
            {
                if (selectedLanguage != IdNone && selectedLanguage != languageId)
                    result &= IsCompatible(selectedLanguage, languageId);
            }

            return result;
        }

        /// <summary>
        /// A language is never compatible with None or with itself. Otherwise both the IDRSNET
        /// pairwise test and IsCompatibleWithHqocr must pass, with the ids cast directly to
        /// IDRSNET.Language values.
        /// </summary>
        public static bool IsCompatible(int first, int second)
        {
            return first != IdNone && second != IdNone &&
                   first != second &&
                   IDRSNET.CLngUtils.TestCompatibility((IDRSNET.Language) first, (IDRSNET.Language) second) &&
                   IdrsLanguage.Language.IsCompatibleWithHqocr(first, second);
        }
    }
}
