/*
 * Shows and edits a gateway's WSE settings: four report servers, event notify number, largest UDP
 * packet, time zone offset and a grid of daylight saving rows. LoadConfig blanks the page with
 * Clear, then fills it from the gateway configuration, using ShowServer for each server.
 * SaveConfig goes the other way. It reads every field through ReadServer and CommonFunctions
 * helpers and writes to the configuration only after all of them pass. The DST grid columns must
 * stay in the order start, end, offset, because both directions rely on it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using JalnoDor;
using GBHUBDevices.Common;
using GBHUBDevices.ConfigurationData;
using GBHUBDevices.GatewayContracts;

namespace GBHUBDevices.Frames
{
    /// <summary>
    /// WSE page of a gateway: the primary and secondary TCP and UDP servers it reports to, the event notification
    /// number, the largest UDP packet, the time zone offset and the daylight saving periods. A server whose three
    /// fields are all empty is left out of the message.
    /// </summary>
    public partial class WseConfigFrame : BaseConfigFrame, IGbsmGatewayConfigFrame
    {
        public WseConfigFrame()
        {
            InitializeComponent();
            // Blanks whatever text the designer put in the controls, so a new page shows no values
            // until LoadConfig runs.
            Clear();
        }

        public void Clear()
        {
            // LoadConfig calls this first, so a value the new gateway lacks shows empty instead of
            // keeping the previous gateway's text.
            foreach (Control control in new Control[] {
                txtPrimaryTcpDomain, txtPrimaryTcpIp, txtPrimaryTcpPort, txtPrimaryUdpDomain, txtPrimaryUdpIp, txtPrimaryUdpPort,
                txtSecondaryTcpDomain, txtSecondaryTcpIp, txtSecondaryTcpPort, txtSecondaryUdpDomain, txtSecondaryUdpIp, txtSecondaryUdpPort,
                txtEventNotifyNo, txtMaxUdpPacketSize, txtTimeZoneOffset })
            {
                control.Text = string.Empty;
            }
            dgvDst.Rows.Clear();
        }

        public void LoadConfig(ConfigurationParams config)
        {
            Clear();
            GatewayConfiguration gateway = config.aGatewayConfiguration;
            // With no gateway configuration the page stays blank.
            if (gateway == null)
            {
                return;
            }
            ShowServer(gateway.PrimaryTcpServer, txtPrimaryTcpDomain, txtPrimaryTcpIp, txtPrimaryTcpPort);
            ShowServer(gateway.PrimaryUdpServer, txtPrimaryUdpDomain, txtPrimaryUdpIp, txtPrimaryUdpPort);
            ShowServer(gateway.SecondaryTcpServer, txtSecondaryTcpDomain, txtSecondaryTcpIp, txtSecondaryTcpPort);
            ShowServer(gateway.SecondaryUdpServer, txtSecondaryUdpDomain, txtSecondaryUdpIp, txtSecondaryUdpPort);
            txtEventNotifyNo.Text = gateway.EventNotifyDataNo ?? string.Empty;
            // A null nullable shows as an empty box, which ReadOptional on save reads back as
            // null.
            txtMaxUdpPacketSize.Text = gateway.MaxUdpPacketSize.HasValue ? gateway.MaxUdpPacketSize.Value.ToString() : string.Empty;
            txtTimeZoneOffset.Text = gateway.TimeZoneOffset.HasValue ? gateway.TimeZoneOffset.Value.ToString() : string.Empty;
            if (gateway.DstConfiguration != null)
            {
                foreach (DstInfo dst in gateway.DstConfiguration)
                {
                    // Cells are written as text and parsed back in SaveConfig as int start, int
                    // end and short offset.
                    dgvDst.Rows.Add(dst.StartTime.ToString(), dst.EndTime.ToString(), dst.Offset.ToString());
                }
            }
        }

        public bool SaveConfig(ConfigurationParams config)
        {
            ServerInfo primaryTcp, primaryUdp, secondaryTcp, secondaryUdp;
            // The || chain stops at the first bad server, so only that server's error is reported.
            if (!ReadServer(grpbxPrimaryTcp.Text, IpLinkType.TcpIpv4, txtPrimaryTcpDomain, txtPrimaryTcpIp, txtPrimaryTcpPort, out primaryTcp) ||
                !ReadServer(grpbxPrimaryUdp.Text, IpLinkType.UdpIpv4, txtPrimaryUdpDomain, txtPrimaryUdpIp, txtPrimaryUdpPort, out primaryUdp) ||
                !ReadServer(grpbxSecondaryTcp.Text, IpLinkType.TcpIpv4, txtSecondaryTcpDomain, txtSecondaryTcpIp, txtSecondaryTcpPort, out secondaryTcp) ||
                !ReadServer(grpbxSecondaryUdp.Text, IpLinkType.UdpIpv4, txtSecondaryUdpDomain, txtSecondaryUdpIp, txtSecondaryUdpPort, out secondaryUdp))
            {
                return false;
            }
            short? maxUdpPacketSize;
            if (!CommonFunctions.ReadOptional(txtMaxUdpPacketSize, out maxUdpPacketSize))
            {
                return CommonFunctions.InvalidValue(lblMaxUdpPacketSize.Text);
            }
            int? timeZoneOffset;
            if (!CommonFunctions.ReadOptional(txtTimeZoneOffset, out timeZoneOffset))
            {
                return CommonFunctions.InvalidValue(lblTimeZoneOffset.Text);
            }
            List<DstInfo> dstList = new List<DstInfo>();
            foreach (DataGridViewRow row in dgvDst.Rows)
            {
                // Skips the grid's empty placeholder row for new entries, which would otherwise
                // fail parsing.
                if (row.IsNewRow)
                {
                    continue;
                }
                int startTime, endTime;
                short offset;
                if (!int.TryParse(Convert.ToString(row.Cells[0].Value), out startTime) ||
                    !int.TryParse(Convert.ToString(row.Cells[1].Value), out endTime) ||
                    !short.TryParse(Convert.ToString(row.Cells[2].Value), out offset))
                {
                    // Index is zero-based, so the third grid row is reported as "row 3".
                    return CommonFunctions.InvalidValue(grpbxDst.Text + " row " + (row.Index + 1));
                }
                dstList.Add(new DstInfo { StartTime = startTime, EndTime = endTime, Offset = offset });
            }

            if (config.aGatewayConfiguration == null)
            {
                config.aGatewayConfiguration = new GatewayConfiguration();
            }
            GatewayConfiguration gateway = config.aGatewayConfiguration;
            gateway.PrimaryTcpServer = primaryTcp;
            gateway.PrimaryUdpServer = primaryUdp;
            gateway.SecondaryTcpServer = secondaryTcp;
            gateway.SecondaryUdpServer = secondaryUdp;
            gateway.EventNotifyDataNo = CommonFunctions.TextOrNull(txtEventNotifyNo);
            gateway.MaxUdpPacketSize = maxUdpPacketSize;
            gateway.TimeZoneOffset = timeZoneOffset;
            // An empty grid is stored as null, which LoadConfig treats as no rows.
            gateway.DstConfiguration = dstList.Count > 0 ? dstList : null;
            return true;
        }

        private static void ShowServer(ServerInfo server, TextBox domain, TextBox ipAddress, TextBox portNo)
        {
            // A missing server leaves its three boxes empty, as Clear left them.
            if (server == null)
            {
                return;
            }
            domain.Text = server.DomainName ?? string.Empty;
            ipAddress.Text = server.IpAddress != null ? CommonFunctions.ConvertToIP(server.IpAddress) : string.Empty;
            // The port always shows when a server exists, even if domain and IP are both null.
            portNo.Text = server.PortNo.ToString();
        }

        /// <summary>
        /// A server needs its port and a domain name or an IPv4 address; all three empty gives no server.
        /// </summary>
        private static bool ReadServer(string serverName, IpLinkType linkType, TextBox domain, TextBox ipAddress, TextBox portNo, out ServerInfo server)
        {
            // server stays null on every error path and on the all-empty path.
            server = null;
            string domainName = CommonFunctions.TextOrNull(domain);
            string ipText = CommonFunctions.TextOrNull(ipAddress);
            int? port;
            // The port is parsed first, so bad port text is reported even when the other two boxes
            // are empty.
            if (!CommonFunctions.ReadOptional(portNo, out port))
            {
                return CommonFunctions.InvalidValue(serverName + " - Port No");
            }
            // All three boxes empty is accepted. It returns true with server null, so the server
            // is left out of the configuration.
            if (domainName == null && ipText == null && port == null)
            {
                return true;
            }
            // Domain "example" with no port, or a port with no domain and no IP, is rejected.
            if (port == null || (domainName == null && ipText == null))
            {
                return CommonFunctions.InvalidValue(serverName + ": port and a domain name or an IP address are needed");
            }
            byte[] ip = null;
            if (ipText != null)
            {
                IPAddress address;
                if (!IPAddress.TryParse(ipText, out address) || address.AddressFamily != AddressFamily.InterNetwork)
                {
                    return CommonFunctions.InvalidValue(serverName + " - IP Address");
                }
                ip = address.GetAddressBytes();
            }
            // Domain and IP may both be set. Each keeps its own value, and the link type comes
            // from the caller.
            server = new ServerInfo { IpLinkType = linkType, DomainName = domainName, IpAddress = ip, PortNo = port.Value };
            return true;
        }

        #region Button Navigation Events

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is handed to CommonFunctions together with this frame's treeNode.
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike Previous, Next also passes this frame to CommonFunctions.
            CommonFunctions.NextBtn_Click(sender, e, treeNode, this);
        }

        #endregion
    }
}
