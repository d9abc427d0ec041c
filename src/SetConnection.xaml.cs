using System.Windows;

namespace SNMPDiagWPF
{
    /// <summary>
    /// Edits the SNMP community, Base.Community.
    /// </summary>
    public partial class SetConnection : Window
    {
        public SetConnection()
        {
            InitializeComponent();
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
