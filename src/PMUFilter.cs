
/*
 * PMUFilter is a bindable record holding a filter index, a description and a long error count.
 * Each setter raises change notification under its own name, and all three start at zero or empty.
 */
namespace SNMPDiagWPF
{
    public class PMUFilter : NotifyPropertyChanged
    {
        private int _FilterIndex = 0;
        public int FilterIndex { get => _FilterIndex; set { _FilterIndex = value; OnPropertyChanged("FilterIndex");  } }


        private string _FilterDescription = string.Empty;
        public string FilterDescription { get => _FilterDescription; set { _FilterDescription = value; OnPropertyChanged("FilterDescription"); } }

        private long _ErrorFilter = 0;
        public long ErrorFilter { get => _ErrorFilter; set { _ErrorFilter = value; OnPropertyChanged("ErrorFilter"); } }
    }
}
