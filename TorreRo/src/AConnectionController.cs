using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using VelriNex.ConfigurationData;
using Spark.Connections;
using Spark.Extensions;
using ObteVan;

namespace TorreRo
{
    /// <summary>
    /// Base of the meter connection controllers: holds the communication settings and the link
    /// (a TCP connection for TCP/IP, a serial port otherwise) that the protocol on top uses.
    /// </summary>
    public abstract class AConnectionController
    {
        protected IConnection objIConnection;

        public Cfg_ComSettings CommSettings { get; set; }

        /// <summary>
        /// Keeps the settings and builds the link they name. The link is opened by OpenConnection.
        /// </summary>
        public void SetConnectionProviderBehaviour(Cfg_ComSettings ACommSettings)
        {
            CommSettings = ACommSettings;
            if (CommSettings.FConnectionType == eConnectionType.TCPIP)
            {
                TcpConnection objTcpConnection = new TcpConnection();
                objTcpConnection.SetTimeouts(LibraryIniProperties.TCPIPConnectionTimeout, LibraryIniProperties.TCPIPConnectionTimeout, false);
                objIConnection = objTcpConnection;
            }
            else
            {
                SerialConnection objSerialConnection = new SerialConnection();
                objSerialConnection.PortName = CommSettings.FComPort;
                objSerialConnection.Baudrate = CommSettings.FBaudRate;
                objSerialConnection.ReadTimeout = CommSettings.FTimeOut;
                objSerialConnection.SendTimeout = CommSettings.FTimeOut;
                objIConnection = objSerialConnection;
            }
        }

        /// <summary>
        /// Opens the link. A port check (AIsPortCheck) only opens it; before a session, bytes left
        /// in the port are discarded. False when the port or the address cannot be opened.
        /// </summary>
        public bool OpenConnection(bool AIsPortCheck)
        {
            try
            {
                if (objIConnection is TcpConnection)
                {
                    ((TcpConnection)objIConnection).Connect(new IPEndPoint(IPAddress.Parse(CommSettings.FIPAddress), CommSettings.FPort));
                }
                else
                {
                    ((SerialConnection)objIConnection).Open();
                }
                if (AIsPortCheck == false)
                {
                    objIConnection.Flush();
                }
                return true;
            }
            catch (Exception aException)
            {
                Logger.Log("AConnectionController", "OpenConnection - On Exe: " + aException.Message);
                return false;
            }
        }

        public void CloseConnection()
        {
            try
            {
                if (objIConnection is TcpConnection)
                {
                    ((TcpConnection)objIConnection).Dispose();
                }
                else if (objIConnection is SerialConnection)
                {
                    ((SerialConnection)objIConnection).Close();
                }
            }
            catch (Exception aException)
            {
                Logger.Log("AConnectionController", "CloseConnection - On Exe: " + aException.Message);
            }
        }

        public bool CheckConnectionStatus()
        {
            return objIConnection != null && objIConnection.IsConnected;
        }

        public abstract string GetMeterSerialNumber();

        public abstract int DownloadConfigurationToMeter(int ASectionNumber, Collection<List<byte>> AColConfigTariff);

        public abstract int ReadConfigurationFromMeter(int ASectionNumber, Collection<List<byte>> ColListData);
    }
}
