/*
 * Print preview control bound to an OutputPrinterSettings through its DataContext. It fits the
 * document to one page across the first time a page finishes paginating, and allows accept, cancel
 * and the printer properties command only while Settings.IsReady is true.
 */
namespace DraneTia
{
    using RenvaVel;
    using IPSxCore;
    using System.Printing;
    using System.Windows;
    using System.Windows.Annotations;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using WPFLocalizeExtension.Engine;


    public partial class OutputPrinterPreview : EditableControl
    {
        /// <summary>
        /// Ensures the one-page fit runs only once, so later page loads leave the user's zoom
        /// alone.
        /// </summary>
        bool init;

        public OutputPrinterSettings Settings
        {
            get
            {
                return DataContext as OutputPrinterSettings;
            }
            set
            {
                DataContext = value;
            }
        }

        public OutputPrinterPreview(OutputPrinterSettings settings)
        {
            // The DataContext is set before InitializeComponent, so the XAML bindings resolve
            // against the settings when they load.
            Settings = settings;
            InitializeComponent();
            CommandBindings.Add(new CommandBinding(Commands.PrinterProperties.Command, PrinterPropertiesCmd_Executed, PrinterPropertiesCmd_CanExecute));
            // Subscribing to the paginator is the only way the first-page fit gets triggered.
            documentViewer.Document.DocumentPaginator.GetPageCompleted += new GetPageCompletedEventHandler(DocumentPaginator_GetPageCompleted);
        }

        void DocumentPaginator_GetPageCompleted(object sender, GetPageCompletedEventArgs e)
        {
            if (!init)
            {
                init = true;
                documentViewer.FitToMaxPagesAcross(1);
                documentViewer.UpdateLayout();
            }
        }

        void PrinterPropertiesCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = Settings.IsReady;
        }

        void PrinterPropertiesCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Settings.ShowPrinterSettings(this);
        }

        public override bool CanAccept()
        {
            return Settings.IsReady;
        }

        public override bool CanCancel()
        {
            return Settings.IsReady;
        }
    }
}
