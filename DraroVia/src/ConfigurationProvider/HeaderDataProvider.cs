/*
 * Returns a newly constructed Cfg_HeaderData for any DataSet, without reading the DataSet at all.
 */
using System.Data;
using DraroVia.Interface;
using VelriNex;
using VelriNex.ConfigurationData;
using ObteVan;
using Spark.Extensions;

namespace DraroVia.ConfigurationProvider
{
    public class HeaderDataProvider
    {
        public Cfg_HeaderData FetchParameters(DataSet ds)
        {           
            return new Cfg_HeaderData();
        }
    }
}
