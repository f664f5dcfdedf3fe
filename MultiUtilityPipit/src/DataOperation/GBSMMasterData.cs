/*
 * Groups three plain row types, ProductMst, ProductTypeMst and ProductVersionMst, which DataFilter
 * fills from the Product_Mst, producttype_mst and product_version tables. The outer class holds no
 * data of its own, only an empty constructor. Each row type holds settable properties named after
 * the columns read into them.
 */
using System;

namespace MultiUtilityPipit.DataOperation
{
    public class GBSMMasterData
    {
        #region Functions

        /// <summary>
        /// All constructors here are empty, so the int ids start at 0 and the strings at null until
        /// DataFilter assigns them.
        /// </summary>
        public GBSMMasterData()
        {
        }
        // Product Mst Class
        public class ProductMst
        {
            // Properties
            public int PId
            {
                get;
                set;
            }

            public string ProductName
            {
                get;
                set;
            }

            public int PTypeId
            {
                get;
                set;
            }

            public string FileType
            {
                get;
                set;
            }

            public ProductMst()
            {
            }
        }

        // Product Type Mst Class
        public class ProductTypeMst
        {
            // Properties
            public int PTypeId
            {
                get;
                set;
            }

            public string PTypeDescription
            {
                get;
                set;
            }

            public ProductTypeMst()
            {
            }
        }

        // Product Version Mst Class
        public class ProductVersionMst
        {
            // Properties
            public int PId
            {
                get;
                set;
            }

            public string VersionNo
            {
                get;
                set;
            }

            /// <summary>
            /// Stored as text from the column's ToString(), so a database null arrives as an empty
            /// string.
            /// </summary>
            public string SuppSectionId
            {
                get;
                set;
            }

            public int VersionRefNo
            {
                get;
                set;
            }

            public string ClemName
            {
                get;
                set;
            }

            public ProductVersionMst() 
            {
            }
        }

        #endregion
    }
}
