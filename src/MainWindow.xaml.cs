using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using OxyPlot.Wpf;

namespace SNMPDiagWPF
{
    /// <summary>
    /// The main window: creates the view model on the UI thread and hands its tabs to the readers.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly ViewModel model;

        // The view model's four plots as created. Its plot field is later pointed at PPSplot or
        // QuarzPlot, so the GSM plot is kept here from the start.
        private readonly Plot gsmPlot;
        private readonly Plot simPlot;
        private readonly Plot ppsPlot;
        private readonly Plot quarzPlot;

        // One line series per plot, over the view model's point collections.
        private readonly LineSeries gsmSeries = new LineSeries();
        private readonly LineSeries simSeries = new LineSeries();
        private readonly LineSeries ppsSeries = new LineSeries();
        private readonly LineSeries quarzSeries = new LineSeries();

        public MainWindow()
        {
            InitializeComponent();
            model = new ViewModel();
            DataContext = model;
            ExportInformation.AllTabsItems = MainTabs.Items;

            gsmPlot = model.plot;
            simPlot = model.SimPlot;
            ppsPlot = model.PPSplot;
            quarzPlot = model.QuarzPlot;

            gsmPlot.Series.Add(gsmSeries);
            simPlot.Series.Add(simSeries);
            ppsPlot.Series.Add(ppsSeries);
            // ChangeColorCommand colours QuarzPlot.Series[0], so this series must exist.
            quarzPlot.Series.Add(quarzSeries);
            SetSeriesSources();

            GsmPlotHost.Content = gsmPlot;
            SimPlotHost.Content = simPlot;
            PpsPlotHost.Content = ppsPlot;
            QuarzPlotHost.Content = quarzPlot;

            // The view model replaces some point collections (reset, CSV import); the series
            // follow the new ones.
            model.PropertyChanged += Model_PropertyChanged;

            // TCPTable's grid shows Base.TcpSockets, which Base.Init replaces on every connect.
            TcpTableView.TCPTableDataGrid.IsReadOnly = true;
            TcpTableView.TCPTableDataGrid.SetBinding(ItemsControl.ItemsSourceProperty,
                new Binding { Path = new PropertyPath("(0)", typeof(Base).GetProperty(nameof(Base.TcpSockets))) });

            // GnssInfo.SatList is a plain List that raises nothing: Base raises this on the UI thread
            // once it is filled, and the grid gets a copy, so it never reads the list mid-change.
            Base.OnUpdateSatteliteTable += (sender, e) =>
            {
                SatGrid.ItemsSource = GnssInfo.SatList == null ? null : new List<SatteliteInfo>(GnssInfo.SatList);
            };
        }

        private void SetSeriesSources()
        {
            gsmSeries.ItemsSource = model.StatusGraphs;
            simSeries.ItemsSource = model.StatusSim;
            ppsSeries.ItemsSource = model.StatusPPSGraphs;
            quarzSeries.ItemsSource = model.StatusQuarzGraphs;
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.StatusGraphs):
                case nameof(ViewModel.StatusSim):
                case nameof(ViewModel.StatusPPSGraphs):
                case nameof(ViewModel.StatusQuarzGraphs):
                    // Raised from worker threads too; the series belong to the UI thread.
                    Dispatcher.BeginInvoke(new Action(SetSeriesSources));
                    break;
            }
        }

        /// <summary>
        /// FavoriteDeviceList is a plain List that AddFavoriteDeviceCommand appends to without a
        /// notification, so the list is re-read when it is opened.
        /// </summary>
        private void HostCombo_DropDownOpened(object sender, EventArgs e)
        {
            HostCombo.Items.Refresh();
        }

        private void Community_Click(object sender, RoutedEventArgs e)
        {
            model.SetConnectionWindow();
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            model.Current_Exit();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            model.Current_CloseWindow();
        }
    }
}
