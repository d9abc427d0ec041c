/*
 * Holds 32 flags; only replacing the whole array notifies bindings.
 */
namespace SNMPDiagWPF
{
    public class EnipSNMP : NotifyPropertyChanged
    {
        private bool[] DIO = new bool[32];
        public bool[] DIOList { get => DIO; set { DIO = value; OnPropertyChanged("DIOList"); } }
    }
}
