// DeviceAgent: a stand-in for the device itself, for testing SNMPDiagWPF without hardware.
// It answers SNMPv1 GetRequests from a values file and plays the device side of the maker's UDP
// boot protocol (start with password, serial read, ping, reset). Nothing is computed or canned:
// every SNMP value comes from the values file, the boot identity from the command line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceAgent
{
    public static class Program
    {
        const string Usage =
            "usage: DeviceAgent <values file> [port] [--bind A.B.C.D] [--any] [--encoding NAME]\n" +
            "                   [--community NAME]\n" +
            "                   [--boot-id N --serial N --password P [--boot-port N]]\n" +
            "  port          SNMP UDP port (default 161)\n" +
            "  --bind        the agent's own address (default 127.0.0.1)\n" +
            "  --any         also receive broadcasts (second socket on 0.0.0.0, replies from --bind)\n" +
            "  --encoding    encoding of STRING values on the wire (default utf-8, e.g. windows-1251)\n" +
            "  --community   the only community answered (default public)\n" +
            "  --boot-id     device id of the UDP boot protocol (decimal or 0x hex); enables it\n" +
            "  --serial      serial number the boot side reports and matches\n" +
            "  --password    password the boot start packet must carry\n" +
            "  --boot-port   UDP port of the boot protocol (default 4553)";

        public static int Main(string[] args)
        {
            string valuesPath = null, password = null, encodingName = "utf-8", community = "public";
            int port = 161, bootPort = 4553;
            uint? bootId = null, serial = null;
            bool any = false;
            IPAddress bind = IPAddress.Loopback;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string a = args[i];
                    if (a == "--any") any = true;
                    else if (a == "--bind") bind = IPAddress.Parse(Next(args, ref i));
                    else if (a == "--encoding") encodingName = Next(args, ref i);
                    else if (a == "--community") community = Next(args, ref i);
                    else if (a == "--boot-id") bootId = ParseUInt(Next(args, ref i));
                    else if (a == "--serial") serial = ParseUInt(Next(args, ref i));
                    else if (a == "--password") password = Next(args, ref i);
                    else if (a == "--boot-port") bootPort = int.Parse(Next(args, ref i), CultureInfo.InvariantCulture);
                    else if (a.StartsWith("--")) throw new FormatException("unknown option " + a);
                    else if (valuesPath == null) valuesPath = a;
                    else if (i == 1) port = int.Parse(a, CultureInfo.InvariantCulture);
                    else throw new FormatException("unexpected argument " + a);
                }
                if (valuesPath == null)
                    throw new FormatException("no values file");
                if ((bootId != null || serial != null || password != null)
                    && (bootId == null || serial == null || password == null))
                    throw new FormatException("--boot-id, --serial and --password go together");
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            try
            {
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                var values = ValuesFile.Load(valuesPath, Encoding.GetEncoding(encodingName));
                var snmp = new SnmpAgent(values, community);
                var snmpListener = new UdpListener(bind, port, any, snmp.Handle);
                Log($"snmp: {values.Count} values from {valuesPath}, community {community}, listening on {bind}:{port}" + (any ? " (+0.0.0.0)" : ""));
                if (bootId != null)
                {
                    var boot = new BootAgent(bootId.Value, serial.Value, password);
                    var bootListener = new UdpListener(bind, bootPort, any, boot.Handle);
                    Log($"boot: id 0x{bootId.Value:X8} serial {serial.Value}, listening on {bind}:{bootPort}" + (any ? " (+0.0.0.0)" : ""));
                }
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is SocketException || e is ArgumentException)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static string Next(string[] args, ref int i)
        {
            if (++i >= args.Length)
                throw new FormatException(args[i - 1] + " needs a value");
            return args[i];
        }

        static uint ParseUInt(string s)
        {
            return s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? uint.Parse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : uint.Parse(s, CultureInfo.InvariantCulture);
        }

        static readonly object logGate = new object();

        /// <summary>One line to stdout, flushed at once so that a reader of the pipe sees it.</summary>
        public static void Log(string line)
        {
            lock (logGate)
            {
                Console.Out.WriteLine(line);
                Console.Out.Flush();
            }
        }
    }

    /// <summary>One SNMP value: its BER tag and content bytes.</summary>
    public sealed class SnmpValue
    {
        public byte Tag;
        public byte[] Content;
    }

    /// <summary>
    /// The values file: one "OID TYPE VALUE" per line, '#' comments and blank lines skipped.
    /// TYPE is INTEGER, STRING, Counter32, IpAddress or TimeTicks; VALUE is the rest of the line.
    /// </summary>
    public sealed class ValuesFile
    {
        readonly Dictionary<string, SnmpValue> map = new Dictionary<string, SnmpValue>();

        public int Count => map.Count;

        public bool TryGet(string oid, out SnmpValue value) => map.TryGetValue(oid, out value);

        public static ValuesFile Load(string path, Encoding stringEncoding)
        {
            var file = new ValuesFile();
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].TrimEnd('\r');
                string t = line.TrimStart();
                if (t.Length == 0 || t[0] == '#')
                    continue;
                try
                {
                    int sp1 = IndexOfSpace(t, 0);
                    if (sp1 < 0) throw new FormatException("expected OID TYPE VALUE");
                    string oid = NormalizeOid(t.Substring(0, sp1));
                    int typeStart = SkipSpace(t, sp1);
                    int sp2 = IndexOfSpace(t, typeStart);
                    string type = sp2 < 0 ? t.Substring(typeStart) : t.Substring(typeStart, sp2 - typeStart);
                    string text = sp2 < 0 ? "" : t.Substring(SkipSpace(t, sp2));
                    if (oid == null) throw new FormatException("bad OID");
                    if (file.map.ContainsKey(oid)) throw new FormatException("duplicate OID " + oid);
                    file.map[oid] = Parse(type, text, stringEncoding);
                }
                catch (Exception e) when (e is FormatException || e is OverflowException)
                {
                    throw new FormatException($"{path}:{n + 1}: {e.Message}");
                }
            }
            return file;
        }

        static SnmpValue Parse(string type, string text, Encoding stringEncoding)
        {
            var inv = CultureInfo.InvariantCulture;
            switch (type.ToUpperInvariant())
            {
                case "INTEGER":
                    return new SnmpValue { Tag = 0x02, Content = Ber.Integer(int.Parse(text.Trim(), NumberStyles.AllowLeadingSign, inv)) };
                case "STRING":
                    return new SnmpValue { Tag = 0x04, Content = stringEncoding.GetBytes(text) };
                case "COUNTER32":
                    return new SnmpValue { Tag = 0x41, Content = Ber.Unsigned(uint.Parse(text.Trim(), NumberStyles.None, inv)) };
                case "TIMETICKS":
                    return new SnmpValue { Tag = 0x43, Content = Ber.Unsigned(uint.Parse(text.Trim(), NumberStyles.None, inv)) };
                case "IPADDRESS":
                    string[] parts = text.Trim().Split('.');
                    if (parts.Length != 4) throw new FormatException("IpAddress must be A.B.C.D");
                    var ip = new byte[4];
                    for (int i = 0; i < 4; i++)
                        ip[i] = byte.Parse(parts[i], NumberStyles.None, inv);
                    return new SnmpValue { Tag = 0x40, Content = ip };
                default:
                    throw new FormatException("unknown type " + type);
            }
        }

        /// <summary>Dotted decimal arcs without a leading dot, or null if it is not an OID.</summary>
        public static string NormalizeOid(string oid)
        {
            string[] arcs = oid.TrimStart('.').Split('.');
            if (arcs.Length < 2) return null;
            foreach (string arc in arcs)
                if (!uint.TryParse(arc, NumberStyles.None, CultureInfo.InvariantCulture, out _))
                    return null;
            return string.Join(".", arcs);
        }

        static int IndexOfSpace(string s, int from)
        {
            for (int i = from; i < s.Length; i++)
                if (char.IsWhiteSpace(s[i])) return i;
            return -1;
        }

        static int SkipSpace(string s, int from)
        {
            while (from < s.Length && char.IsWhiteSpace(s[from])) from++;
            return from;
        }
    }

    /// <summary>
    /// A UDP port of the agent: the main socket bound to the agent's own address, and with --any a
    /// second socket on 0.0.0.0 for broadcasts. Replies always leave through the main socket, so
    /// their source is the agent's own address. Packets are handled one at a time.
    /// </summary>
    public sealed class UdpListener : IDisposable
    {
        readonly Socket main, any;
        readonly Func<byte[], IPEndPoint, byte[]> handler;
        readonly object gate = new object();
        volatile bool closed;

        public UdpListener(IPAddress address, int port, bool withAny, Func<byte[], IPEndPoint, byte[]> handler)
        {
            this.handler = handler;
            main = Open(new IPEndPoint(address, port));
            if (withAny)
                any = Open(new IPEndPoint(IPAddress.Any, port));
            Start(main);
            if (any != null)
                Start(any);
        }

        static Socket Open(IPEndPoint ep)
        {
            var s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            s.EnableBroadcast = true;
            s.Bind(ep);
            return s;
        }

        void Start(Socket s)
        {
            new Thread(() => Receive(s)) { IsBackground = true }.Start();
        }

        void Receive(Socket s)
        {
            var buf = new byte[65536];
            while (!closed)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int n;
                try { n = s.ReceiveFrom(buf, ref from); }
                catch (SocketException) { continue; }   // e.g. ICMP port unreachable on Windows
                catch (ObjectDisposedException) { return; }
                var data = new byte[n];
                Array.Copy(buf, data, n);
                byte[] reply;
                lock (gate)
                    reply = handler(data, (IPEndPoint)from);
                if (reply == null)
                    continue;
                try { main.SendTo(reply, from); }
                catch (SocketException e) { Program.Log("send to " + from + " failed: " + e.Message); }
                catch (ObjectDisposedException) { return; }
            }
        }

        public void Dispose()
        {
            closed = true;
            main.Dispose();
            any?.Dispose();
        }
    }
}
