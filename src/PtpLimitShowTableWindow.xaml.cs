using System.Collections.Generic;
using System.Windows;

namespace SNMPDiagWPF
{
    /// <summary>
    /// Lists the GPS-PTP deltas that went over the limit.
    /// </summary>
    public partial class PtpLimitShowTableWindow : Window
    {
        public PtpLimitShowTableWindow(List<GpsPtpLimitItem> items)
        {
            InitializeComponent();
            LimitGrid.ItemsSource = items;
        }
    }
}
