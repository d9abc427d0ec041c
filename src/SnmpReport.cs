/*
 * Renders device diagnostic values into a WPF FlowDocument as a vertical stack of fixed-width
 * tables. Init starts a new document that holds one empty table and hands it to the rich text box.
 * CreateReport then fills that table with device, memory and synchronization rows through the
 * three-argument CreateTableColumns. For each visible tab whose Name matches a tbNames constant,
 * it appends more tables through the four-argument overload. That overload replaces ReportTable on
 * every call, so rows added after it go to the newest table, and it pads narrow tables with a
 * filler column up to MaxWidth.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SNMPDiagWPF
{
    /// <summary>
    /// Builds the diagnostic report as a FlowDocument made of stacked Tables, with one or more
    /// tables per section. The intended order is construct, then Init, then Create. Init has to run
    /// before Create. Neither constructor creates ReportTable or the document, and the
    /// parameterless one also leaves _viewModel null, while CreateReport reads both.
    /// </summary>
    internal class SnmpReport : DeviceReport
    {
        /// <summary>
        /// Public field read only by CreateReport, for the synchronization flags and the two PTP
        /// LAN row labels. Either constructor may set it, but Init assigns it again, so the value
        /// passed to Init is the one the report uses.
        /// </summary>
        public ViewModel _viewModel;
        /// <summary>
        /// Points at the newest table in the document. The three-argument CreateTableColumns adds
        /// columns to whatever table is here. The four-argument overload replaces it with a new
        /// table that is appended after the old one. Every header row reads
        /// ReportTable.Columns.Count from this field at the moment it is built. It stays null until
        /// Init runs.
        /// </summary>
        protected Table ReportTable;
        /// <summary>
        /// Target total width for tables built by the four-argument CreateTableColumns, in the
        /// device-independent pixels that GridLength(double) uses. Narrower tables are padded up to
        /// it with one filler column. Wider tables are left as they are: for example, 17 columns of
        /// 50 give 850. The three-argument overload never looks at it.
        /// </summary>
        protected float MaxWidth = 750;

        /// <summary>
        /// Stores the view model only. The document and ReportTable still have to come from Init
        /// before Create or CreateReport can run.
        /// </summary>
        public SnmpReport(ViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Leaves every field at its default. Init must supply the view model later, because
        /// CreateReport dereferences _viewModel when it reaches the UTCLOCALTIME check.
        /// </summary>
        public SnmpReport()
        {
        }

        /// <summary>
        /// Starts a fresh document that holds one empty table. CreateReport fills
        /// that table through the three-argument overload. Assigning a new Document drops whatever
        /// report was shown before. Calling Init before each Create therefore stops a second run
        /// from adding columns to the previous run's last table and appending a second report below
        /// the first.
        /// </summary>
        public void Init(ViewModel viewModel)
        {
            // Overwrites any view model given to the constructor, so a report built after this
            // call reads only this instance.
            _viewModel = viewModel;
            // The table starts with no columns and no row groups. The first call in CreateReport,
            // the three-argument CreateTableColumns, gives it two 300-wide columns and the first
            // row group. Without this assignment that call would dereference a null ReportTable.
            ReportTable = new Table();

            flowDocument = new FlowDocument();
            // Because the table is added first, the common-information section leads the document.
            // Each later section table is appended behind it by the four-argument overload, in the
            // order the tabs are visited.
            flowDocument.Blocks.Add(ReportTable);

            // The box receives the document while it is still empty. CreateReport then changes
            // this same FlowDocument instance by adding rows, columns and tables, so nothing has
            // to be reassigned once the report is complete.
            ReportRichTextBox.Document = flowDocument;
        }

        /// <summary>
        /// Overrides the base entry point by delegating straight to CreateReport. It does not call
        /// Init, so the caller supplies that step. If it is skipped, the first CreateTableColumns
        /// call meets a null ReportTable.
        /// </summary>
        public override void Create()
        {
            CreateReport();
        }

        /// <summary>
        /// Adds count equal columns to the table ReportTable already refers to, then attaches the
        /// row group. It never creates a table and never pads to MaxWidth. CreateReport calls it
        /// once with (2, 300), which gives two 300-wide columns, 600 in total, with no filler. A
        /// second call on the same table would add more columns to that table rather than start a
        /// new one.
        /// </summary>
        public virtual void CreateTableColumns(int count, int width, TableRowGroup currentRowGroup)
        {
            // A count of zero or less adds no columns, but the row group is still attached below.
            for (int i = 0; i < count; i++)
            {
                var tableColumn = new TableColumn();

                // GridLength built from a plain double is a fixed pixel width, so these columns do
                // not stretch with the window.
                tableColumn.Width = new GridLength(width);
                ReportTable.Columns.Add(tableColumn);
            }

            // The group is attached after the columns are set up. Rows that CreateReport adds to
            // it afterwards still show, because the group stays part of the table's RowGroups
            // rather than being copied.
            ReportTable.RowGroups.Add(currentRowGroup);
        }

        /// <summary>
        /// Starts a new table at the end of the document, makes it ReportTable, and builds
        /// ColumnCount + 1 columns. The first column is widthFirstColumn wide and each of the
        /// others is WidthColumn wide. A filler column follows if the sum is below MaxWidth, and
        /// then the row group is attached. Example (6, 15, 100): 15 + 6 × 100 = 615, the filler is
        /// 750 − 615 = 135, and the table has 8 columns.
        /// </summary>
        public virtual void CreateTableColumns(int ColumnCount, int widthFirstColumn, int WidthColumn, TableRowGroup currentRowGroup)
        {
            // Replacing the field points all later column counts and column additions at this new
            // table. The previous table keeps its columns and rows and stays in the document above
            // it.
            ReportTable = new Table();
            flowDocument.Blocks.Add(ReportTable);
            // Running sum of the fixed widths added below. It is compared with the float MaxWidth
            // after the loop to decide whether a filler column is needed.
            double totalWidth = 0;

            // The loop runs ColumnCount + 1 times, so ColumnCount counts only the columns after
            // the first. A call with ColumnCount 2 therefore builds three columns before any
            // filler.
            for (int i = 0; i < ColumnCount + 1; i++)
            {
                var tableColumn = new TableColumn();
                // Only index 0 takes the separate first width. List sections pass a narrow 15 here
                // for a numbering column, and key–value sections pass a wider label column.
                if (i == 0)
                {
                    tableColumn.Width = new GridLength(widthFirstColumn);
                }
                else
                {
                    tableColumn.Width = new GridLength(WidthColumn);
                }

                // Reads back the pixel value just assigned. For (2, 200, 250) the sum reaches 200
                // + 250 + 250 = 700.
                totalWidth += tableColumn.Width.Value;
                ReportTable.Columns.Add(tableColumn);
            }

            
            // The comparison is strict, so a table whose columns sum to exactly 750 gets no
            // filler. Sums above 750 are not trimmed: (14, 15, 58) gives 15 + 14 × 58 = 827 and
            // keeps that width.
            if (totalWidth < MaxWidth)
            {
                var tableColumn = new TableColumn();
                // The filler takes up the remaining width. For (2, 100, 100) the sum is 300, so
                // the filler is 450 and the table has four columns. Header rows that read
                // Columns.Count afterwards include this extra column.
                tableColumn.Width = new GridLength(MaxWidth - totalWidth);
                ReportTable.Columns.Add(tableColumn);
            }

            // Attaching the group last is what lets the caller fill it afterwards while the rows
            // still render inside this table.
            ReportTable.RowGroups.Add(currentRowGroup);
        }

        /// <summary>
        /// Builds the whole report: device information, memory and cycle times,
        /// time synchronization, and then one section per visible tab. Every value is read from
        /// CommonInfo, MemoryInfo, Base and the other sources at call time, so the report is a
        /// snapshot and does not follow later changes.
        /// </summary>
        public void CreateReport()
        {
            // This group goes into the table Init created. The common-information and
            // synchronization rows all end up in it.
            TableRowGroup currentRowGroup = new TableRowGroup();

            // The three-argument overload gives two 300-wide columns with no filler, so every
            // header row in this first section passes a column count of 2.
            CreateTableColumns(2, 300, currentRowGroup);

            // Each section title is framed by a spacer row, the title row and another spacer row.
            // The second argument is 10 for the spacers and 15 for the title, and the third is the
            // current table's column count.
            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
            // DateTime.Now is the local clock when the report is built. Interpolation formats it
            // with the current culture, so the stamp records when this snapshot was taken.
            currentRowGroup.Rows.Add(CreateHeaderRow($"{Properties.Localization.Commoninformation} {DateTime.Now}", 15, ReportTable.Columns.Count));
            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));

            // A verbatim interpolated string holding a single localized value yields that same
            // text. The row pairs the label with CommonInfo.Name as given.
            var row = CreateRow($@"{Properties.Localization.devicename}", CommonInfo.Name);
            currentRowGroup.Rows.Add(row);

            row = CreateRow($@"{Properties.Localization.serialnumber}", CommonInfo.SerialNumber);
            currentRowGroup.Rows.Add(row);

            row = CreateRow($@"{Properties.Localization.upoftime}", CommonInfo.UpOfTime);
            currentRowGroup.Rows.Add(row);

            row = CreateRow(Properties.Localization.firmwareversion, CommonInfo.Hardware);
            currentRowGroup.Rows.Add(row);

            row = CreateRow(Properties.Localization.description, CommonInfo.Description);
            currentRowGroup.Rows.Add(row);

            // The two memory rows appear only when the device reports memory status support.
            // Otherwise the section goes straight on to the cycle-time check or the
            // synchronization block.
            if (Base.IsSupportStatusMemory)
            {
                row = CreateRow(Properties.Localization.fastmemory, MemoryInfo.FastMemoryString);
                currentRowGroup.Rows.Add(row);

                row = CreateRow(Properties.Localization.slowmemory, MemoryInfo.SlowMemoryString);
                currentRowGroup.Rows.Add(row);
            }

            // The two cycle figures are turned into text with ToString, which uses the current
            // culture for any number formatting. They appear only when cycle timing is supported.
            if (Base.IsSupportTimeCycle)
            {
                row = CreateRow(Properties.Localization.DiagAverageMainCycle, MemoryInfo.DiagAverageMainCycle.ToString());
                currentRowGroup.Rows.Add(row);

                row = CreateRow(Properties.Localization.DiagMaxMainCycle, MemoryInfo.DiagMaxMainCycle.ToString());
                currentRowGroup.Rows.Add(row);
            }

            // The synchronization title rows still go into the first table's group, so device
            // information and synchronization share one two-column table.
            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
            // String.Format with no arguments still parses its text as a format string. A
            // localized title used this way must therefore not contain bare braces, or the call
            // throws FormatException.
            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(Properties.Localization.synhronization), 15, ReportTable.Columns.Count));
            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

            // Each view-model flag decides one block of rows, independent of the others. If every
            // flag is false, the synchronization title stands with no rows beneath it.
            if (_viewModel.UTCLOCALTIME)
            {
                row = CreateRow(Properties.Localization.UTCTime, SynhronizationInfo.DiagUTCtimeString);
                currentRowGroup.Rows.Add(row);

                row = CreateRow(Properties.Localization.LocalTime, SynhronizationInfo.DiagLocalTimeString);
                currentRowGroup.Rows.Add(row);
            }

            if (_viewModel.DATETIMESYNCH)
            {
                // The date and time row reads EncsBkv.UTCTime, not SynhronizationInfo, and is
                // controlled only by DATETIMESYNCH.
                row = CreateRow(Properties.Localization.datetimeencs2, EncsBkv.UTCTime);
                currentRowGroup.Rows.Add(row);
            }

            if (_viewModel.BKVSYNCH)
            {
                // This status comes from GnssInfo rather than SynhronizationInfo, yet it is still
                // switched by a view-model flag.
                row = CreateRow(Properties.Localization.bkvstatus, GnssInfo.GpsBkvSyncStatus);
                currentRowGroup.Rows.Add(row);
            }

            if (_viewModel.GPSENCSsynch)
            {
                // GPS synchronization status from SynhronizationInfo, shown only when GPSENCSsynch
                // is set.
                row = CreateRow(Properties.Localization.gpssynh, SynhronizationInfo.DiagGPSsynch);
                currentRowGroup.Rows.Add(row);
            }

            if (_viewModel.IEC101SYNCH)
            {
                row = CreateRow(Properties.Localization.protocol104, SynhronizationInfo.Diag103Synch);
                currentRowGroup.Rows.Add(row);
            }

            if (_viewModel.NTPSYNCH)
            {
                // NTP synchronization status, shown only when NTPSYNCH is set. It is the last row
                // of the first table.
                row = CreateRow(Properties.Localization.ntpprotocol, SynhronizationInfo.DiagNTPSynch);
                currentRowGroup.Rows.Add(row);
            }

            // Tabs are visited in the order AllTabsItems yields them, and that order becomes the
            // order of the section tables in the document. One tab can add several tables.
            foreach (TabItem tab in ExportInformation.AllTabsItems)
            {
                // Hidden and Collapsed tabs are both skipped, so only tabs currently shown to the
                // user add sections.
                if (tab.Visibility != Visibility.Visible)
                {
                    continue;
                }

                // Switch labels must be constants, so the tbNames members compared here are
                // constant strings. A visible tab whose Name matches no case adds nothing.
                var tabName = tab.Name;
                switch (tabName)
                {
                    case tbNames.iftab:
                        {
                            // A new group is created before the table here, so the three title
                            // rows below belong to the interfaces table and use its column count.
                            currentRowGroup = new TableRowGroup();

                            // (6, 15, 100) gives 15 + 600 = 615 plus a 135 filler, eight columns
                            // in all. The title rows therefore pass 8, while the heading and data
                            // rows fill only the first six cells.
                            CreateTableColumns(6, 15, 100, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(Properties.Localization.interfaces), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            // Column headings for the interface list. The "№" heading sits over
                            // the narrow 15-wide first column, which holds the interface index.
                            row = new TableRow();
                            row.Cells.Add(CreateCell("№"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.description}"));
                            row.Cells.Add(CreateCell("COM"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.address}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.receive}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.send}"));
                            currentRowGroup.Rows.Add(row);

                            // One row per entry of Base.Interfaces, in its enumeration order. An
                            // empty collection leaves just the title and headings.
                            foreach (var inter in Base.Interfaces)
                            {
                                // A new TableRow is built for every line. A WPF text element can
                                // belong to only one parent, so reusing one row object would fail
                                // when it is added again.
                                row = new TableRow();
                                row.Cells.Add(CreateCell(inter.IfIndexString));
                                row.Cells.Add(CreateCell(inter.IfDescr));
                                row.Cells.Add(CreateCell(inter.IfCOM));
                                row.Cells.Add(CreateCell(inter.IfPhysAddress));
                                row.Cells.Add(CreateCell(inter.IfInOctets));
                                row.Cells.Add(CreateCell(inter.IfOutOctets));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.chnltab:
                        {
                            // As with interfaces, the new group comes first, so the channel title
                            // rows sit inside the channel table.
                            currentRowGroup = new TableRowGroup();
                            // (10, 15, 65) gives 15 + 650 = 665 plus an 85 filler, so the title
                            // rows span a count of 12 while the data use ten cells.
                            CreateTableColumns(10, 15, 65, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(Properties.Localization.channals), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            row = new TableRow();
                            row.Cells.Add(CreateCell("№"));
                            row.Cells.Add(CreateCell($"{Properties.Localization._interface}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.status}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.protocol}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.receive}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.send}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.localip}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.localport}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.remouteip}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.remouteportshort}"));
                            currentRowGroup.Rows.Add(row);

                            // Ten cells per channel, in the same order as the headings above.
                            // Values come from the channel's string properties as they stand.
                            foreach (var channel in Base.Channels)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(channel.DiagChannelIndexString));
                                row.Cells.Add(CreateCell(channel.DiagChannelProtocolString));
                                row.Cells.Add(CreateCell(channel.DiagChannelStateString));
                                row.Cells.Add(CreateCell(channel.DiagChannelProtocolTypeString));
                                row.Cells.Add(CreateCell(channel.DiagChannelInOctets));
                                row.Cells.Add(CreateCell(channel.DiagChannelOutOctets));
                                row.Cells.Add(CreateCell(channel.DiagChannelLocalIP));
                                row.Cells.Add(CreateCell(channel.DiagChannelLocalPort));
                                row.Cells.Add(CreateCell(channel.DiagChannelRemoteIP));
                                row.Cells.Add(CreateCell(channel.DiagChannelRemotePort));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.gsmencm:
                        {
                            // The GSM table is created before its title rows, so the title uses
                            // this table's column count.
                            currentRowGroup = new TableRowGroup();
                            // (2, 300, 300) sums to 900, which is above 750, so there is no
                            // filler. The table has three columns and is wider than MaxWidth.
                            CreateTableColumns(2, 300, 300, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow("GSM", 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            row = CreateRow($@"{Properties.Localization.firmwareversion}", GsmInfo.GsmFirmware3G);
                            currentRowGroup.Rows.Add(row);

                            // "IMEI" and the GsmMobile… labels further down are literal text, so
                            // they do not change with the localization language.
                            row = CreateRow($@"IMEI", GsmInfo.IMEI);
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.upoftime}", GsmInfo.MobileUptime);
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.GsmOperator}", Base.GsmMobilePLMNFullNameString);
                            currentRowGroup.Rows.Add(row);

                            // Interpolation turns the non-string value into text, and a null value
                            // becomes an empty string instead of throwing.
                            row = CreateRow($@"{Properties.Localization.signallevel}", $@"{GsmInfo.GsmMobileCSQ}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.GsmStatus}", $@"{GsmInfo.GsmMobileStatus}");
                            currentRowGroup.Rows.Add(row);

                            // The serving channel and level come first, then five neighbour pairs
                            // N1 to N5, each shown as its own channel row and level row.
                            row = CreateRow($@"GsmMobileChannel", $@"{GsmInfo.GsmMobileChannel}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileLevel", $@"{GsmInfo.GsmMobileLevel}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileChannelN1", $@"{GsmInfo.GsmMobileChannelN1}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileLevelN1", $@"{GsmInfo.GsmMobileLevelN1}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileChannelN2", $@"{GsmInfo.GsmMobileChannelN2}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileLevelN2", $@"{GsmInfo.GsmMobileLevelN2}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileChannelN3", $@"{GsmInfo.GsmMobileChannelN3}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileLevelN3", $@"{GsmInfo.GsmMobileLevelN3}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileChannelN4", $@"{GsmInfo.GsmMobileChannelN4}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileLevelN4", $@"{GsmInfo.GsmMobileLevelN4}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileChannelN5", $@"{GsmInfo.GsmMobileChannelN5}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"GsmMobileLevelN5", $@"{GsmInfo.GsmMobileLevelN5}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.connectstatus}", $@"{GsmInfo.GsmConnectionStatus}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.sendcommand}", $@"{GsmInfo.GsmConnectionLastSendCommand}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.ringrepeatcount}", $@"{GsmInfo.GsmConnectionCountRepeatCommand}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.ppptime}", $@"{GsmInfo.GsmLastTimeInPPPstate}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.ringfinishtime}", $@"{GsmInfo.GsmLastTimeInRINGstate}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.ringstarttime}", $@"{GsmInfo.GsmStartTimeOfRINGstate}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.timereset}", $@"{GsmInfo.GsmTimeSinceModemReset}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.modemstatus}", $@"{GsmInfo.GsmModemState}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.ipaddress}", $@"{GsmInfo.GsmMyIP}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.ascstatus}", $@"{GsmInfo.GsmModemStateASC0}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.asctimerstatus}", $@"{GsmInfo.GsmstateTimerASC0}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.usbstatus}", $@"{GsmInfo.GsmStateUSB}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.pingtimer}", $@"{GsmInfo.GsmPingStateTimer}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.ringcount}", $@"{GsmInfo.GsmCountUnrequitedPing}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.pingsuccesscount}", $@"{GsmInfo.GsmSuccessfulPing}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.pingfailcount}", $@"{GsmInfo.GsmUnsuccessfulPing}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.disconnectcount}", $@"{GsmInfo.GsmPingClosePPP}");
                            currentRowGroup.Rows.Add(row);

                            // For single-SIM devices this break leaves the switch, so the four SIM
                            // rows below are skipped. It ends only this case: the foreach
                            // continues with the next tab.
                            if (!CommonInfo.IsDoubleSim)
                            {
                                break;
                            }

                            // These four rows (registration, current SIM, SIM change count, PPP
                            // registrations) exist only when CommonInfo reports a double SIM.
                            row = CreateRow($@"{Properties.Localization.modemregistratrion}", $@"{GsmInfo.GsmModemRegStatus}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.currentsim}", $@"{GsmInfo.GsmSimSelect}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.simchangecount}", $@"{GsmInfo.GsmSimChangeCount}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.pppregnumber}", $@"{GsmInfo.GsmPPPSuccessReg}");
                            currentRowGroup.Rows.Add(row);

                            break;
                        }

                    case tbNames.gpstab:
                        {
                            // These title rows go into the group of the table built just before
                            // this section, using that table's column count. The GPS position
                            // table is created only after them.
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(Properties.Localization.gpsglonnass), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // (2, 100, 100) sums to 300, so a 450 filler is added and the position
                            // table has four columns.
                            CreateTableColumns(2, 100, 100, currentRowGroup);

                            row = CreateRow($@"{Properties.Localization.latitude}", GnssInfo.GpsStatusLatitude);
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"{Properties.Localization.longitude}", GnssInfo.GpsStatusLongitude);
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"{Properties.Localization.altitude}", GnssInfo.GpsStatusAltitude);
                            currentRowGroup.Rows.Add(row);
                            // Satellites used. The value comes from GnssInfo.GetSatUsed and is
                            // passed as it is.
                            row = CreateRow($@"{Properties.Localization.satused}", GnssInfo.GetSatUsed);
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"{Properties.Localization.gpstemp}", GnssInfo.GpsStatusTemperature);
                            currentRowGroup.Rows.Add(row);

                            // This spacer closes the position table. It goes into that table's
                            // group before the satellite table replaces ReportTable.
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // (4, 100, 100) sums to 500 plus a 250 filler, six columns, of which
                            // the four headings below use the first four.
                            CreateTableColumns(4, 100, 100, currentRowGroup);

                            row = new TableRow();
                            row.Cells.Add(CreateCell("ID"));
                            row.Cells.Add(CreateCell("PRN"));
                            row.Cells.Add(CreateCell($@"{Properties.Localization.type}"));
                            row.Cells.Add(CreateCell($@"{Properties.Localization.level}"));
                            currentRowGroup.Rows.Add(row);

                            // One row per entry in GnssInfo.SatList. Each field is interpolated to
                            // text, so null fields come out empty.
                            foreach (var sat in GnssInfo.SatList)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell($@"{sat.IdSat}"));
                                row.Cells.Add(CreateCell($@"{sat.SvPRN}"));
                                row.Cells.Add(CreateCell($@"{sat.SvType}"));
                                row.Cells.Add(CreateCell($@"{sat.SvSignalLevel}"));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.enmutab:
                        {
                            // The PTP Slave title is added to the previous section's group and
                            // uses that table's column count.
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow($"PTP Slave", 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // (2, 200, 250) sums to 700 plus a 50 filler, so the slave table has
                            // four columns.
                            CreateTableColumns(2, 200, 250, currentRowGroup);

                            row = CreateRow($@"{Properties.Localization.ptpmode}", $@"{EnmuADevice.enablePTP}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"{Properties.Localization.synhronization}", $@"{EnmuADevice.ptpSynh}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Syntonize", $@"{EnmuADevice.ptpSyntonize}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"ptpSynhronize", $@"{EnmuADevice.ptpSynhronize}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Adjustment, ns", $@"{EnmuADevice.nsAdjClock}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Grandmaster clock class", $@"{EnmuADevice.GrandmasterClockClass}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Grandmaster clock accuracy", $@"{EnmuADevice.GrandmasterClockAccuracy}");
                            currentRowGroup.Rows.Add(row);
                            // Two counters are joined into one cell as "current/sum". For values 3
                            // and 5 the cell reads "3/5".
                            row = CreateRow($@"Clock master", $@"{EnmuADevice.ptpNumClockMaster}" + "/" + $@"{EnmuADevice.PtpNnumEmptyClockMasterSum}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Clock not qual", $@"{EnmuADevice.ptpNumClockNotQual}" + "/" + $@"{EnmuADevice.ptpNumEmptyClockNotQualSum}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Init new master", $@"{EnmuADevice.ptpCountInitNewMaster}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Init PTP", $@"{EnmuADevice.ptpCountPTPinit}");
                            currentRowGroup.Rows.Add(row);
                            // The labels of these two rows come from the view model's
                            // PtpLanHeaderEth list, so it must hold at least two entries by the
                            // time the report is built.
                            row = CreateRow($@"{_viewModel.PtpLanHeaderEth[0]}", $@"{EnmuADevice.ptpDelayMeshPathEth0}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"{_viewModel.PtpLanHeaderEth[1]}", $@"{EnmuADevice.ptpDelayMeshPathEth1}");
                            currentRowGroup.Rows.Add(row);

                            // The title for the common PTP information is appended to the slave
                            // table's group, before the next table is created.
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(Properties.Localization.Commoninformation + $" PTP", 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // (2, 200, 400) sums to 1000, so there is no filler. The table has
                            // three columns and is wider than MaxWidth.
                            CreateTableColumns(2, 200, 400, currentRowGroup);

                            row = CreateRow($@"Millisecond", $@"{EnmuADevice.millisecond}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Internal Second", $@"{EnmuADevice.internalSecond}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Millisecond PPS", $@"{EnmuADevice.millisecondPPS}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Num Of Interfaces", $@"{EnmuADevice.numOfInterfaces}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Header", $@"{EnmuADevice.ptpHeader}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Announce", $@"{EnmuADevice.ptpAnnounce}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Sync", $@"{EnmuADevice.ptpSync}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Delay", $@"{EnmuADevice.ptpDelay}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Index Empty Foreign Master DS", $@"{EnmuADevice.indexEmptyForeignMasterDS}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Index Master DS", $@"{EnmuADevice.indexMasterDS}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Index Empty Non Qualified DS", $@"{EnmuADevice.indexEmptyNonQualifiedDS}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Index Non Qualified DS", $@"{EnmuADevice.indexNonQualifiedDS}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Error PTP list", $@"{EnmuADevice.ptpErrorPTPspisok}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Statistic Delta N sec", $@"{EnmuADevice.ptpStatisticDeltaNsec}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Read Time PTP, ms", $@"{EnmuADevice.msReadTimePTP}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Wait Delay Resp On Port", $@"{EnmuADevice.ptpWaitDelayRespOnPort}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Wait Correct, ms", $@"{EnmuADevice.ptpWaitCorrectMS}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Start Syntonize", $@"{EnmuADevice.ptpStartSyntonize}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Delay Mesh Path", $@"{EnmuADevice.ptpDelayMeshPath}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Start Send Interval", $@"{EnmuADevice.ptpStartSendInterval}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Start RxInterval", $@"{EnmuADevice.ptpStartRxInterval}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Trigger time", $@"{EnmuADevice.ptpTriggerTime}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Sign PTP snsRATE buffered", $@"{EnmuADevice.signPTPsnsRATEbuffered}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"PTP snsRATE buffered", $@"{EnmuADevice.ptpPTPsnsRATEbuffered}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"PTP clk CTL buffered", $@"{EnmuADevice.ptpPTPclkCTLbuffered}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Send XDelay ReqMs Eth0", $@"{EnmuADevice.ptpSendXDelayReqMsEth0}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Send XDelay ReqMs Eth1", $@"{EnmuADevice.ptpSendxDelayReqMsEth1}");
                            currentRowGroup.Rows.Add(row);
                            row = CreateRow($@"Delay Resp Count", $@"{EnmuADevice.ptpDelayRespCount}");
                            currentRowGroup.Rows.Add(row);

                            // The statistic title is likewise placed at the end of the
                            // common-information table before the statistic table replaces it.
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow("PTP " + Properties.Localization.statistic, 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // (3, 100, 200) sums to 700 plus a 50 filler, five columns. Each row
                            // uses three: a label and the two port entries.
                            CreateTableColumns(3, 100, 200, currentRowGroup);

                            // The statistic table is shown transposed. Each row is one counter and
                            // the columns hold ptpStasticTable[0] and [1], so that table needs at
                            // least two entries. Any further entries are not shown.
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Statistic index"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].ptpStatisticIndex}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].ptpStatisticIndex}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Eth PTP receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].ethPTPreceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].ethPTPreceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Rx VLAN Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].rxVlanReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].rxVlanReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("VID Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].vidReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].vidReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Cos Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].cosReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].cosReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Eth Peer Delay Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].ethPeerDelayReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].ethPeerDelayReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Rx VLAN PDReceive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].rxVlanPDreceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].rxVlanPDreceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("VID PDReceive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].vidPDreceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].vidPDreceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Cos PDReceive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].cosPDreceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].cosPDreceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("PdelReq Send"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].pdelReqSend}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].pdelReqSend}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("PdelReq Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].pdelReqReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].pdelReqReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("PdelResp Send"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].pdelRespSend}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].pdelRespSend}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("PdelResp Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].pdelRespReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].pdelRespReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("PDelResp Not Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].pDelayRespNotReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].pDelayRespNotReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Pdel Resp Follow Up Send"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].pdelRespFollowUpSend}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].pdelRespFollowUpSend}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Pdel Resp FollowUpReceive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].pdelRespFollowUpReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].pdelRespFollowUpReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Pdel TimeStamp Process"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].pdelTimeStampProcess}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].pdelTimeStampProcess}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Sync Send"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].syncSend}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].syncSend}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Sync Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].syncReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].syncReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Sync Process"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].syncProcess}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].syncProcess}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Follow Up Send"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].followUpSend}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].followUpSend}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Follow Up Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].followUpReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].followUpReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Follow Up Process"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].followUpProcess}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].followUpProcess}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("DelReq Send"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].delReqSend}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].delReqSend}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("DelReq Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].delReqReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].delReqReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("DelResp Send"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].delRespSend}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].delRespSend}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("DelResp Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].delRespReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].delRespReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("DelResp Process"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].delRespProcess}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].delRespProcess}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("DelResp Not Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].delRespNotReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].delRespNotReceive}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Annonce Send"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].annonceSend}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].annonceSend}"));
                            currentRowGroup.Rows.Add(row);
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Annonce Receive"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[0].annonceReceive}"));
                            row.Cells.Add(CreateCell($"{EnmuADevice.ptpStasticTable[1].annonceReceive}"));
                            currentRowGroup.Rows.Add(row);

                            // Here the profile table is created before its title rows, so the
                            // title sits inside it. (10, 15, 50) sums to 515 plus a 235 filler, so
                            // the title passes a count of 12.
                            currentRowGroup = new TableRowGroup();
                            CreateTableColumns(10, 15, 50, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(Properties.Localization.profiles + " PTP", 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));

                            // Nine headings, matching the nine cells written for each profile
                            // below.
                            row = new TableRow();
                            row.Cells.Add(CreateCell("Index"));
                            row.Cells.Add(CreateCell("Profile enable"));
                            row.Cells.Add(CreateCell("Vid"));
                            row.Cells.Add(CreateCell("VlanCos"));
                            row.Cells.Add(CreateCell("ClockIdent"));
                            row.Cells.Add(CreateCell("Domein"));
                            row.Cells.Add(CreateCell("AnnonceInterv"));
                            row.Cells.Add(CreateCell("LogDelayReqInterval"));
                            row.Cells.Add(CreateCell("Mac"));
                            currentRowGroup.Rows.Add(row);

                            // One row per entry of ptpProfileTable. The index uses ToString and
                            // the other fields are interpolated.
                            foreach (var profile in EnmuADevice.ptpProfileTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(profile.ptpProfileIndex.ToString()));
                                row.Cells.Add(CreateCell($"{profile.ptpProfileEnable}"));
                                row.Cells.Add(CreateCell($"{profile.ptpProfileVid}"));
                                row.Cells.Add(CreateCell($"{profile.ptpProfileVlanCos}"));
                                row.Cells.Add(CreateCell($"{profile.ptpProfileClockIdent}"));
                                row.Cells.Add(CreateCell($"{profile.ptpProfileDomein}"));
                                row.Cells.Add(CreateCell($"{profile.ptpProfileAnnonceInterv}"));
                                row.Cells.Add(CreateCell($"{profile.ptpProfileLogDelayReqInterval}"));
                                row.Cells.Add(CreateCell($"{profile.ptpProfileMac}"));

                                currentRowGroup.Rows.Add(row);
                            }

                            currentRowGroup = new TableRowGroup();
                            // (16, 50, 50) gives 17 × 50 = 850, so there is no filler. The title
                            // rows pass a count of 17 and the sixteen headings fill all columns
                            // except the last.
                            CreateTableColumns(16, 50, 50, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(Properties.Localization.timesource + " PTP", 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));

                            row = new TableRow();
                            row.Cells.Add(CreateCell("Index"));
                            row.Cells.Add(CreateCell("Pred Index"));
                            row.Cells.Add(CreateCell("Next Index"));
                            row.Cells.Add(CreateCell("Announce Counter"));
                            row.Cells.Add(CreateCell("Rx Time"));
                            row.Cells.Add(CreateCell("Rx Port"));
                            row.Cells.Add(CreateCell("MAC"));
                            row.Cells.Add(CreateCell("Mask"));
                            row.Cells.Add(CreateCell("UTC offset"));
                            row.Cells.Add(CreateCell("Port Ident"));
                            row.Cells.Add(CreateCell("Priority 1"));
                            row.Cells.Add(CreateCell("Clock Quality"));
                            row.Cells.Add(CreateCell("Priority 2"));
                            row.Cells.Add(CreateCell("Grandmaster Identity"));
                            row.Cells.Add(CreateCell("Steps Removed"));
                            row.Cells.Add(CreateCell("Flag Field"));
                            currentRowGroup.Rows.Add(row);

                            // One row per known master, sixteen cells per row in heading order.
                            foreach (var master in EnmuADevice.ptpMastersTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(master.ptpMastersIndex.ToString()));
                                row.Cells.Add(CreateCell($"{master.ptpMastersPredIndex}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersNextIndex}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersAnnonceCounter}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersRxTime}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersRxPort}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersMAC}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersMask}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersUTCoffset}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersPortIdent}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersPriority1}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersClockQuality}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersPriority2}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersGrandmasterIdentity}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersStepsRemoved}"));
                                row.Cells.Add(CreateCell($"{master.ptpMastersFlagField}"));
                                currentRowGroup.Rows.Add(row);
                            }

                            currentRowGroup = new TableRowGroup();
                            // The non-qualified clock table uses the same 17-column layout and the
                            // same headings as the master table above, so the two can be compared
                            // column by column.
                            CreateTableColumns(16, 50, 50, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(Properties.Localization.notusedclock + " PTP", 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));

                            row = new TableRow();
                            row.Cells.Add(CreateCell("Index"));
                            row.Cells.Add(CreateCell("Pred Index"));
                            row.Cells.Add(CreateCell("Next Index"));
                            row.Cells.Add(CreateCell("Announce Counter"));
                            row.Cells.Add(CreateCell("Rx Time"));
                            row.Cells.Add(CreateCell("Rx Port"));
                            row.Cells.Add(CreateCell("MAC"));
                            row.Cells.Add(CreateCell("Mask"));
                            row.Cells.Add(CreateCell("UTC offset"));
                            row.Cells.Add(CreateCell("Port Ident"));
                            row.Cells.Add(CreateCell("Priority 1"));
                            row.Cells.Add(CreateCell("Clock Quality"));
                            row.Cells.Add(CreateCell("Priority 2"));
                            row.Cells.Add(CreateCell("Grandmaster Identity"));
                            row.Cells.Add(CreateCell("Steps Removed"));
                            row.Cells.Add(CreateCell("Flag Field"));
                            currentRowGroup.Rows.Add(row);

                            // One row per non-qualified clock, with cells in the same order as the
                            // master rows.
                            foreach (var nonQualified in EnmuADevice.ptpNonQualifiedTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(nonQualified.ptpNonQualifiedIndex.ToString()));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedPredIndex}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedNextIndex}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedAnnonceCounter}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedRxTime}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedRxPort}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedMAC}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedMask}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedUTCoffset}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedPortIdent}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedPriority1}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedClockQuality}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedPriority2}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedGrandmasterIdentity}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedStepsRemoved}"));
                                row.Cells.Add(CreateCell($"{nonQualified.ptpNonQualifiedFlagField}"));
                                currentRowGroup.Rows.Add(row);
                            }

                            currentRowGroup = new TableRowGroup();
                            // (3, 200, 200) sums to 800 with no filler, four columns, of which the
                            // Index/Receive/Send headings use three.
                            CreateTableColumns(3, 200, 200, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(Properties.Localization.request + " PTP", 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));

                            row = new TableRow();
                            row.Cells.Add(CreateCell("Index"));
                            row.Cells.Add(CreateCell("Receive"));
                            row.Cells.Add(CreateCell("Send"));
                            currentRowGroup.Rows.Add(row);

                            // One row per Pdel request entry: the index, then the receive and send
                            // counts.
                            foreach (var pdelReq in EnmuADevice.ptpPdelReqTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(pdelReq.ptpPdelReqIndex.ToString()));
                                row.Cells.Add(CreateCell($"{pdelReq.ptpReceivePdelReq}"));
                                row.Cells.Add(CreateCell($"{pdelReq.ptpSendPdelReq}"));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.tcptabletab:
                        {
                            // The TCP socket table is created before its title, so the title uses
                            // this table's column count.
                            currentRowGroup = new TableRowGroup();
                            // (14, 15, 58) sums to 15 + 812 = 827, above 750, so there is no
                            // filler. The table has 15 columns and the fourteen headings leave the
                            // last one empty.
                            CreateTableColumns(14, 15, 58, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(Properties.Localization.tcpsockets), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            row = new TableRow();
                            row.Cells.Add(CreateCell("№"));
                            row.Cells.Add(CreateCell($"{Properties.Localization._interface}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.protocol}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.status}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.type}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.localip}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.port}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.remouteip}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.remouteportshort}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.connectcount}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.receive}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.receivesession}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.send}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.sendsession}"));
                            currentRowGroup.Rows.Add(row);

                            // One row per socket in Base.TcpSockets, fourteen cells in heading
                            // order. The index is turned into text with ToString.
                            foreach (var socket in Base.TcpSockets)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(socket.TCPsocketsIndex.ToString()));
                                row.Cells.Add(CreateCell(socket.TCPsocketsString));
                                row.Cells.Add(CreateCell(socket.TCPProtocol));
                                row.Cells.Add(CreateCell(socket.TCPsocketsStateString));
                                row.Cells.Add(CreateCell(socket.TcpProtocolType));
                                row.Cells.Add(CreateCell(socket.LocalIP));
                                row.Cells.Add(CreateCell(socket.LocalPort));
                                row.Cells.Add(CreateCell(socket.RemoteIP));
                                row.Cells.Add(CreateCell(socket.RemotePort));
                                row.Cells.Add(CreateCell(socket.ReOpenCount));
                                row.Cells.Add(CreateCell(socket.InOctets));
                                row.Cells.Add(CreateCell(socket.InOctetsInSession));
                                row.Cells.Add(CreateCell(socket.OutOctets));
                                row.Cells.Add(CreateCell(socket.OutOctetsInSession));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.diagpmu:
                        {
                            // The PMU diagnostic title goes into the previous section's group,
                            // before this section's table is created.
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow($"{Properties.Localization.diagnostic} PMU", 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // (2, 200, 250) again gives four columns: label, value, a 250 column
                            // and a 50 filler.
                            CreateTableColumns(2, 200, 250, currentRowGroup);

                            row = CreateRow($@"DiagSerialNumers", $@"{Base.DiagSerialNumers}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"DiagFirmware", $@"{Base.DiagFirmware}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag6Ccount", $@"{Base.Diag6Ccount}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag6Dcount", $@"{Base.Diag6Dcount}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag5Ccount", $@"{Base.Diag5Ccount}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag5Dcount", $@"{Base.Diag5Dcount}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag8FABcount", $@"{Base.Diag8FABcount}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag8FACcount", $@"{Base.Diag8FACcount}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag6Cerror", $@"{Base.Diag6Cerror}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag6Derror", $@"{Base.Diag6Derror}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag5Cerror", $@"{Base.Diag5Cerror}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag5Derror", $@"{Base.Diag5Derror}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag8FABerror", $@"{Base.Diag8FABerror}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"Diag8FACerror", $@"{Base.Diag8FACerror}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"DiagBKVsynh", $@"{Base.DiagBKVsynh}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"DiagFiltrNumber", $@"{Base.DiagFiltrNumber}");
                            currentRowGroup.Rows.Add(row);

                            break;
                        }

                    case tbNames.filterpmu:
                        {
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(Properties.Localization.pmufilter), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // (3, 100, 100) sums to 400 plus a 350 filler, five columns, of which
                            // the ID/status/error headings use three.
                            CreateTableColumns(3, 100, 100, currentRowGroup);

                            row = new TableRow();
                            row.Cells.Add(CreateCell("ID"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.status}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.error}"));
                            currentRowGroup.Rows.Add(row);

                            foreach (var filter in Base.PMUFilterTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(filter.FilterIndex.ToString()));
                                row.Cells.Add(CreateCell(filter.FilterDescription));
                                // The filter error value is turned into text with ToString, which
                                // uses the current culture for any formatting.
                                row.Cells.Add(CreateCell(filter.ErrorFilter.ToString()));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.meas:
                        {
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(Properties.Localization.measurement + " PMU"), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // Same five-column layout as the filter table. The heading row below
                            // writes four cells into it.
                            CreateTableColumns(3, 100, 100, currentRowGroup);

                            row = new TableRow();
                            row.Cells.Add(CreateCell("ID"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.value}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.date}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.description}"));
                            currentRowGroup.Rows.Add(row);

                            // One row per measurement: ID, value, time and description.
                            foreach (var meas in Base.PMUMeasTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(meas.ID.ToString()));
                                row.Cells.Add(CreateCell(meas.ParameterValue));
                                row.Cells.Add(CreateCell(meas.Time));
                                row.Cells.Add(CreateCell(meas.Description));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.diagencsbkv:
                        {
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Format(Properties.Localization.diagnostic), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // Four columns again. The rows below are literal labels paired with
                            // interpolated EncsBkv debug values.
                            CreateTableColumns(2, 200, 250, currentRowGroup);

                            row = CreateRow($@"LocalTimeSubLocalSecond", $@"{EncsBkv.LocalTimeSubLocalSecond}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"EnableSynhInternalSekunds", $@"{EncsBkv.DebugEnableSynhInternalSekunds}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpDeltaT", $@"{EncsBkv.DebugSnmpDeltaT}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"CountOfBadPPS", $@"{EncsBkv.DebugCountOfBadPPS}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"EnableSynhEnks", $@"{EncsBkv.DebugEnableSynhEnks}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"EnableTransmitTimeToEnks", $@"{EncsBkv.DebugEnableTransmitTimeToEnks}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpMsAtPPS", $@"{EncsBkv.DebugSnmpMsAtPPS}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpMillisecond", $@"{EncsBkv.DebugSnmpMillisecond}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpMytimeMsCapture8FAB", $@"{EncsBkv.DebugSnmpMytimeMsCapture8FAB}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpMytimeMsCapture8FAC", $@"{EncsBkv.DebugSnmpMytimeMsCapture8FAC}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpIgnoreGPSsecond", $@"{EncsBkv.DebugSnmpIgnoreGPSsecond}");
                            currentRowGroup.Rows.Add(row);

                            // The raw number is shown first, followed by its converted form in
                            // parentheses.
                            row = CreateRow($@"SnmpSecondUTCsec", $"{EncsBkv.DebugSnmpSecondUTCsec}" + $" ({Parser.UnixTimeToDateTime(EncsBkv.DebugSnmpSecondUTCsec)})");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpLocalSecond", $"{EncsBkv.DebugSnmpLocalSecond}" + $" ({Parser.UnixTimeToDateTime(EncsBkv.DebugSnmpLocalSecond)})");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpTSIPstatisticSecTSIPkadr", $@"{EncsBkv.DebugSnmpTSIPstatisticSecTSIPkadr}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpMytimeTFnoUTCinfo", $@"{EncsBkv.DebugSnmpMytimeTFnoUTCinfo}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpDeltaTbad", $@"{EncsBkv.DebugSnmpDeltaTbad}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SnmpPredDeltaBad", $@"{EncsBkv.DebugSnmpPredDeltaBad}");
                            currentRowGroup.Rows.Add(row);

                            break;
                        }

                    case tbNames.ptpgnss:
                        {
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(Properties.Localization.ptpgnss), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // (4, 100, 100) gives six columns. The rows form a small grid: a
                            // heading row with an empty corner cell, then one minute row and one
                            // hour row with the minimum, maximum and average GPS–PTP deltas.
                            CreateTableColumns(4, 100, 100, currentRowGroup);

                            row = new TableRow();
                            row.Cells.Add(CreateCell(""));
                            row.Cells.Add(CreateCell($"{Properties.Localization.minimum}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.maximum}"));
                            row.Cells.Add(CreateCell($"{Properties.Localization.avg}"));
                            currentRowGroup.Rows.Add(row);

                            row = new TableRow();
                            row.Cells.Add(CreateCell($"{Properties.Localization.minute}"));
                            row.Cells.Add(CreateCell($"{EncsBkv.MinMinuteDeltaGPSPTP}"));
                            row.Cells.Add(CreateCell($"{EncsBkv.MaxMinuteDeltaGPSPTP}"));
                            row.Cells.Add(CreateCell($"{EncsBkv.AverageMinuteDeltaGPSPTP}"));
                            currentRowGroup.Rows.Add(row);

                            row = new TableRow();
                            row.Cells.Add(CreateCell($"{Properties.Localization.hour}"));
                            row.Cells.Add(CreateCell($"{EncsBkv.MinHourDeltaGPSPTP}"));
                            row.Cells.Add(CreateCell($"{EncsBkv.MaxHourDeltaGPSPTP}"));
                            row.Cells.Add(CreateCell($"{EncsBkv.AverageHourDeltaGPSPTP}"));
                            currentRowGroup.Rows.Add(row);

                            break;
                        }

                    case tbNames.quarz:
                        {
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow($"Quarz", 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(string.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // (2, 100, 100) gives a four-column table with a 450 filler for the
                            // five Quarz rows.
                            CreateTableColumns(2, 100, 100, currentRowGroup);

                            row = CreateRow($@"AverageLengthSecond", EncsBkv.AverageLengthSecond);
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"AverageLengthSecondMax", EncsBkv.AverageLengthSecondMax);
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"AverageLengthSecondMin", EncsBkv.AverageLengthSecondMin);
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"SelectedFilterOrSecondString", EncsBkv.SelectedFilterOrSecondString);
                            currentRowGroup.Rows.Add(row);

                            // Interpolation renders this value as text; a bool, for example,
                            // appears as True or False.
                            row = CreateRow($@"ReadyToGPSAntennaFailure", $"{EncsBkv.ReadyToGPSAntennaFailure}");
                            currentRowGroup.Rows.Add(row);

                            break;
                        }

                    case tbNames.rstp:
                        {
                            currentRowGroup = new TableRowGroup();
                            // The RSTP table is created before its title rows, so even a disabled
                            // RSTP section gets its own table. (2, 200, 200) sums to 600 plus a
                            // 150 filler.
                            CreateTableColumns(2, 200, 200, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            // The title is "RSTP " when RSTP is enabled, and "RSTP " followed by "
                            // Disabled" otherwise.
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format("RSTP " + (Base.IsRstpEnabled ? $"" : " Disabled")), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            // When RSTP is disabled, the break leaves the switch right after the
                            // title. No bridge rows or port table are added, and the loop goes on
                            // to the next tab.
                            if (!Base.IsRstpEnabled)
                            {
                                break;
                            }

                            row = CreateRow("Bridge Id", Base.RstpBridgeId);
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow("Designated Root", Base.RstpDesRoot);
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow("Topology Change", Base.RstpTopologyChange);
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow("TimeSince Topology Change", Base.RstpTopologyChangeTime);
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow("Topology Change Count", Base.RstpTopologyChangeCount);
                            currentRowGroup.Rows.Add(row);

                            currentRowGroup = new TableRowGroup();
                            // (5, 50, 50) sums to 300 plus a 450 filler, seven columns. The label
                            // column and four port columns are used.
                            CreateTableColumns(5, 50, 50, currentRowGroup);

                            row = new TableRow();
                            row.Cells.Add(CreateCell(""));
                            row.Cells.Add(CreateCell("Port 1"));
                            row.Cells.Add(CreateCell("Port 2"));
                            row.Cells.Add(CreateCell("Port 3"));
                            row.Cells.Add(CreateCell("Port 4"));
                            currentRowGroup.Rows.Add(row);

                            row = new TableRow();
                            row.Cells.Add(CreateCell("State"));
                            // Ports are read by fixed positions 0 to 3, so Base.RstpTableDiag must
                            // hold at least four entries. Any further entries are not shown.
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[0].RstpState}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[1].RstpState}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[2].RstpState}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[3].RstpState}"));
                            currentRowGroup.Rows.Add(row);

                            row = new TableRow();
                            row.Cells.Add(CreateCell("Role"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[0].RstpRole}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[1].RstpRole}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[2].RstpRole}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[3].RstpRole}"));
                            currentRowGroup.Rows.Add(row);

                            row = new TableRow();
                            row.Cells.Add(CreateCell("Edge Port"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[0].RstpEdge}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[1].RstpEdge}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[2].RstpEdge}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[3].RstpEdge}"));
                            currentRowGroup.Rows.Add(row);

                            row = new TableRow();
                            row.Cells.Add(CreateCell("Link Type"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[0].RstpLink}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[1].RstpLink}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[2].RstpLink}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[3].RstpLink}"));
                            currentRowGroup.Rows.Add(row);

                            row = new TableRow();
                            row.Cells.Add(CreateCell("Path Cost"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[0].RstpPastCoast}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[1].RstpPastCoast}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[2].RstpPastCoast}"));
                            row.Cells.Add(CreateCell($"{Base.RstpTableDiag[3].RstpPastCoast}"));
                            currentRowGroup.Rows.Add(row);

                            break;
                        }

                    case tbNames.gsmencs:
                        {
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format("GSM"), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            currentRowGroup = new TableRowGroup();
                            // This GSM variant shows only modem state and IP address, in the same
                            // four-column layout as the other label–value sections.
                            CreateTableColumns(2, 200, 250, currentRowGroup);

                            row = CreateRow($@"{Properties.Localization.modemstatus}", $@"{GsmInfo.GsmModemState}");
                            currentRowGroup.Rows.Add(row);

                            row = CreateRow($@"{Properties.Localization.ipaddress}", $@"{GsmInfo.GsmMyIP}");
                            currentRowGroup.Rows.Add(row);

                            break;
                        }

                    case tbNames.tcoprosa:
                        {
                            currentRowGroup = new TableRowGroup();
                            // (4, 15, 100) sums to 415 plus a 335 filler, six columns, of which
                            // four headings are used.
                            CreateTableColumns(4, 15, 100, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(SNMPDiagWPF.Properties.Localization.tcopros), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            row = new TableRow();
                            row.Cells.Add(CreateCell("TcOprIndex"));
                            row.Cells.Add(CreateCell("TcOprAddrRTU1"));
                            row.Cells.Add(CreateCell("TcOprParameter"));
                            row.Cells.Add(CreateCell("TcOprTime"));
                            currentRowGroup.Rows.Add(row);

                            // One row per entry of Base.TcOprosaTable. Index and address are
                            // turned into text with ToString.
                            foreach (var tcOprosa in Base.TcOprosaTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(tcOprosa.TcOprIndex.ToString()));
                                row.Cells.Add(CreateCell(tcOprosa.TcOprAdrRTU1.ToString()));
                                row.Cells.Add(CreateCell(tcOprosa.TcOprParameterString));
                                row.Cells.Add(CreateCell(tcOprosa.TcOprTime));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.tctable:
                        {
                            currentRowGroup = new TableRowGroup();
                            // (3, 15, 100) sums to 315 plus a 435 filler, five columns, with three
                            // headings.
                            CreateTableColumns(3, 15, 100, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(SNMPDiagWPF.Properties.Localization.tctable), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            row = new TableRow();
                            row.Cells.Add(CreateCell("Tc"));
                            row.Cells.Add(CreateCell("TcAddrRTU1"));
                            row.Cells.Add(CreateCell("TcParameter"));
                            currentRowGroup.Rows.Add(row);

                            foreach (var Tc in Base.TcValueTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(Tc.TcIndex.ToString()));
                                row.Cells.Add(CreateCell(Tc.TcAdrRTU1.ToString()));
                                row.Cells.Add(CreateCell(Tc.TcParameterString));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.titable:
                        {
                            currentRowGroup = new TableRowGroup();
                            // Same five-column layout as the Tc table, but with a fourth heading
                            // for the time.
                            CreateTableColumns(3, 15, 100, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(SNMPDiagWPF.Properties.Localization.titable), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            row = new TableRow();
                            row.Cells.Add(CreateCell("Ti"));
                            row.Cells.Add(CreateCell("TcAddrRTU1"));
                            row.Cells.Add(CreateCell("TcParameter"));
                            row.Cells.Add(CreateCell("TcTime"));
                            currentRowGroup.Rows.Add(row);

                            foreach (var Ti in Base.TiValueTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(Ti.TiIndex.ToString()));
                                row.Cells.Add(CreateCell(Ti.TiAdrRTU1.ToString()));
                                row.Cells.Add(CreateCell(Ti.TiParameter));
                                row.Cells.Add(CreateCell(Ti.TiTime));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.ecittctable:
                        {
                            currentRowGroup = new TableRowGroup();
                            // (2, 15, 100) sums to 215 plus a 535 filler, four columns, with two
                            // headings.
                            CreateTableColumns(2, 15, 100, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format("ECIT " + SNMPDiagWPF.Properties.Localization.tctable), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            row = new TableRow();
                            row.Cells.Add(CreateCell("Tc"));
                            row.Cells.Add(CreateCell("TcParameter"));
                            currentRowGroup.Rows.Add(row);

                            foreach (var Tc in Base.EcitTcValueTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(Tc.TcIndex.ToString()));
                                row.Cells.Add(CreateCell(Tc.TcParameterString));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }

                    case tbNames.ecitstattable:
                        {
                            currentRowGroup = new TableRowGroup();
                            // (4, 15, 100) gives six columns. The heading row and each data row
                            // below write five cells.
                            CreateTableColumns(4, 15, 100, currentRowGroup);

                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));
                            // String.Format throws ArgumentNullException for a null format string,
                            // so a missing localized entry is replaced by an empty title instead.
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Format(SNMPDiagWPF.Properties.Localization.ecitstattable ?? ""), 15, ReportTable.Columns.Count));
                            currentRowGroup.Rows.Add(CreateHeaderRow(String.Empty, 10, ReportTable.Columns.Count));

                            row = new TableRow();
                            row.Cells.Add(CreateCell("EcitStatIndex"));
                            row.Cells.Add(CreateCell("EcitStatDescr"));
                            row.Cells.Add(CreateCell("ErrorEcitStatSV0"));
                            row.Cells.Add(CreateCell("ErrorEcitStatSV1"));
                            row.Cells.Add(CreateCell("EcitStatDescrRus"));
                            currentRowGroup.Rows.Add(row);

                            // One row per ECIT status entry: the index and the two SV error values
                            // via ToString, plus two description texts.
                            foreach (var stat in Base.EcitStatValueTable)
                            {
                                row = new TableRow();
                                row.Cells.Add(CreateCell(stat.EcitStatIndex.ToString()));
                                row.Cells.Add(CreateCell(stat.EcitStatDescr));
                                row.Cells.Add(CreateCell(stat.ErrorEcitStatSV0.ToString()));
                                row.Cells.Add(CreateCell(stat.ErrorEcitStatSV1.ToString()));
                                row.Cells.Add(CreateCell(stat.EcitStatDescrRus));
                                currentRowGroup.Rows.Add(row);
                            }

                            break;
                        }
                }
            }
        }
    }
}
