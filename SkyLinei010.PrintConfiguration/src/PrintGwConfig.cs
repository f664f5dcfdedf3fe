/*
 * Prints the gateway network settings held in GlobalData.GateWayConfig.aGatewayConfiguration as a
 * two-column label/value table in the given PDF section. PrintData first creates the table through
 * CreateTableFieldHeader and always writes the APN, user name and password rows. It then adds a
 * three-row block (domain name, IP address, port) for each of the primary TCP, primary UDP,
 * secondary TCP and secondary UDP servers that is not null. A final event-notify phone row follows
 * when that value is not null. Any exception is logged and stops further rows, leaving the earlier
 * rows in the section.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;
using SkyLinei010.Common;

namespace SkyLinei010.PrintConfiguration
{
    /// <summary>
    /// Declared without an access modifier, so it is internal and can only be created inside this
    /// assembly, as PrintWrapper.AssignObject does.
    /// </summary>
    class PrintGwConfig : Common.IPrintConfiguration
    {
        /// <summary>
        ///Create the Table for Field Header
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private Table CreateTableFieldHeader(Section section)
        {
            // Starts as null so that a failed AddTable returns null; PrintData then throws a
            // NullReferenceException at its first AddRow, and its catch logs it.
            Table TabFieldHeader = null;

            try
            {
                TabFieldHeader = section.AddTable();
                TabFieldHeader.Borders.Width = 0.75;

                // Matches the two 6 cm columns of the product-details table, so both tables line
                // up under the 12 cm section header that PrintWrapper draws above them.
                var column = TabFieldHeader.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
                TabFieldHeader.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintGatewayConfiguration", " CreateTableFieldHeader " + ex.Message);
            }

            return TabFieldHeader;
        }

        /// <summary>
        /// Method to print Gateway Info
        /// </summary>
        public void PrintData(Section PdfSection)
        {
            try
            {
                String NetworkApn;
                String NetworkUsername;
                String NetworkPassword;
                String PrimTcpdomainname;
                String PrimTcpipaddress;
                String PrimTcpportno;
                String PrimUdpdomainname;
                String PrimUdpipaddress;
                String PrimUdpportno;
                String SecondTcpdomainname;
                String SecondTcpipaddress;
                String SecondTcpportno;
                String SecondUdpdomainname;
                String SecondUdpipaddress;
                String SecondUdpportno;
                String Notifydataphone;


                //Create Gateway config
                Table tabFieldHeader = CreateTableFieldHeader(PdfSection);
                  
                // If GateWayConfig or aGatewayConfiguration is null, the next line throws after
                // this row and its label were added, so the report keeps a single "Network APN"
                // row with an empty value cell.
                Row row = tabFieldHeader.AddRow();
                row.Cells[0].AddParagraph("Network APN");
                // A null setting becomes an empty string, so the value cell is still created and
                // the row stays two cells wide.
                NetworkApn = GlobalData.GateWayConfig.aGatewayConfiguration.NetworkApn != null ? GlobalData.GateWayConfig.aGatewayConfiguration.NetworkApn : string.Empty;
                row.Cells[1].AddParagraph(NetworkApn);

                row = tabFieldHeader.AddRow();
                row.Cells[0].AddParagraph("Network User Name");
                NetworkUsername = GlobalData.GateWayConfig.aGatewayConfiguration.NetworkUserName != null ? GlobalData.GateWayConfig.aGatewayConfiguration.NetworkUserName : string.Empty;
                row.Cells[1].AddParagraph(NetworkUsername);

                row = tabFieldHeader.AddRow();
                row.Cells[0].AddParagraph("Network Password");
                NetworkPassword = GlobalData.GateWayConfig.aGatewayConfiguration.NetworkPassword != null ? GlobalData.GateWayConfig.aGatewayConfiguration.NetworkPassword : string.Empty;
                row.Cells[1].AddParagraph(NetworkPassword);

                // Each server block is all or nothing: a null server object skips its three rows.
                // With every server and the notify number present the table has 3 + 4×3 + 1 = 16
                // rows; with only the primary TCP server it has 6.
                if (GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer != null)
                {
                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Primary TCP - Domain Name");
                    PrimTcpdomainname = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer.DomainName != null ? GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer.DomainName : string.Empty;
                    row.Cells[1].AddParagraph(PrimTcpdomainname);

                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Primary TCP - IP Address");
                    // The raw IpAddress is passed through CommonFunctions.ConvertToIP before
                    // printing, and only when it is not null; otherwise the cell is empty.
                    PrimTcpipaddress = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer.IpAddress != null ? CommonFunctions.ConvertToIP(GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer.IpAddress) : string.Empty;
                    row.Cells[1].AddParagraph(PrimTcpipaddress);

                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Primary TCP - Port No");
                    // The port has no null check of its own and is printed through ToString; the
                    // enclosing test guarantees only that the server object exists.
                    PrimTcpportno = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer.PortNo.ToString();
                    row.Cells[1].AddParagraph(PrimTcpportno);
                }

                if (GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer != null)
                {
                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Primary UDP - Domain Name");
                    PrimUdpdomainname = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer.DomainName != null ? GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer.DomainName : string.Empty;
                    row.Cells[1].AddParagraph(PrimUdpdomainname);

                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Primary UDP  - IP Address");
                    PrimUdpipaddress = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer.IpAddress != null ? CommonFunctions.ConvertToIP(GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer.IpAddress) : string.Empty;
                    row.Cells[1].AddParagraph(PrimUdpipaddress);

                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Primary UDP  - Port No");
                    PrimUdpportno = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer.PortNo.ToString();
                    row.Cells[1].AddParagraph(PrimUdpportno);
                }

                if (GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer != null)
                {
                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Secondary TCP - Domain Name");
                    SecondTcpdomainname = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer.DomainName != null ? GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer.DomainName : string.Empty;
                    row.Cells[1].AddParagraph(SecondTcpdomainname);

                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Secondary TCP - IP Address");
                    SecondTcpipaddress = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer.IpAddress != null ? CommonFunctions.ConvertToIP(GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer.IpAddress) : string.Empty;
                    row.Cells[1].AddParagraph(SecondTcpipaddress);

                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Secondary TCP - Port No");
                    SecondTcpportno = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer.PortNo.ToString();
                    row.Cells[1].AddParagraph(SecondTcpportno);
                }

                // Same three-row layout as the other server blocks, read from SecondaryUdpServer,
                // so all four blocks print in the order primary TCP, primary UDP, secondary TCP,
                // secondary UDP.
                if (GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer != null)
                {
                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Secondary UDP - Domain Name");
                    SecondUdpdomainname = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer.DomainName != null ? GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer.DomainName : string.Empty;
                    row.Cells[1].AddParagraph(SecondUdpdomainname);

                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Secondary UDP- IP Address");
                    SecondUdpipaddress = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer.IpAddress != null ? CommonFunctions.ConvertToIP(GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer.IpAddress) : string.Empty;
                    row.Cells[1].AddParagraph(SecondUdpipaddress);

                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Secondary UDP - Port No");
                    SecondUdpportno = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer.PortNo.ToString();
                    row.Cells[1].AddParagraph(SecondUdpportno);
                }

                // Unlike the string settings, a null notify number drops the whole row instead of
                // printing an empty cell.
                if (GlobalData.GateWayConfig.aGatewayConfiguration.EventNotifyDataNo != null)
                {
                    row = tabFieldHeader.AddRow();
                    row.Cells[0].AddParagraph("Event Notify Phone number");
                    // Converted with ToString because EventNotifyDataNo is not used as a string
                    // here, unlike the other settings.
                    Notifydataphone = GlobalData.GateWayConfig.aGatewayConfiguration.EventNotifyDataNo.ToString();
                    row.Cells[1].AddParagraph(Notifydataphone);
                }
            }
            catch (Exception ex)
            {
                // The log names the class and the failing step; rows added before the exception
                // stay in the table.
                Logger.Log("PrintGatewayConfigData", " PrintGatewayConfiguration " + ex.Message);
            }
        } 
    }
}
