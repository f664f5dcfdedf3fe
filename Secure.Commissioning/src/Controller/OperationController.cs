/*
 * Base for job controllers, each of which implements ExecuteJob to run a job on a file and return
 * a resultCode. A private helper copies port, baud rate and timeout settings into
 * ConnectionDetail.
 */
using System;
using Secure.Commissioning.Model;
using Secure.Commissioning.Properties;

namespace Secure.Commissioning.Controller
{
    abstract class OperationController
    {
        #region Abstract Functions
        public abstract resultCode ExecuteJob(string objFile);
        #endregion
        #region Helper Functions
        private bool DetermineConnectionParameter()
        {
            ConnectionDetail.Comport = Settings.Default.Comport;
            ConnectionDetail.baudrate = Convert.ToInt32(Settings.Default.Baudrate);
            ConnectionDetail.TimeOut = Convert.ToInt32(Settings.Default.TimeOut);
            return true;
        }
        #endregion

    }
}
