using System.Windows;

namespace SNMPDiagWPF
{
    public partial class App : Application
    {
    }
}
