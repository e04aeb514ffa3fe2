/*
 * Proposes a unique name for saving a project under a new name and shows whether the current name
 * is valid. The constructor starts from the project's display name, appends a digit if it does not
 * end with one, and increments the last digit until Project.IsValidName accepts the name. Every
 * DisplayName assignment revalidates and refreshes the error icon and text.
 */
using System.Text.RegularExpressions;
using System.Windows;
using IPSxCore;
using CyvaTixApi;

namespace RenvaVel
{
    public partial class SaveAsControl : EditableControl
    {
        public string displayName;

        public string ErrorMessage;
        public bool onError;

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
                // Validation runs on every assignment, so the error display follows each change.
                IsValid();
            }
        }

        public SaveAsControl(Project project)
        {
            InitializeComponent();

            // InitializeComponent must run first because the setter's validation updates the error
            // controls.
            DisplayName = project.DisplayName.Clone() as string;

            Regex regx = new Regex(@"[0-9]+");
            string lastChar = DisplayName.Substring(DisplayName.Length - 1);
            // Example: "Plant" becomes "Plant1".
            if (!regx.Match(lastChar).Success)
                DisplayName = DisplayName + 1;

            // Only the final character is incremented: "Plant1" tries "Plant2", "Plant9" becomes
            // "Plant10", and the trailing 0 then gives "Plant11".
            while (!IsValid())
            {
                lastChar = DisplayName.Substring(DisplayName.Length - 1);
                DisplayName = DisplayName.Substring(0, displayName.Length - 1);
                DisplayName = DisplayName + (int.Parse(lastChar) + 1);
            }

            this.DataContext = this;
        }

        void refresh()
        {
            this.imgNameInvalid.ToolTip = ErrorMessage;
            this.TxtInvalid.Text = ErrorMessage;
            this.imgNameInvalid.Visibility = onError ? Visibility.Visible : Visibility.Collapsed;
        }

        public override bool IsValid()
        {
            // ErrorMessage receives the reason a name is rejected, and refresh shows it.
            bool res = Project.IsValidName(DisplayName, out ErrorMessage);
            onError = !res;
            refresh();
            return res;
        }
    }
}
