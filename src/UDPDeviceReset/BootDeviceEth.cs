/*
 * Runs a UDP boot protocol with one network device. EthStart resolves Host to an IPv4 address,
 * binds a local port from 60000 upward and sends start packets. After that, commands made of a
 * 12-byte header, an optional payload and a trailing CRC are exchanged with the device. Each send
 * resets a shared event and posts an async receive first; the receive callback fills _rxBuf and
 * sets the event, and UdpRx waits on it, validates the reply and answers challenge packets. A
 * successful start also runs a 500 ms timer that pings the device when idle and raises the static
 * LostConnection event on failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

/// <summary>
/// Row holder that keeps the combined time and date text whole and splits it only when Time is
/// read.
/// </summary>
public class StatusPPSQuarzTable
{
	public string DateTimeValue { get; set; }

	public string Time
	{
		get
		{
			// Reading Time needs a newline in DateTimeValue: "a\nb" returns "a" and sets Date to
			// "b", while text with no newline makes strings[1] throw IndexOutOfRangeException.
			string[] strings = DateTimeValue.Split('\n');
			Date = strings[1];
			return strings[0];
		}
	}
	public string Date { get; set; }
	public double Value { get; set; }
	public String Temperature { get; set; }

	private int TimeID;
	public StatusPPSQuarzTable (int TimeID, string Time, double Value, string Temp)
	{
		this.TimeID = TimeID;
		DateTimeValue = Time;
		this.Value = Value;
		Temperature = Temp;
	}

	public StatusPPSQuarzTable (string Time, double Value, string Temp)
	{
		DateTimeValue = Time;
		this.Value = Value;
		Temperature = Temp;
	}

	public StatusPPSQuarzTable () { }
}

/// <summary>
/// Row holder; the three-argument constructor leaves every hour and minute statistic at 0.
/// </summary>
public class StatusPPSTable
{
	public string Time { get; set; }
	public int Value { get; set; }
	public int MaxHour { get; set; }
	public int AvgHour { get; set; }
	public int MinHour { get; set; }
	public int MaxMinute { get; set; }
	public int AvgMinute { get; set; }
	public int MinMinute { get; set; }

	private int TimeID;
	public StatusPPSTable (int TimeID, string Time, int Value)
	{
		this.TimeID = TimeID;
		this.Time = Time;
		this.Value = Value;
	}

	public StatusPPSTable (int TimeID, string Time, int Value, int MaxHour, int AvgHour, int MinHour,
								int MaxMinute, int AvgMinute, int MinMinute)
	{
		this.TimeID = TimeID;
		this.Time = Time;
		this.Value = Value;
		this.MaxHour = MaxHour;
		this.AvgHour = AvgHour;
		this.MinHour = MinHour;
		this.MaxMinute = MaxMinute;
		this.AvgMinute = AvgMinute;
		this.MinMinute = MinMinute;
	}
}

namespace UDPDeviceReset
{
	public abstract class BootDeviceEth
	{
		/// <summary>
		/// Every header built here starts with this value, and UdpRx rejects any reply whose work
		/// field differs.
		/// </summary>
		public const uint WorkId = 0x6B726F77;

		/// <summary>
		/// Reset before each send and set by OnUdpReceive or UdpException; UdpRx blocks on it.
		/// </summary>
		private readonly ManualResetEvent _udpHandle = new ManualResetEvent(false);
		/// <summary>
		/// Starts signalled and is never reset in this code, so the WaitOne in EthPing returns at
		/// once.
		/// </summary>
		private readonly ManualResetEvent _pingHandle = new ManualResetEvent(true);
		private UdpClient _udp;
		private int _udpPort;

		protected DateTime _ethLastCommand;
		protected System.Timers.Timer _ethTimer;
		protected int _txLen;
		protected int _rxLen;

		/// <summary>
		/// Carries the client into the receive callback, so EndReceive runs on the socket the
		/// receive was posted on even if _udp is later replaced.
		/// </summary>
		private class UdpReceiveState
		{
			public UdpClient Client;
			public UdpReceiveState ()
			{
			}
			public UdpReceiveState (UdpClient udp)
			{
				Client = udp;
			}
		}

		public HashSet<uint> DeviceIds { get; private set; } = new HashSet<uint>();
		public int UdpPort { get; protected set; } = 4553;

		protected readonly byte[] memory = new byte[0x200000];
		protected readonly bool[] kBytes = new bool[0x800];
		public bool ConnectionFromSN { get; set; } = true;
		public string Host { get; set; }
		public string Password { get; set; }

		/// <summary>
		/// Written into the ID field of every outgoing header; the ID setter overwrites it.
		/// </summary>
		public uint IdIP { get; protected set; } = 0xF427EC35U;

		protected byte[] _txBuf = new byte[0x800];
		protected byte[] _rxBuf = new byte[0x800];
		private System.Net.IPAddress _ip;

		#region Start
		/// <summary>
		/// Starts signalled, so the resolve loop in EthStart returns false after one failed lookup;
		/// UdpRx also sets it after 16 challenges.
		/// </summary>
		public static ManualResetEvent MainEvent = new ManualResetEvent(true);

		protected virtual bool EthStart ()
		{
			// Password is cut to 32 chars, and a shorter one is padded with '\0'; a null Password
			// makes Take throw.
			char[] passwd = new char[32];
			Password.Take(32).ToArray().CopyTo(passwd, 0);

			// get ip
			while ((_ip = GetIPAddress()) == null)
			{
				if (MainEvent.WaitOne(100))
					return false;
			}
			// Both start packets are 48 bytes: four uints, then 32 chars written as one ASCII byte
			// each. The by-address packet carries uint.MaxValue as its serial.
			UdpBootStart startByAddress = new UdpBootStart
			{
				serial = uint.MaxValue,
				boot = ((uint)'t' << 24) | ((uint)'o' << 16) | ((uint)'o' << 8) | 'b',
				ID = IdIP,
				IP = BitConverter.ToUInt32(_ip.GetAddressBytes(), 0),
				password = passwd,
			};
			UdpBootStart startBySerial = new UdpBootStart
			{
				serial = SerialNumber,
				boot = ((uint)'t' << 24) | ((uint)'o' << 16) | ((uint)'o' << 8) | 'b',
				ID = IdIP,
				IP = BitConverter.ToUInt32(_ip.GetAddressBytes(), 0),
				password = passwd,
			};
			// open port
			UdpOpen();
			// try connect
			for (int j = 0; j < 3; j++)
			{
				// The by-serial packet goes to the broadcast address, the by-address packet to
				// _ip; each of the three tries waits up to 500 ms.
				if (ConnectionFromSN)
				{
					var serialPacket = startBySerial.ToByteArray();
					UdpWrite(serialPacket, serialPacket.Length, true);
				}

				var addressPacket = startByAddress.ToByteArray();
				UdpWrite(addressPacket, addressPacket.Length);

				if (UdpRx(500))
				{
					var cmd = _rxBuf.ToUdpBootCmd();
					// Only cmd 11 with an empty payload counts as an ack; any other valid reply
					// ends the start with no retry.
					if (cmd.cmd == 11 && cmd.cmd_len == 0)
					{
						// The ping timer starts only after the serial is read; a failed read
						// closes the socket.
						var iRet = EthGetSerial();
						if (!iRet)
						{ // Serial ERROR
							UdpClose();
							return iRet;
						}
						else
						{
							EthStartPing();
							return iRet;
						}
					}
					else
					{ // Ack ERROR
						UdpClose();
						return false;
					}
				}
			}
			// timeout
			UdpClose();
			return false;
		}

		protected void EthStartPing ()
		{
			// Stops any earlier timer so only one keeps pinging; Elapsed runs on a thread-pool
			// thread.
			EthStopPing();
			_ethTimer = new System.Timers.Timer(500);
			_ethTimer.Elapsed += (s, e) => EthPing();
			_ethTimer.Enabled = true;
		}

		protected void EthStopPing ()
		{
			if (_ethTimer != null && _ethTimer.Enabled)
			{
				_ethTimer.Enabled = false;
				_pingHandle.Set();
			}
		}

		protected virtual void EthPing ()
		{
			// Pings only after 3 s without a UdpTx, although the timer fires every 500 ms.
			if ((DateTime.Now - _ethLastCommand).TotalSeconds < 3)
				return;
			bool fAck = false;
			// Up to three tries of 2 s each. The first valid reply ends the loop, so a reply other
			// than cmd 7 with an empty payload also counts as a lost connection.
			for (int i = 0; i < 3; i++)
			{
				_pingHandle.WaitOne();

				_txBuf.FillUdpBootCmd(IdIP, 7);
				UdpTx();

				if (UdpRx(2000))
				{
					var cmd = _rxBuf.ToUdpBootCmd();
					fAck = (cmd.cmd == 7 && cmd.cmd_len == 0);
					break;
				}
			}
			if (!fAck)
				OnLostConnection();
		}

		protected virtual bool EthGetSerial ()
		{
			for (int i = 0; i < 3; i++)
			{
				// Create adds two zero bytes after the empty payload; UdpTx writes the CRC into
				// them.
				var cmd = UdpBootCmd.Create(IdIP, 9, new byte[] { });
				cmd.CopyTo(_txBuf, 0);
				UdpTx();
				if (UdpRx(2000))
				{
					var cmdOk = _rxBuf.ToUdpBootCmd();
					if (cmdOk.cmd == 9 && cmdOk.cmd_len == 4)
					{
						// The 4-byte serial sits right after the 12-byte header.
						SerialNumber = BitConverter.ToUInt32(_rxBuf, Marshal.SizeOf(cmdOk));
						return true;
					}
					return false;
				}
			}
			return false;
		}

		protected virtual void EthReset ()
		{
			// Sends cmd 8 and ignores the content of any reply; the socket closes either way,
			// which also stops pinging.
			for (int i = 0; i < 3; i++)
			{
				_txBuf.FillUdpBootCmd(IdIP, 8);
				UdpTx();
				if (UdpRx(2000))
				{
					_rxBuf.ToUdpBootCmd();
					break;
				}
			}
			UdpClose();
		}
		#endregion

		#region Udp
		public static int GetAvailablePort(int startingPort)
		{
			var properties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
			var tcpConnectionPorts = properties.GetActiveTcpConnections()
				.Where(n => n.LocalEndPoint.Port >= startingPort)
				.Select(n => n.LocalEndPoint.Port);
			var tcpListenerPorts = properties.GetActiveTcpListeners()
				.Where(n => n.Port >= startingPort)
				.Select(n => n.Port);
			var udpListenerPorts = properties.GetActiveUdpListeners()
				.Where(n => n.Port >= startingPort)
				.Select(n => n.Port);

			// Returns the first port at or above startingPort that is not used by a TCP
			// connection, a TCP listener or a UDP listener, or 0 if every candidate is taken.
			return Enumerable.Range(startingPort, ushort.MaxValue)
				.Where(i => !tcpConnectionPorts.Contains(i))
				.Where(i => !tcpListenerPorts.Contains(i))
				.Where(i => !udpListenerPorts.Contains(i))
				.FirstOrDefault();
		}

		protected void UdpOpen ()
		{
			// Needs _ip set beforehand, because the local bind address is taken from
			// FindLocalIP(_ip).
			UdpClose();
			_udp = new UdpClient
			{
				EnableBroadcast = true,
				MulticastLoopback = true
			};
			_udpPort = GetAvailablePort(60000);
			_udp.Client.Bind(new System.Net.IPEndPoint(SNMPDiagWPF.Classes.BootClass.Network.FindLocalIP(_ip), _udpPort));
		}

		public System.Net.IPAddress GetIPAddress()
		{
			try
			{
				// Returns the first IPv4 address only; a lookup exception or an answer with no
				// IPv4 address gives null.
				return System.Net.Dns.GetHostAddresses(Host.Trim()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
			}
			catch
			{
				return null;
			}
		}

		protected void UdpClose()
		{
			EthStopPing();
			if (_udp == null) return;
			_udp.Close();
			_udp = null;
		}

		/// <summary>
		/// Sends raw bytes with no CRC, as the start packets need. The receive is posted before the
		/// send so a fast reply is not lost.
		/// </summary>
		protected void UdpWrite(byte[] data, int count, bool broadcast = false)
		{
			_rxLen = 0;

			var ip = broadcast ? System.Net.IPAddress.Broadcast : _ip;
			var endPoint = new System.Net.IPEndPoint(ip, UdpPort);
			var udp = _udp;
			_udpHandle.Reset();

			UdpReceiveState st = new UdpReceiveState(_udp);
			udp.BeginReceive(OnUdpReceive, st);

			try { udp.Send(data, count, endPoint); }
			catch (Exception e) { UdpException(e); }
		}

		protected virtual void UdpTx()
		{
			var head = _txBuf.ToUdpBootCmd();
			var lenData = head.cmd_len;
			// The CRC goes right after the header and payload; with an empty payload it fills
			// bytes 12–13 and _txLen is 14.
			BitConverter.GetBytes(CrcFt3(_txBuf, Marshal.SizeOf(head) + lenData)).CopyTo(
				_txBuf, Marshal.SizeOf(head) + lenData);

			_rxLen = 0;
			_udpHandle.Reset();

			UdpReceiveState st = new UdpReceiveState(_udp);

			// With the socket closed, the event is set and _rxLen is 0, so a waiting UdpRx fails
			// its length check and does not time out.
			if (_udp == null) { UdpException(); return; }
			_udp.BeginReceive(OnUdpReceive, st);

			_txLen = Marshal.SizeOf(head) + lenData + 2;
			// EthPing measures idle time from this timestamp.
			_ethLastCommand = DateTime.Now;
			var endPoint = new System.Net.IPEndPoint(_ip, UdpPort);

			try { _udp.Send(_txBuf, _txLen, endPoint); }
			catch (Exception e) { UdpException(e); }
		}

		private void UdpException(Exception e = null)
		{
			// Setting the event with zero length makes UdpRx return false instead of waiting out
			// its timeout.
			_rxLen = 0;
			_udpHandle.Set();
		}

		private void OnUdpReceive(IAsyncResult ar)
		{
			// Swallows every exception, including a datagram larger than _rxBuf, which makes
			// CopyTo throw before the event is set.
			try { OnUdpReceive((UdpReceiveState)ar.AsyncState, ar); }
			catch { }
		}

		private void OnUdpReceive(UdpReceiveState state, IAsyncResult ar)
		{
			System.Net.IPEndPoint endPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);

			byte[] bytes = null;
			// EndReceive throws once the socket is closed; the handler then returns without
			// signalling, and UdpRx times out.
			try { bytes = state.Client.EndReceive(ar, ref endPoint); }
			catch (Exception) { return; }

			// Datagrams from other addresses are dropped and the receive is posted again on the
			// same client.
			if (!endPoint.Address.Equals(_ip))
			{ // receive from another client
				state.Client.BeginReceive(OnUdpReceive, state);
				return;
			}

			bytes?.CopyTo(_rxBuf, 0);
			_rxLen = bytes?.Length ?? 0;
			_udpHandle.Set();
		}

		protected bool UdpRx(int timeout)
		{
			// Up to 16 challenge rounds. Checks run in order: work marker, ID, exact length, at
			// most 1500 bytes, and a CRC over the whole packet that must come to 0.
			var txCmd = UdpBootCmd.Create(IdIP, 10, 4);
			for (int i = 0; i < 16; i++)
			{
				if (!_udpHandle.WaitOne(timeout))
					return false;
				var cmd = _rxBuf.ToUdpBootCmd();
				if (cmd.work != WorkId)
					return false;
				if (cmd.ID != IdIP)
					return false;
				var headerSize = Marshal.SizeOf(cmd);
				// Length must be header plus payload plus 2 CRC bytes: a 4-byte payload needs
				// exactly 18 bytes.
				if (_rxLen != headerSize + cmd.cmd_len + 2)
					return false;
				if (_rxLen > 1500)
					return false;
				if (CrcFt3(_rxBuf, _rxLen) != 0)
					return false;

				// A cmd 10 reply with a 4-byte payload is a challenge. The answer is
				// FindHash(challenge, IdIP) in a cmd 10 packet of 16 bytes, and UdpTx adds the CRC
				// and posts a new receive. Any other valid reply returns true.
				if (cmd.cmd == 10 && cmd.cmd_len == 4)
				{
					using (var ms = new MemoryStream(_txBuf))
					using (var bw = new BinaryWriter(ms))
					{
						bw.Write(txCmd.work);
						bw.Write(txCmd.ID);
						bw.Write(txCmd.cmd_len);
						bw.Write(txCmd.cmd);
						uint challenge = BitConverter.ToUInt32(_rxBuf, headerSize);
						challenge = FindHash(challenge, IdIP);
						bw.Write(challenge);
					}
					UdpTx();
				}
				else
					return true;
			}
			// After 16 challenges in a row, MainEvent is signalled and the call fails.
			MainEvent.Set();
			return false;
		}
		#endregion

		#region Members
		public string Name { get; protected set; }
		public int HexProtect { get; protected set; }
		public int HexSize { get; protected set; }
		public uint ID
		{
			get => _baseId;
			// Sets the base ID and copies it into every per-interface ID, IdIP included.
			set
			{
				_baseId = value;
				IdHash = value;
				IdCom = value;
				IdUsb = value;
				IdIP = value;
				IdFirmware = value;
			}
		}

		private uint _baseId;
		public uint IdFirmware { get; protected set; }
		public uint IdHash { get; protected set; }
		public uint IdCom { get; protected set; }
		public uint IdUsb { get; protected set; }
		public ushort PID { get; protected set; }
		public uint SerialNumber { get; set; }
		public bool IsBelsazaVersion { get; protected set; }
		#endregion

		#region Methods
		public virtual void Connect ()
		{
			// Reset runs even when EthStart returned false.
			EthStart();
			Reset();
		}

		public virtual void Reset () => EthReset();

		/// <summary>
		/// reversed is word with its 32 bits reversed, built by swapping bits, pairs, nibbles, bytes
		/// and then halves. For example, 0x00000001 becomes 0x80000000.
		/// </summary>
		protected uint FindHash(uint word, uint id)
		{
			var reversed = word;
			reversed = ((reversed & 0x55555555) << 1) | ((reversed & 0xAAAAAAAA) >> 1);
			reversed = ((reversed & 0x33333333) << 2) | ((reversed & 0xCCCCCCCC) >> 2);
			reversed = ((reversed & 0x0f0f0f0f) << 4) | ((reversed & 0xF0F0F0F0) >> 4);
			reversed = ((reversed & 0x00ff00ff) << 8) | ((reversed & 0xFF00FF00) >> 8);
			reversed = ((reversed & 0x0000ffff) << 16) | ((reversed & 0xFFFF0000) >> 16);
			// Each step adds word*id and subtracts reversed*~id, then shifts both left. For word 1
			// and id 1, reversed is 0x80000000: the first step adds 1 and subtracts 0, and
			// reversed then becomes 0. Later steps add 2, 4 … 2^31, so the result is 0xFFFFFFFF.
			var res = 0u;
			for (int i = 0; i < 32; ++i)
			{
				// This uses uint arithmetic that wraps modulo 2^32 in the default unchecked
				// context. After 32 left shifts, word and reversed are both 0.
				res += word * id;
				res -= reversed * (~id);
				word <<= 1;
				reversed <<= 1;
			}
			return res;
		}

		public static ushort CrcFt3(byte[] data, int count)
		{
			// Processes each byte MSB first. On feedback the register shifts in a 1 and is XORed
			// with 0x9EB2, and the two result bytes are swapped; a count of 0 gives 0.
			ushort crc = 0;
			for (int i = 0; i < count; ++i)
			{
				byte ib = data[i];
				for (int j = 0; j < 8; ++j)
				{
					crc ^= (ushort)((ib & 0x80) << 8);
					if ((crc & 0x8000) > 0)
					{
						crc = (ushort)((crc << 1) | 1);
						crc ^= 0x9EB2;
					}
					else
					{
						crc = (ushort)(crc << 1);
					}
					ib <<= 1;
				}
			}

			return (ushort)((crc >> 8) | (crc << 8));
		}
		#endregion

		#region LostConnection
		/// <summary>
		/// Static, so subscribers hear from every instance; it is raised on the ping timer's
		/// thread.
		/// </summary>
		public static event EventHandler LostConnection;
		protected virtual void OnLostConnection ()
		{
			LostConnection?.Invoke(this, EventArgs.Empty);
		}
		#endregion
	}

	public static class BootInterfaceEthExtensions
	{
		public static void FillUdpBootCmd(this byte[] tx, uint id, ushort cmd)
		{
			// Overwrites only the first 12 bytes of tx with a header whose cmd_len is 0,
			// little-endian; the rest of the buffer is left as it was.
			using (MemoryStream ms = new MemoryStream(tx))
			using (BinaryWriter bw = new BinaryWriter(ms))
			{
				bw.Write(BootDeviceEth.WorkId);
				bw.Write(id);
				bw.Write((ushort)0);
				bw.Write(cmd);
			}
		}
		public static byte[] ToByteArray(this UdpBootCmd cmd)
		{
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter bw = new BinaryWriter(ms, Encoding.ASCII))
			{
				bw.Write(cmd.work);
				bw.Write(cmd.ID);
				bw.Write(cmd.cmd_len);
				bw.Write(cmd.cmd);
				return ms.ToArray();
			}
		}
		public static UdpBootCmd ToUdpBootCmd(this byte[] arr)
		{
			// A buffer shorter than 12 bytes yields an all-zero header, which fails UdpRx's work
			// check.
			if (arr.Length < 12)
				return new UdpBootCmd();
			using (MemoryStream ms = new MemoryStream(arr))
			using (BinaryReader br = new BinaryReader(ms, Encoding.ASCII))
			{
				return new UdpBootCmd
				{
					work = br.ReadUInt32(),
					ID = br.ReadUInt32(),
					cmd_len = br.ReadUInt16(),
					cmd = br.ReadUInt16(),
				};
			}
		}
		public static byte[] ToByteArray(this UdpBootStart data)
		{
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter bw = new BinaryWriter(ms, Encoding.ASCII))
			{
				bw.Write(data.boot);
				bw.Write(data.ID);
				bw.Write(data.serial);
				bw.Write(data.IP);
				bw.Write(data.password);
				return ms.ToArray();
			}
		}
	}

	public class Enkm3 : BootDeviceEth
	{
		/// <summary>
		/// Each device class only sets identity and size constants; the ID setter also sets IdIP,
		/// which is used on the wire.
		/// </summary>
		public Enkm3()
		{
			Name = "ENKM3";
			ID = 0xF427EC35;
			PID = 0xEC05;
			HexSize = 1024;
			HexProtect = 64;
			IsBelsazaVersion = true;
		}
	}

	public class Enkm3_HW6 : BootDeviceEth
	{
		public Enkm3_HW6()
		{
			Name = "Enkm3_HW6";
			ID = 0xF427EC36;
			PID = 0xEC06;
			HexSize = 1024;
			HexProtect = 64;
			IsBelsazaVersion = true;
		}
	}

	public class Enks2BKV : BootDeviceEth
	{
		/// <summary>
		/// PID is not set here, so it stays 0.
		/// </summary>
		public Enks2BKV()
		{
			Name = "Enks2BKV";
			ID = 0x32F4E2BC;
			HexSize = 512;
			HexProtect = 128;
			IsBelsazaVersion = true;
		}
	}

	public class Enks3MV2 : BootDeviceEth
	{
		public Enks3MV2()
		{
			Name = "Enks3M";
			ID = 0x32F4E32B;
			HexSize = 768;
			HexProtect = 64;
			IsBelsazaVersion = true;
		}
	}

	public class Enks3MV3 : BootDeviceEth
	{
		public Enks3MV3()
		{
			Name = "Enks3MV3";
			ID = 0x32F4E33C;
			HexSize = 768;
			HexProtect = 64;
			IsBelsazaVersion = true;
		}
	}

	public class Enks3MGT : BootDeviceEth
	{
		public Enks3MGT()
		{
			Name = "Enks3MGT";
			ID = 0x32F2EC32; PID = 0xE305;
			HexSize = 512;
			HexProtect = 64;
			IsBelsazaVersion = true;
		}
	}

	public class Enks3MV5 : BootDeviceEth
	{
		public Enks3MV5()
		{
			Name = "Enks3MV5";
			ID = 0x32F4E30E;
			PID = 0xE30E;
			HexSize = 640;
			HexProtect = 64;
			IsBelsazaVersion = true;
		}
	}

	public class EnmuA : BootDeviceEth
	{
		public EnmuA()
		{
			Name = "EnmuA";
			ID = 0xEA010001; PID = 0xEA01;
			HexSize = 512;
			HexProtect = 64;
			IsBelsazaVersion = true;
		}
	}

	public class EnmuD : BootDeviceEth
	{
		public EnmuD()
		{
			Name = "EnmuD";
			ID = 0xED010001;
			HexSize = 2048;
			HexProtect = 64;
			IsBelsazaVersion = true;
		}
	}

	public class Pmu31A : BootDeviceEth
	{
		public Pmu31A()
		{
			Name = "Pmu31A";
			ID = 0xE427E31A;
			HexSize = 512;
			HexProtect = 64;
			IsBelsazaVersion = true;
		}
	}

	public class Pmu31D : BootDeviceEth
	{
		public Pmu31D()
		{
			Name = "Pmu31D";
			ID = 0xE427E31D;
			HexSize = 1024;
			HexProtect = 64;
			IsBelsazaVersion = true;
		}
	}

	/// <summary>
	/// Fields are in wire order; Marshal.SizeOf gives 12, which the code uses as the payload
	/// offset.
	/// </summary>
	public struct UdpBootCmd
	{
		public uint work;
		public uint ID;
		public ushort cmd_len;
		public ushort cmd;

		public static UdpBootCmd Create(uint id, ushort cmd, ushort cmdLen)
		{
			return new UdpBootCmd
			{
				work = BootDeviceEth.WorkId,
				ID = id,
				cmd_len = cmdLen,
				cmd = cmd,
			};
		}
		public static byte[] Create(uint id, ushort cmd, byte[] data)
		{
			// The result is header, data and 2 zero bytes reserved for the CRC: empty data gives
			// 14 bytes.
			var headBytes = Create(id, cmd, (ushort)data.Length).ToByteArray();
			var bytes = new byte[headBytes.Length + data.Length + 2];
			headBytes.CopyTo(bytes, 0);
			data.CopyTo(bytes, headBytes.Length);
			return bytes;
		}
	}
}
