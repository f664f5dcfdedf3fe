/*
 * Static serial connection settings shared across the process; SerailPortList queries the system's
 * port names again on every read.
 */
using System;
using System.IO.Ports;

namespace Secure.Commissioning.Model
{
    static class ConnectionDetail
    {
        public static String Comport { get; set; }
        public static int baudrate { get; set; }
        public static int TimeOut { get; set; }
        public static MeterMode CurrentMeterMode { get; set; }
        public static string[] SerailPortList { get { return SerialPort.GetPortNames(); } }
    }
}
