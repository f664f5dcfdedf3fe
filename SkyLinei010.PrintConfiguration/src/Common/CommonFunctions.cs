using System.Windows.Forms;

namespace SkyLinei010.Common
{
    internal static class CommonFunctions
    {
        /// <summary>
        /// Dotted quad of a 4-byte address, e.g. {192, 168, 0, 1} gives "192.168.0.1"; any other length is
        /// reported and gives an empty string.
        /// </summary>
        public static string ConvertToIP(byte[] data)
        {
            if (data.Length != 4)
            {
                MessageBox.Show("Invalid Ip", "Information", MessageBoxButtons.OK);
                return string.Empty;
            }

            return string.Format("{0}.{1}.{2}.{3}", data[0], data[1], data[2], data[3]);
        }
    }
}
