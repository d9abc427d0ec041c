using System.Windows.Controls;

namespace SNMPDiagWPF
{
    /// <summary>
    /// TCPTable.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TCPTable : UserControl
    {
        public TCPTable()
        {
            // Loads the XAML; TCPTableDataGrid stays null until this runs.
            InitializeComponent();
        }
    }
}
