/*
 * Packed Ansi layout with no padding: four 32-bit fields then 32 one-byte password chars, 48 bytes
 * when marshalled.
 */
using SNMPDiagWPF;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Windows;
namespace UDPDeviceReset
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct UdpBootStart
    {
        public uint boot;
        public uint ID;
        public uint serial;
        public uint IP;
        /// <summary>
        /// Marshalling needs exactly 32 elements here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] password;
    }
}
