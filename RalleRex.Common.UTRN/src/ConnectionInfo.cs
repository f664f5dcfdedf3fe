/*
 * Holds the settings for one link to a remote endpoint, either a TCP socket or a serial port, and
 * the constructor that runs decides which. Each constructor sets ConnType, so a reader can tell
 * which fields apply. The TCP form fills RemotePortNo and leaves BaudRate, EnableRts and EnableDtr
 * at their defaults; the serial form does the reverse. Only MlpInfoSize and SmapFrameSize can be
 * changed after construction.
 */
using System.Net;

namespace RalleRex.Common.UTRN
{
    public class ConnectionInfo
    {
        public ConnectionType ConnType { get; private set; }
        public string Address { get; private set; }
        public int RemotePortNo { get; private set; }
        public int BaudRate { get; private set; }
        public int Timeout { get; private set; }
        public bool EnableRts { get; private set; }
        public bool EnableDtr { get; private set; }

        public ushort MlpInfoSize { get; set; }
        public ushort SmapFrameSize { get; set; }

        public ConnectionInfo(IPAddress aRemoteAddress, ushort aRemotePortNo, ushort aTimeoutSeconds,
					  ushort aMlpInfoSize, ushort aSmapFrameSize)
        {
            ConnType = ConnectionType.Tcp;
            // The IP is kept as text so both link kinds share one Address field; a null
            // aRemoteAddress throws here.
            Address = aRemoteAddress.ToString();
            RemotePortNo = aRemotePortNo;
            // Seconds are stored as given, with no unit conversion.
            Timeout = aTimeoutSeconds;
            MlpInfoSize = aMlpInfoSize;
            SmapFrameSize = aSmapFrameSize;

        }
        public ConnectionInfo(string aPortName, ushort aBaudRate, ushort aTimeoutSeconds,
                              bool aEnableRts, bool aEnableDtr, ushort aMlpInfoSize, ushort aSmapFrameSize)
        {
            ConnType = ConnectionType.Serial;
            Address = aPortName;
            BaudRate = aBaudRate;
            Timeout = aTimeoutSeconds;
            EnableRts = aEnableRts;
            EnableDtr = aEnableDtr;
            MlpInfoSize = aMlpInfoSize;
            SmapFrameSize = aSmapFrameSize;
        }
    }
}
