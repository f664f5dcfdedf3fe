/*
 * Appends a bordered two-column table to a MigraDoc section that lists the gateway settings held
 * in GlobalData.GateWayConfig.aGatewayConfiguration as label/value rows. PrintData is the
 * IPrintConfiguration entry point. It builds the empty table through CreateTableFieldHeader and
 * then adds rows in a fixed order: the three network credential rows, then three rows for each
 * primary or secondary TCP or UDP server that is set, an event notify number row when one is
 * stored, and a HAN transmit power row for two product names. An exception is logged and
 * swallowed, and any rows added before it stay in the document.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using GBHUBDevices.Common;
using Spark.Extensions;
using Logger = Spark.Extensions.Logger;

namespace GBHUBDevices.PrintConfiguration
{
    /// <summary>
    /// The class keeps no state of its own; every printed value is read from GlobalData while
    /// PrintData runs, so the table reflects whatever that holds at that moment.
    /// </summary>
    class PrintGwConfig : IPrintConfiguration
    {
        //this function create table
        Table CreateTableFieldHeader(Section section)
        {
            Table PrintingTable = null;
            try
            {
                // Same layout as the field header table: two 6 cm columns with 0.75 point borders.
                PrintingTable = section.AddTable();
                PrintingTable.Borders.Width = 0.75;

                //Add two columns set to print data
                Column column = PrintingTable.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
                PrintingTable.AddColumn(Unit.FromCentimeter(6));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                // A failure here returns null, so the first AddRow in PrintData throws and that
                // method's catch logs it under its own tag; no rows are printed in that case.
                Logger.Log("PrintGatewayConfiguration", " CreateTableFieldHeader " + ex.Message);
            }
            return PrintingTable;
        }


        public void PrintData(Section PdfSection)
        {
            try
            {
                Table PrintingTable = CreateTableFieldHeader(PdfSection);
                // Each value starts empty and is only overwritten just before its own row is
                // written; none is read again afterwards.
                string NetworkAPN = string.Empty;
                string NetworkUserName = string.Empty;
                string NetworkPassword = string.Empty;
                string PrimaryTCPDomainName = string.Empty;
                string PrimaryTCPIPAddress = string.Empty;
                string PrimaryTCPPortNo = string.Empty;
                string PrimaryUDPDomainName = string.Empty;
                string PrimaryUDPIPAddress = string.Empty;
                string PrimaryUDPPortNo = string.Empty;
                string SecondaryTCPDomainName = string.Empty;
                string SecondaryTCPIPAddress = string.Empty;
                string SecondaryTCPPortNo = string.Empty;
                string SecondaryUDPDomainName = string.Empty;
                string SecondaryUDPIPAddress = string.Empty;
                string SecondaryUDPPortNo = string.Empty;
                string EventNotifyPhoneNumber = string.Empty;

                Row row = PrintingTable.AddRow();
                Cell cell = row.Cells[0];
                cell.AddParagraph("Network APN");
                // A null APN, user name or password prints as an empty value cell instead of
                // dropping the row, so these three rows appear whenever the table itself was
                // created.
                NetworkAPN = GlobalData.GateWayConfig.aGatewayConfiguration.NetworkApn != null ? GlobalData.GateWayConfig.aGatewayConfiguration.NetworkApn : string.Empty;
                cell = row.Cells[1];
                cell.AddParagraph(NetworkAPN);

                Row row1 = PrintingTable.AddRow();
                cell = row1.Cells[0];
                cell.AddParagraph("Network User Name");
                NetworkUserName = GlobalData.GateWayConfig.aGatewayConfiguration.NetworkUserName != null ? GlobalData.GateWayConfig.aGatewayConfiguration.NetworkUserName : string.Empty;
                cell = row1.Cells[1];
                cell.AddParagraph(NetworkUserName);

                Row row2 = PrintingTable.AddRow();
                cell = row2.Cells[0];
                cell.AddParagraph("Network Password");
                NetworkPassword = GlobalData.GateWayConfig.aGatewayConfiguration.NetworkPassword != null ? GlobalData.GateWayConfig.aGatewayConfiguration.NetworkPassword : string.Empty;
                cell = row2.Cells[1];
                cell.AddParagraph(NetworkPassword);



                // Each server block is all or nothing: a null server object leaves out all three
                // of its rows and the later blocks move up. For example, with only the primary TCP
                // server set, no event number and a non-matching product name, the table has 3 + 3
                // = 6 rows.
                if (GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer != null)
                {
                    Row row3 = PrintingTable.AddRow();
                    cell = row3.Cells[0];
                    cell.AddParagraph("Primary TCP - Domain Name");
                    PrimaryTCPDomainName = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer.DomainName != null ? GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer.DomainName : string.Empty;
                    cell = row3.Cells[1];
                    cell.AddParagraph(PrimaryTCPDomainName);

                    Row row4 = PrintingTable.AddRow();
                    cell = row4.Cells[0];
                    cell.AddParagraph("Primary TCP - IP Address");
                    // A stored address goes through CommonFunctions.ConvertToIP for display; a
                    // null address prints as empty without that call.
                    PrimaryTCPIPAddress = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer.IpAddress != null ? CommonFunctions.ConvertToIP(GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer.IpAddress) : string.Empty;
                    cell = row4.Cells[1];
                    cell.AddParagraph(PrimaryTCPIPAddress);

                    Row row5 = PrintingTable.AddRow();
                    cell = row5.Cells[0];
                    cell.AddParagraph("Primary TCP - Port No");
                    // The port gets no null check of its own and is written with ToString, even
                    // when the domain name and address above came out empty.
                    PrimaryTCPPortNo = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryTcpServer.PortNo.ToString();
                    cell = row5.Cells[1];
                    cell.AddParagraph(PrimaryTCPPortNo);
                }


                if (GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer != null)
                {
                    Row row6 = PrintingTable.AddRow();
                    cell = row6.Cells[0];
                    cell.AddParagraph("Primary UDP - Domain Name");
                    PrimaryUDPDomainName = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer.DomainName != null ? GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer.DomainName : string.Empty;
                    cell = row6.Cells[1];
                    cell.AddParagraph(PrimaryUDPDomainName);

                    Row row7 = PrintingTable.AddRow();
                    cell = row7.Cells[0];
                    cell.AddParagraph("Primary UDP  - IP Address");
                    PrimaryUDPIPAddress = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer.IpAddress != null ? CommonFunctions.ConvertToIP(GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer.IpAddress) : string.Empty;
                    cell = row7.Cells[1];
                    cell.AddParagraph(PrimaryUDPIPAddress);

                    Row row8 = PrintingTable.AddRow();
                    cell = row8.Cells[0];
                    cell.AddParagraph("Primary UDP  - Port No");
                    PrimaryUDPPortNo = GlobalData.GateWayConfig.aGatewayConfiguration.PrimaryUdpServer.PortNo.ToString();
                    cell = row8.Cells[1];
                    cell.AddParagraph(PrimaryUDPPortNo);
                }



                // The secondary servers follow the same three-row pattern as the primary ones;
                // with all four servers set, the server blocks contribute 12 rows.
                if (GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer != null)
                {
                    Row row9 = PrintingTable.AddRow();
                    cell = row9.Cells[0];
                    cell.AddParagraph("Secondary TCP - Domain Name");
                    SecondaryTCPDomainName = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer.DomainName != null ? GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer.DomainName : string.Empty;
                    cell = row9.Cells[1];
                    cell.AddParagraph(SecondaryTCPDomainName);

                    Row row10 = PrintingTable.AddRow();
                    cell = row10.Cells[0];
                    cell.AddParagraph("Secondary TCP - IP Address");
                    SecondaryTCPIPAddress = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer.IpAddress != null ? CommonFunctions.ConvertToIP(GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer.IpAddress) : string.Empty;
                    cell = row10.Cells[1];
                    cell.AddParagraph(SecondaryTCPIPAddress);

                    Row row11 = PrintingTable.AddRow();
                    cell = row11.Cells[0];
                    cell.AddParagraph("Secondary TCP - Port No");
                    SecondaryTCPPortNo = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryTcpServer.PortNo.ToString();
                    cell = row11.Cells[1];
                    cell.AddParagraph(SecondaryTCPPortNo);
                }




                if (GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer != null)
                {
                    Row row12 = PrintingTable.AddRow();
                    cell = row12.Cells[0];
                    cell.AddParagraph("Secondary UDP - Domain Name");
                    SecondaryUDPDomainName = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer.DomainName != null ? GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer.DomainName : string.Empty;
                    cell = row12.Cells[1];
                    cell.AddParagraph(SecondaryUDPDomainName);

                    Row row13 = PrintingTable.AddRow();
                    cell = row13.Cells[0];
                    cell.AddParagraph("Secondary UDP- IP Address");
                    SecondaryUDPIPAddress = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer.IpAddress != null ? CommonFunctions.ConvertToIP(GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer.IpAddress) : string.Empty;
                    cell = row13.Cells[1];
                    cell.AddParagraph(SecondaryUDPIPAddress);

                    Row row14 = PrintingTable.AddRow();
                    cell = row14.Cells[0];
                    cell.AddParagraph("Secondary UDP - Port No");
                    SecondaryUDPPortNo = GlobalData.GateWayConfig.aGatewayConfiguration.SecondaryUdpServer.PortNo.ToString();
                    cell = row14.Cells[1];
                    cell.AddParagraph(SecondaryUDPPortNo);
                }

                // Unlike the network rows, this row has no empty fallback; it is only added when a
                // number is stored, and the number is written with ToString.
                if (GlobalData.GateWayConfig.aGatewayConfiguration.EventNotifyDataNo != null)
                {
                    Row row15 = PrintingTable.AddRow();
                    cell = row15.Cells[0];
                    cell.AddParagraph("Event Notify Phone number");
                    EventNotifyPhoneNumber = GlobalData.GateWayConfig.aGatewayConfiguration.EventNotifyDataNo.ToString();
                    cell = row15.Cells[1];
                    cell.AddParagraph(EventNotifyPhoneNumber);
                }

                // The name is upper-cased before comparing, so the match ignores case but
                // otherwise needs one of the two listed names exactly. A null selectedproductname
                // throws here, after all earlier rows are already in the table.
                if (GlobalData.selectedproductname.ToUpper().CompareTo("SKYLINE 53X/03X") == 0 || GlobalData.selectedproductname.ToUpper().CompareTo("SKYLINE 54X/04X") == 0)
                {
                    // With all four servers, an event number and a matching product, the table
                    // ends with 3 + 12 + 1 + 1 = 17 rows.
                    Row row16 = PrintingTable.AddRow();
                    Cell cell2 = row16.Cells[0];
                    cell2.AddParagraph("HAN Tx Power Level : ");
                    cell2 = row16.Cells[1];

                    // The stored level is compared with GlobalData.HanTxPowerLevelUK cast to
                    // sbyte; a match prints entry 1 of GlobalValues.HanTxPowerLevelList.
                    if (GlobalData.GateWayConfig.aGatewayConfiguration.HanTxPowerLevel == (sbyte)GlobalData.HanTxPowerLevelUK)
                    {
                        cell2.AddParagraph(GlobalValues.HanTxPowerLevelList[1].ToString());
                    }
                    else
                    {
                        // A null level prints entry 0; any other non-null level matches neither
                        // branch, so the row keeps its label and an empty value cell.
                        if (GlobalData.GateWayConfig.aGatewayConfiguration.HanTxPowerLevel == null)
                        {
                            cell2.AddParagraph(GlobalValues.HanTxPowerLevelList[0].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Because the error is only logged, the caller is not told of the failure, and the
                // section keeps every row added before the exception.
                Logger.Log("PrintGatewayConfigData", " PrintGatewayConfiguration " + ex.Message);
            }
        }
    }
}
