/*
 * Turns a numeric product type code, defaulting to 1, into its name by looking it up in an XML
 * file that sits beside the entry assembly.
 */
using System.Reflection;
using System.Xml;

namespace Evnevio.EvviFen
{
    public class ProductTypeConfiguration
    {
        private ushort _producttype = 1;

        public string ProductType
        {
            get
            {
                // The file is loaded and searched again on every read of the property, so a
                // missing or malformed file surfaces here as an exception.
                var doc = new XmlDocument();
                string assyPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                doc.Load(assyPath + @"\TransducerProductType.xml");
                // Example: code 1 becomes "0x0001", which must match the Code attribute text
                // exactly, including upper-case hex digits.
                string findptString = "0x" + _producttype.ToString("X4");
                XmlNode productTypeNode =
                    doc.SelectSingleNode("/ProductTypeInfo/Transducer/ProductType[@Code=\"" + findptString + "\"]");
                // When no element matches, an ApplicationException is raised instead of returning
                // a default name.
                if (productTypeNode == null)
                    throw new System.ApplicationException("ProductType " + _producttype.ToString("X") + @"does not defined in the file( TransducerProductType.xml ).");
                return productTypeNode.Attributes["Name"].Value;
            }
        }

        #region Constructors
        public ProductTypeConfiguration()
        {
        }
        public ProductTypeConfiguration(ushort initialization)
        {
            _producttype = initialization;
        }
        #endregion Constructors
    }
}
