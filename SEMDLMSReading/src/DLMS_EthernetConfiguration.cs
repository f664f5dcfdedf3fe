using System;
using System.Globalization;

namespace SEMDLMSReading
{
    /// <summary>
    /// Address settings of one Ethernet port, as dotted text.
    /// </summary>
    public class DLMS_IPv4Settings
    {
        public string IPAddress { get; set; }
        public string Subnetmask { get; set; }
        public string Gateway { get; set; }

        public DLMS_IPv4Settings()
        {
            IPAddress = string.Empty;
            Subnetmask = string.Empty;
            Gateway = string.Empty;
        }
    }

    /// <summary>
    /// The IPv4 setup of the meter's two Ethernet ports, and the conversions between the dotted
    /// text the screen shows and the packed address of the IPv4 setup object. The DLMS client
    /// packs the first octet into the high byte (it reads and writes the four octets high byte
    /// first), so 192.168.1.10 is 0xC0A8010A.
    /// </summary>
    public class DLMS_EthernetConfiguration
    {
        public DLMS_IPv4Settings dlmsEth0;
        public DLMS_IPv4Settings dlmsEth1;

        public DLMS_EthernetConfiguration()
        {
            dlmsEth0 = new DLMS_IPv4Settings();
            dlmsEth1 = new DLMS_IPv4Settings();
        }

        public string ConvertIntToIPStr(uint aIPAddress)
        {
            return ((aIPAddress >> 24) & 0xFF) + "." + ((aIPAddress >> 16) & 0xFF) + "." +
                   ((aIPAddress >> 8) & 0xFF) + "." + (aIPAddress & 0xFF);
        }

        /// <summary>
        /// Throws FormatException or OverflowException unless the text is four dot-separated
        /// numbers of 0 to 255.
        /// </summary>
        public uint ConvertStrIPToInt(string aIPAddress)
        {
            string[] octets = aIPAddress.Trim().Split('.');
            if (octets.Length != 4)
                throw new FormatException("Not an IPv4 address: " + aIPAddress);
            uint address = 0;
            foreach (string octet in octets)
                address = (address << 8) | byte.Parse(octet.Trim(), NumberStyles.None, CultureInfo.InvariantCulture);
            return address;
        }
    }
}
