using System;
using System.Windows;

namespace SNMPDiagWPF
{
	public partial class ExportLog : Window
	{
		public ExportLog()
		{
			InitializeComponent();
            // Base raises this event statically; the sender's text is shown as the current tab
            // name.
            Base.OnSetTabNameProgress += ExportLog_OnSetTabNameProgress;
            // A closed window cannot be shown again, so it lets go of the static event.
            Closed += (s, e) => Base.OnSetTabNameProgress -= ExportLog_OnSetTabNameProgress;
        }

        private void ExportLog_OnSetTabNameProgress(object sender, EventArgs e)
        {
            TabNameProgress.Text = sender.ToString();
        }
    }
}
