using System.Collections.Generic;
using System.Xml;

namespace CeweMC.ProductOptions
{
    /// <summary>
    /// The products the program can add (Archive > Add product), read from an XML file in the program folder:
    /// <code>&lt;SupportedProducts&gt;&lt;Product Name="..." Description="..." Path="..." /&gt;...&lt;/SupportedProducts&gt;</code>
    /// </summary>
    public class SupportedProductsProvider
    {
        private List<SupportedProduct> _products = new List<SupportedProduct>();

        public SupportedProductsProvider(string xmlPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlPath);
            foreach (XmlElement productNode in doc.SelectNodes("/SupportedProducts/Product"))
            {
                _products.Add(new SupportedProduct(productNode.GetAttribute("Name"),
                    productNode.GetAttribute("Description"), productNode.GetAttribute("Path")));
            }
        }

        /// <summary>
        /// The products in the order of the file.
        /// </summary>
        public List<SupportedProduct> Products
        {
            get { return _products; }
        }
    }

    /// <summary>
    /// One product the program can add.
    /// </summary>
    public class SupportedProduct
    {
        public SupportedProduct(string name, string description, string path)
        {
            Name = name;
            Description = description;
            Path = path;
        }

        /// <summary>
        /// The product's install folder, beside the ConfigViewMC folder; the product is offered only where it exists.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The product group shown to the user; it becomes the plug-in's caption and its ProductGroup in Config.xml.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// The plug-in's dll, relative to the folder that holds the ConfigViewMC folder.
        /// </summary>
        public string Path { get; private set; }
    }
}
