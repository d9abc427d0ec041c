using System.ComponentModel;
using System.Windows;

namespace SNMPDiagWPF
{
    /// <summary>
    /// The main window: creates the view model on the UI thread and hands its tabs to the readers.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly ViewModel model;

        public MainWindow()
        {
            InitializeComponent();
            model = new ViewModel();
            DataContext = model;
            ExportInformation.AllTabsItems = MainTabs.Items;
            Base.OnUpdateSatteliteTable += (sender, e) => { };
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            model.Current_CloseWindow();
        }
    }
}
