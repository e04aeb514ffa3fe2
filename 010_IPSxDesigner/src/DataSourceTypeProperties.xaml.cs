/*
 * Shows and edits one DataSourceType: after construction, Initialize hands the object to the name
 * box and to the control's data bindings, then places the settings editor built from it into the
 * Settings host.
 */
#region Using Directives

using RenvaVel;
using CyvaTixApi;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace IPSxDesigner
{
    public partial class DataSourceTypeProperties : UserControl
    {
        #region Private Data Members

        private DataSourceType DataSourceType;

        #endregion

        #region Constructors

        public DataSourceTypeProperties()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public void Initialize(DataSourceType DataSourceType)
        {
            this.DataSourceType = DataSourceType;

            txtName.Object = DataSourceType;
            DataContext = DataSourceType;

            // The settings editor is rebuilt on every call, replacing any content from an earlier
            // Initialize.
            Settings.Content = DataSourceType.Settings.CreateUserInterface(null);
        }

        #endregion
    }
}
