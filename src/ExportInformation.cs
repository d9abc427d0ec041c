/*
 * Builds an RTF report from the view model, asks the user for a target file and saves the report
 * there. The report is created before the dialog opens, so a cancelled dialog discards it.
 */
using System;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using SNMPDiagWPF.Properties;
using Localization = SNMPDiagWPF.Properties.Localization;


namespace SNMPDiagWPF
{
    public static class ExportInformation
    {
        public static System.Windows.Controls.ItemCollection AllTabsItems;

        public static void ExportAllParam(ViewModel model)
        {
            try
            {
                SnmpReport snmpReport = new SnmpReport();
                snmpReport.Init(model);
                snmpReport.Create();
                // The default name uses CommonInfo.FullName with any "?" replaced, plus a
                // timestamp with dots in place of colons, which Windows file names do not allow.
                SaveFileDialog saveDialog = new SaveFileDialog
                {
                    Filter = "RichTextFormat|*.rtf",
                    Title = "Save report",
                    FileName = "Report " + CommonInfo.FullName.Replace("?", "serial number not set") + "-" + DateTime.Now.ToString("dd.MM.yyyy HH.mm.ss"),
                    AddExtension = true
                };
                // A cancelled dialog writes nothing.
                if (saveDialog.ShowDialog() != true) return;
                snmpReport.SaveRtf(saveDialog.FileName);
            }
            catch (Exception ex)
            {
                // Any failure while building or saving is shown; device id 34 (ECIT) gets its own
                // message.
                if (CommonInfo.DevId.Equals((int)DeviceID.ecit))
                    MessageBox.Show(Localization.EcitReportSaveMessage);
                else
                    MessageBox.Show(ex.Message, Localization.SaveReportFileFailed, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
