using Xunit;

namespace SNMPDiagWPF.Tests
{
    /// <summary>
    /// The rows turn the values the readers store into what their tab shows. TcOprosa, TcTable,
    /// TiTable, PMUFilter, Ecit_TcTable and EcitStatMeasTable only hold what they are given.
    /// </summary>
    public class RowTests
    {
        [Fact]
        public void ChannelShowsInterfaceProtocolAndState()
        {
            // GetChannels splits the description at '|' and stores the TCP state number.
            CommonInfo.FullNameDevice = "ENCS-3M(v2) 100001 3.30.7.15";
            var channel = new Channel(1) { DiagChannelArray = "eth-0/2|104_up".Split('|'), DiagChannelState = 5 };

            Assert.Equal("LAN-1/2", channel.DiagChannelProtocolString);
            Assert.Equal("IEC104", channel.DiagChannelProtocolTypeString);
            Assert.Equal("established", channel.DiagChannelStateString);

            channel.DiagChannelArray = "rs485|modbus_up".Split('|');
            channel.DiagChannelState = 12;
            channel.Update = true;
            Assert.Equal("RS-485", channel.DiagChannelProtocolString);
            Assert.Equal("Modbus RTU", channel.DiagChannelProtocolTypeString);
            Assert.Equal("", channel.DiagChannelStateString);
            Assert.Equal("1>", channel.DiagChannelIndexString);

            // ENMU-D (device type 8) names its ports without the offset.
            var enmuD = new Channel(2) { DevType = 8, DiagChannelArray = "eth-1/3|iec61850MMS".Split('|') };
            Assert.Equal("LAN-1/3", enmuD.DiagChannelProtocolString);
            Assert.Equal("IEC 61850", enmuD.DiagChannelProtocolTypeString);
        }

        [Fact]
        public void TcpSocketShowsInterfaceProtocolTypeAndState()
        {
            var socket = new TcpSocket(1) { TCPsocketsString = "eth-0 |chanel|iec104", TCPsocketsState = 2 };

            Assert.Equal("LAN-1", socket.TCPsocketsString);
            Assert.Equal(Properties.Localization.channel, socket.TcpProtocolType);
            Assert.Equal("IEC104", socket.TCPProtocol);
            Assert.Equal("listen", socket.TCPsocketsStateString);

            // The view rereads the type when its change is announced.
            string announcedType = null;
            socket.PropertyChanged += (s, e) => { if (e.PropertyName == "TcpProtocolType") announcedType = socket.TcpProtocolType; };
            socket.TCPsocketsString = "rs0 | V.UART2 ";
            socket.TCPsocketsState = 0;
            Assert.Equal("RS-0 ", socket.TCPsocketsString);
            Assert.Equal("TCP Port 2", socket.TcpProtocolType);
            Assert.Equal("TCP Port 2", announcedType);
            Assert.Equal("-", socket.TCPProtocol);
            Assert.Equal("", socket.TCPsocketsStateString);

            socket.TCPsocketsString = "eth-1/3G |device|TCPmodbus";
            Assert.Equal("GPRS/3G", socket.TCPsocketsString);
            Assert.Equal(Properties.Localization.device, socket.TcpProtocolType);
            Assert.Equal("Modbus TCP", socket.TCPProtocol);

            // ENMU-D (device type 8) names its ports without the offset.
            var enmuD = new TcpSocket(2) { DevType = 8, TCPsocketsString = "eth-1/3" };
            Assert.Equal("LAN-1/3", enmuD.TCPsocketsString);
            Assert.Equal("-", enmuD.TCPProtocol);
        }

        [Fact]
        public void EcitStatisticRowDescribesItsCounter()
        {
            // GetEcitStatTable reads the index as INTEGER and both counters as Counter32.
            var row = new Ecit_StatTable(2, "frames", 10L, 12L);
            Assert.StartsWith("количество принятых кадров", row.EcitStatDescrRus);
            Assert.Equal(string.Empty, new Ecit_StatTable(12, "x", 0L, 0L).EcitStatDescrRus);
        }

        [Fact]
        public void MeasurementMarksInvalidValuesAndShowsThemTrimmed()
        {
            var valid = new PMUMeasurment { Parameter = "50.01", Time = "12:00:00" };
            var marked = new PMUMeasurment { Parameter = "!49.98!", Time = "12:00:01" };

            Assert.False(valid.Valid);
            Assert.True(marked.Valid);
            Assert.Equal("49.98", marked.ParameterValue);
            Assert.Equal("12:00:01", marked.TimeValue);
        }
    }
}
