/*
 * WPF editor for ODBC settings. It lists the machine's system data source names, edits the query
 * expression and previews the query's first-column values. The constructor fills DataSources
 * before binding, connects the expression editor to settings.Sql and runs one preview. Test reruns
 * the preview.
 */
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for DataSourceOdbcControl.xaml
    /// </summary>
    public partial class DataSourceOdbcControl : EditableControl
    {
        public DataSourceOdbcSettings Settings { get; }

        public ObservableCollection<string> DataSources { get; } = new ObservableCollection<string>();

        private string _values;
        public string Values
        {
            get { return _values; }
            set { _values = value; OnPropertyChanged("Values"); }
        }

        public DataSourceOdbcControl(DataSourceOdbcSettings settings)
        {
            // Runs before InitializeComponent so the list is already filled when the XAML binds to
            // it.
            EnumDataSources();

            InitializeComponent();
            DataContext = this;

            Settings = settings;

            // Sql here is the XAML expression editor; the sample shows that a query must be
            // written as a quoted string literal.
            Sql.AllowsEmpty = false;
            ObservableCollection<ExpressionSample> samples = new ObservableCollection<ExpressionSample>()
            {
                new ExpressionSample("", "\"SELECT * FROM Table1\"")
            };
            Sql.Samples = samples;

            if (settings != null)
            {
                Sql.Expression = settings.Sql;
            }

            if (_expressionChanged == null)
            {
                _expressionChanged = new System.EventHandler(ExpressionChanged);
            }
            Sql.ExpressionChanged += this._expressionChanged;

            UpdateValues();
        }

        private readonly System.EventHandler _expressionChanged;
        private void ExpressionChanged(object sender, System.EventArgs e)
        {
            if (Settings == null)
            {
                return;
            }

            // HasError is the negation of IsValid, so this can only clear IsValid; a successful
            // query in UpdateValues sets it again.
            Settings.IsValid = !Settings.HasError && !Settings.Sql.HasError;
        }

        private void EnumDataSources()
        {
            // https://docs.microsoft.com/en-us/sql/odbc/reference/odbc-api-reference
            IntPtr henv = IntPtr.Zero;
            int rc = OdbcWrapper.SQLAllocEnv(ref henv);

            // If the environment cannot be allocated, the list stays empty, without even the blank
            // first entry.
            if (rc == -1)
            {
                return;
            }

            var serverName = new StringBuilder(1024);    // Out parameter
            var description = new StringBuilder(1024);   // Out parameter
            short lenDescription = 0;
            short lenServerName = 0;
            const ushort SQL_FETCH_FIRST_SYSTEM = 32;
            const ushort SQL_FETCH_NEXT = 1;

            rc = OdbcWrapper.SQLDataSources(henv, SQL_FETCH_FIRST_SYSTEM,
                serverName, (short)serverName.Capacity, ref lenServerName,
                description, (short)description.Capacity, ref lenDescription);

            // The blank first entry leaves room for a connection string that uses no DSN.
            DataSources.Add(string.Empty);
            // Any return other than 0 ends the loop; each name is added with a "dsn=" prefix,
            // ready to use in a connection string.
            while (rc == 0)        // SQL_SUCCESS
            {
                DataSources.Add("dsn=" + serverName);
                rc = OdbcWrapper.SQLDataSources(henv, SQL_FETCH_NEXT, serverName, (short)serverName.Capacity,
                    ref lenServerName, description, (short)description.Capacity, ref lenDescription);
            }
        }

        private void UpdateValues()
        {
            if (Settings == null)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();

            // Runs the query through the provider, so with caching on an unchanged query is
            // answered from the cache. Values are joined one per line.
            var i = Settings.GetValuesProvider("");
            if (i is DataSourceValuesProvider)
            {
                foreach (string value in (i as DataSourceValuesProvider).Values)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("\n");
                    }

                    sb.Append(value);
                }
            }

            Values = sb.ToString();

            // When the query fails, the value preview is hidden rather than left showing an empty
            // list.
            lblValues.Visibility = Settings.HasError ? Visibility.Collapsed : Visibility.Visible;
            txtValues.Visibility = Settings.HasError ? Visibility.Collapsed : Visibility.Visible;
        }

        private void TestClick(object sender, System.Windows.RoutedEventArgs e)
        {
            UpdateValues();
        }

        #region EditableControl

        public override void EndEdit()
        {
            if (Core.Context != null)
            {
                Core.Context.UpdateDataContext();
            }
        }

        #endregion
    }
}
