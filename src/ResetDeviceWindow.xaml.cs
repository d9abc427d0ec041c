using System.Windows;

namespace SNMPDiagWPF
{
    /// <summary>
    /// Asks for the device's password, then reboots it through the view model.
    /// </summary>
    public partial class ResetDeviceWindow : Window
    {
        public int DevID { get; set; }

        public ResetDeviceWindow()
        {
            InitializeComponent();
        }

        private void Reboot_Click(object sender, RoutedEventArgs e)
        {
            var model = (ViewModel)DataContext;
            model.Password = PasswordText.Password;
            model.ResetDevice(DevID);
            Close();
        }
    }
}
