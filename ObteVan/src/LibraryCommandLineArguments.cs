using System;
using System.IO;

namespace ObteVan
{
    /// <summary>
    /// Library Command Line Arguments: the product, tariff and CLEM files the host was started with for an
    /// automated (PAT) or prepayment ("PP") run. The values are held once for the process, so the static
    /// Instance and every instance made through a singleton see the same arguments.
    /// </summary>
    public class LibraryCommandLineArguments
    {
        private static readonly LibraryCommandLineArguments instance = new LibraryCommandLineArguments();
        private static string fPATProductName;
        private static string fPATItemCode;
        private static string fPATSaveTariffFileName;
        private static string fPATLoadTariffFileName;
        private static string fPATClemFileName;
        private static string fPATLib150StartMeterNo;
        private static string fPATLib150EndMeterNo;
        private static bool fISPATLaunchCorrectly;

        /// <summary>
        /// The one set of command line arguments.
        /// </summary>
        public static LibraryCommandLineArguments Instance
        {
            get { return instance; }
        }

        /// <summary>Product name the host was launched for.</summary>
        public string FPATProductName
        {
            get { return fPATProductName; }
            set { fPATProductName = value; }
        }

        /// <summary>Item code given after '@' in the product argument.</summary>
        public string FPATItemCode
        {
            get { return fPATItemCode; }
            set { fPATItemCode = value; }
        }

        /// <summary>Tariff file to save, or "PP" for a prepayment run.</summary>
        public string FPATSaveTariffFileName
        {
            get { return fPATSaveTariffFileName; }
            set { fPATSaveTariffFileName = value; }
        }

        /// <summary>Tariff file to load.</summary>
        public string FPATLoadTariffFileName
        {
            get { return fPATLoadTariffFileName; }
            set { fPATLoadTariffFileName = value; }
        }

        /// <summary>CLEM variable file.</summary>
        public string FPATClemFileName
        {
            get { return fPATClemFileName; }
            set { fPATClemFileName = value; }
        }

        /// <summary>First meter number of a Liberty 150 range.</summary>
        public string FPATLib150StartMeterNo
        {
            get { return fPATLib150StartMeterNo; }
            set { fPATLib150StartMeterNo = value; }
        }

        /// <summary>Last meter number of a Liberty 150 range.</summary>
        public string FPATLib150EndMeterNo
        {
            get { return fPATLib150EndMeterNo; }
            set { fPATLib150EndMeterNo = value; }
        }

        /// <summary>True once ValidatePATArguments has accepted the arguments.</summary>
        public bool FISPATLaunchCorrectly
        {
            get { return fISPATLaunchCorrectly; }
            set { fISPATLaunchCorrectly = value; }
        }

        /// <summary>
        /// Accepts the arguments when a product and a tariff file to save are named, and every file to read
        /// exists: the tariff file to load (required for a prepayment run) and the CLEM file, where given.
        /// </summary>
        public void ValidatePATArguments()
        {
            FISPATLaunchCorrectly = false;
            if (string.IsNullOrEmpty(FPATProductName) || string.IsNullOrEmpty(FPATSaveTariffFileName))
                return;

            if (FPATSaveTariffFileName.ToUpper() == "PP")
            {
                FISPATLaunchCorrectly = File.Exists(FPATLoadTariffFileName);
                return;
            }

            if (!string.IsNullOrEmpty(FPATClemFileName) && !File.Exists(FPATClemFileName))
                return;
            if (!string.IsNullOrEmpty(FPATLoadTariffFileName) && !File.Exists(FPATLoadTariffFileName))
                return;

            FISPATLaunchCorrectly = true;
        }
    }
}
