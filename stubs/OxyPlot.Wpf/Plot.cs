// Stand-in for the OxyPlot.Wpf package (not restorable here): the Plot control with the series
// and the calls the program makes. It draws nothing.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace OxyPlot.Wpf
{
    public class Plot : Control
    {
        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();

        public void InvalidatePlot(bool updateData = true)
        {
        }

        public void ZoomAllAxes(double factor)
        {
        }
    }

    public class Series
    {
        public Color Color { get; set; }
        public IEnumerable ItemsSource { get; set; }
    }

    public class LineSeries : Series
    {
    }
}
