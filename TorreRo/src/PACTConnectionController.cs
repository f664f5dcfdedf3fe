// The PACT meter protocol (the meter's own mode beside DLMS) is not rebuilt: no part holds it and
// no PACT meter answers here. This controller opens and closes the link through the
// base class; every meter operation reports the meter unreachable.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DLMS;
using Spark.Extensions;

namespace TorreRo
{
    public class PACTConnectionController : AConnectionController
    {
        /// <summary>
        /// Switches the meter on the open link from DLMS into PACT mode. False when the link is
        /// not open or no meter answers, which is always the case here.
        /// </summary>
        public bool ChangeModeFromDLMS()
        {
            if (CheckConnectionStatus() == false)
            {
                Logger.Log("PACTConnectionController", "ChangeModeFromDLMS - the link is not open");
                return false;
            }
            Logger.Log("PACTConnectionController", "ChangeModeFromDLMS - no PACT meter answers");
            return false;
        }

        /// <summary>
        /// Switches the meter back from PACT into DLMS mode. No meter entered PACT mode through
        /// ChangeModeFromDLMS, so there is nothing to switch back.
        /// </summary>
        public void ChangeModeFormPact()
        {
        }

        public override string GetMeterSerialNumber()
        {
            return string.Empty;
        }

        public override int DownloadConfigurationToMeter(int ASectionNumber, Collection<List<byte>> AColConfigTariff)
        {
            return (int)ReadWriteError.DOWNLOAD_CONFIGURATION_FAIL;
        }

        public override int ReadConfigurationFromMeter(int ASectionNumber, Collection<List<byte>> ColListData)
        {
            return (int)ReadWriteError.READ_CONFIGURATION_FAIL;
        }
    }
}
