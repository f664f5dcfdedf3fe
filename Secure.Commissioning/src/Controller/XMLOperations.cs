/*
 * Reads and edits one XML file of parameter data through a DataSet, with the path fixed at
 * construction. Lookups scan the first inferred table in file order: GetFACDI maps a power value
 * to FAC and DI, GetParamterList builds Parameter objects, and GetRolloverList collects rows near
 * a FAC value. Edits and deletes match rows by Name and act on the first match only. The add
 * methods create the file with root element E300_Details when it is missing. GetParamterList
 * depends on the static CommissioningParameter.FamilyType, and GetRolloverList on
 * CommissioningParameter.FAC, so those values should be set before the calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;
using Secure.Commissioning.Model;

namespace Secure.Commissioning.Controller
{
    
    /// <summary>
    /// Every edit reads the whole file into a DataSet and writes it all back with WriteXml.
    /// </summary>
    public class XMLOperations
    {

        #region Variable Declaration      


        /// <summary>
        /// The single file path used by every method; no method changes it after the constructor.
        /// </summary>
        string XMLFileName = "";
        string FACParamFileName = "";

        #endregion
        #region Constructor function
        /// <summary>
        /// The path is not checked here, so each method handles a missing file on its own: edits
        /// and deletes do nothing, GetFACDI returns its default, the add methods create the file,
        /// and the list methods throw from ReadXml.
        /// </summary>
        public XMLOperations(string aXmlFileName)
        {
            XMLFileName = aXmlFileName;
        }
        #endregion 

        public void DeleteParamScaling(Parameter aObjParam)
        {
            if (System.IO.File.Exists(XMLFileName) == true)
            {
                XmlTextReader r = new XmlTextReader(XMLFileName);
                System.Data.DataSet objDs = new System.Data.DataSet();
                // Tables[0] is the first table that ReadXml infers from the file's elements, so
                // the file's layout decides which element's rows are scanned.
                objDs.ReadXml(XMLFileName);
                // Every row is checked.
                // Only the first match is deleted.
                for (int i = 0; i < objDs.Tables[0].Rows.Count; i++)
                {
                    if (objDs.Tables[0].Rows[i]["Name"].ToString() == aObjParam.Name)
                    {
                        // Delete only marks the row as deleted; WriteXml then writes the current
                        // rows, so the marked row is left out of the saved file.
                        objDs.Tables[0].Rows[i].Delete();
                        break; 
                    }

                }
 
                // The file is written back even when no row matched, so a call for an unknown name
                // still rewrites it unchanged.
                objDs.WriteXml(XMLFileName);
            }

        }
        /// <summary>
        /// Returns the first row where powerMin &lt;= aPower &lt; powerMax. If none matches, the
        /// top bound of the last row is also accepted. Otherwise, or with no file, FAC and DI are
        /// 0.
        /// </summary>
        public FacDI GetFACDI(double aPower)
        {
            FacDI objFDI = new FacDI();

            if (System.IO.File.Exists(XMLFileName) == true)
            {
                XmlTextReader r = new XmlTextReader(XMLFileName);
                System.Data.DataSet objDs = new System.Data.DataSet();
                objDs.ReadXml(XMLFileName);

                for (int i= 0; i<objDs.Tables[0].Rows.Count; i++)
                {
                    // The lower bound is inclusive and the upper is exclusive, so a boundary value
                    // goes to the higher range; with rows [0,10) and [10,20), a power of 10
                    // selects the second row.
                    if (((Convert.ToDouble(objDs.Tables[0].Rows[i]["powerMin"]) <= (Convert.ToDouble(aPower))) && (Convert.ToDouble(objDs.Tables[0].Rows[i]["powerMax"]) > (Convert.ToDouble(aPower)))))
                    {                        
                        DataRow dr = objDs.Tables[0].Rows[i];
                        objFDI.FAC = Convert.ToInt32(objDs.Tables[0].Rows[i]["FAC"]);
                        objFDI.DI = Convert.ToInt32(objDs.Tables[0].Rows[i]["DI"]);
                        return objFDI;
                    }
                }
                // With no rows, index is -1 and the lookup throws.
                int index = objDs.Tables[0].Rows.Count - 1;
                // Reached only when no range held aPower; it lets the top of the table count, so
                // with a last row whose powerMax is 20, a power of 20 gives that row's FAC and DI,
                // while 25 leaves the default.
                if (aPower == (Convert.ToSingle(objDs.Tables[0].Rows[index]["powerMax"])))
                {
                    DataRow dr = objDs.Tables[0].Rows[index];
                    objFDI.FAC = Convert.ToInt32(objDs.Tables[0].Rows[index]["FAC"]);
                    objFDI.DI = Convert.ToInt32(objDs.Tables[0].Rows[index]["DI"]);
                }
            }               
            return objFDI;
        
        } 
        public void EditParamScaling(Parameter aObjParam)
        {
            if (System.IO.File.Exists(XMLFileName) == true)
            {
                XmlTextReader r = new XmlTextReader(XMLFileName);
                System.Data.DataSet objDs = new System.Data.DataSet();
                objDs.ReadXml(XMLFileName);
                // Checks every row like the delete.
                for (int i = 0; i < objDs.Tables[0].Rows.Count; i++)
                {
                    // Unlike the delete, Name is cast rather than converted, so a row with no Name
                    // value throws InvalidCastException instead of being skipped.
                    if ((string)objDs.Tables[0].Rows[i]["Name"] == aObjParam.Name)
                    {
                        // The value is stored as text, matching how ReadXml infers columns without
                        // a schema.
                        objDs.Tables[0].Rows[i]["Value"] = aObjParam.Value.ToString();
                        break;
                    }

                }

                objDs.WriteXml(XMLFileName);
            }
        }
        /// <summary>
        /// Rows named RFAC are kept only when FamilyType is "Premier 300". A missing file throws
        /// from ReadXml. An unknown Datatype leaves the default, IEEE752.
        /// </summary>
        public List<Parameter> GetParamterList()
        {

            System.Data.DataSet objDs = new System.Data.DataSet();
            // There is no existence check here, so a missing file throws instead of giving an
            // empty list.
            objDs.ReadXml(XMLFileName);

            List<Parameter> List = new List<Parameter>();

            for (int i = 0; i < objDs.Tables[0].Rows.Count; i++)
            {
                // A row is skipped only when both parts hold: it is named RFAC and the family is
                // something other than "Premier 300".
                if (((objDs.Tables[0].Rows[i]["Name"].ToString() == "RFAC") && (Model.CommissioningParameter.FamilyType != "Premier 300")) == false) 
                {
                Parameter a = new Parameter();
                a.Name = objDs.Tables[0].Rows[i]["Name"].ToString();                
                // The size text must parse to a number from 0 to 255; any other value throws and
                // stops the whole list.
                a.Size = Convert.ToByte(objDs.Tables[0].Rows[i]["size"]);
                a.Address = objDs.Tables[0].Rows[i]["Address"].ToString();
                a.DataForMeter = objDs.Tables[0].Rows[i]["DataForMeter"].ToString();
                // Matching is exact and case-sensitive, so a value such as "hex" also keeps the
                // default type.
                switch (objDs.Tables[0].Rows[i]["Datatype"].ToString())
                {
                    
                    case "IEEE752":
                        a.DataType = ParameterDataType.IEEE752;
                        break;
                    case "HEX":
                        a.DataType = ParameterDataType.HEX;
                        break;
                    case "BCD":
                        a.DataType = ParameterDataType.BCD;
                        break;
                }
                List.Add(a);
                a = null;

                }
            }
                return List;
        }

        /// <summary>
        /// Stores Name, Address, Size and Value in the PowerMin, PowerMax, FAC and DI columns. A
        /// new file is created with a single Constants element.
        /// </summary>
        public void AddParameterScaling(Parameter aObjParam)
        {
           
            if (System.IO.File.Exists(XMLFileName) == true)
            {
                XmlTextReader r = new XmlTextReader(XMLFileName);
                System.Data.DataSet objDs = new System.Data.DataSet();
                objDs.ReadXml(XMLFileName);

                DataRow dr;
                // The existing file must already contain a Constants table; Tables returns null
                // for an unknown name, and NewRow then throws.
                dr = objDs.Tables["Constants"].NewRow();
                dr["PowerMin"] = aObjParam.Name;
                dr["PowerMax"] = aObjParam.Address;
                dr["FAC"] = aObjParam.Size;
                dr["DI"] = aObjParam.Value;

                objDs.Tables["Constants"].Rows.Add(dr);
                objDs.WriteXml(XMLFileName);
            }
            else
            {
                // A new file holds one Constants element whose fields are attributes; ReadXml
                // reads these attributes back as columns, so later adds land in the same table.
                XmlTextWriter w = new XmlTextWriter(XMLFileName, Encoding.UTF8);
              try
              {

                  w.WriteStartDocument();
                
                  w.WriteStartElement("E300_Details");
              
                    w.WriteStartElement("Constants");
                  
                    w.WriteAttributeString("PowerMin", aObjParam.Name);
                    w.WriteAttributeString("PowerMax", aObjParam.Address);
                    w.WriteAttributeString("FAC", aObjParam.Size.ToString());
                    w.WriteAttributeString("DI", aObjParam.Value.ToString());
                    w.WriteEndElement();
                                    w.WriteEndElement();
                                  w.WriteEndDocument();
                            
            }
            catch
            {
                  throw;
            }
            finally
            {
                        // Closing in finally releases the file even when a write throws, and the
                        // exception still reaches the caller through the rethrow.
                        if (w != null)
                        {   
                            w.Close();
                            w = null; 
                        }
                    }
            }
        }

      /// <summary>
      /// Same row scan as DeleteParamScaling.
      /// </summary>
      public void DeleteParam(Parameter aObjParam)
      {             
            if (System.IO.File.Exists(XMLFileName) == true)
            {
                XmlTextReader r = new XmlTextReader(XMLFileName);
                System.Data.DataSet objDs = new System.Data.DataSet();
                objDs.ReadXml(XMLFileName);
                // Rows are compared as text with ToString, so a missing Name compares as an empty
                // string rather than throwing.
                for (int i = 0; i < objDs.Tables[0].Rows.Count; i++)
                {
                    if (objDs.Tables[0].Rows[i]["Name"].ToString() == aObjParam.Name)
                    {
                        objDs.Tables[0].Rows[i].Delete();
                        break; 
                    }

                }
 
                objDs.WriteXml(XMLFileName);
            }

        }

    

      public void EditParam(Parameter aObjParam)
      {
         
            if (System.IO.File.Exists(XMLFileName) == true)
            {
                XmlTextReader r = new XmlTextReader(XMLFileName);
                System.Data.DataSet objDs = new System.Data.DataSet();
                objDs.ReadXml(XMLFileName);
                // Checks every row and updates Value and DataForMeter of the first match only.
                for (int i = 0; i < objDs.Tables[0].Rows.Count; i++)
                {
                    // Name matching is exact and case-sensitive; a name differing only in case is
                    // treated as absent and nothing changes.
                    if (objDs.Tables[0].Rows[i]["Name"].ToString() == aObjParam.Name)
                    {
                        objDs.Tables[0].Rows[i]["Value"] = aObjParam.Value.ToString();
                        objDs.Tables[0].Rows[i]["DataForMeter"] = aObjParam.DataForMeter;
                        break;
                    }

                }
                objDs.WriteXml(XMLFileName);
            }
        }
        /// <summary>
        /// A new file gets Name, Address, Size, Value, DataForMeter and DataType, the same
        /// columns written when adding to an existing file.
        /// </summary>
        public void AddParameter(Parameter aObjParam)
        {            

            if (System.IO.File.Exists(XMLFileName) == true)
            {
                XmlTextReader r = new XmlTextReader(XMLFileName);
                System.Data.DataSet objDs = new System.Data.DataSet();
                objDs.ReadXml(XMLFileName);

                DataRow dr;
                // The table name must match the element name "Perameter" that the else branch
                // writes, or NewRow is called on null and throws.
                dr = objDs.Tables["Perameter"].NewRow();
                dr["Name"] = aObjParam.Name;
                dr["Address"] = aObjParam.Address;               
                dr["Size"] = aObjParam.Size;
                dr["Value"] = aObjParam.Value;
                dr["DataForMeter"] = aObjParam.DataForMeter;
                dr["DataType"] = aObjParam.DataType;

                objDs.Tables["Perameter"].Rows.Add(dr);
                objDs.WriteXml(XMLFileName);
            }
            else
            {
                // A new file starts with this one parameter; later calls take the branch above and
                // add rows to it.
                XmlTextWriter w = new XmlTextWriter(XMLFileName, Encoding.UTF8);
                try
                {

                    w.WriteStartDocument();

                    w.WriteStartElement("E300_Details");

                    w.WriteStartElement("Perameter");

                    w.WriteAttributeString("Name", aObjParam.Name);
                    w.WriteAttributeString("Address", aObjParam.Address);                   
                    w.WriteAttributeString("Size", aObjParam.Size.ToString());
                    w.WriteAttributeString("Value", aObjParam.Value.ToString());
                    w.WriteAttributeString("DataForMeter", aObjParam.DataForMeter);
                    // The enum is written as its name, for example "HEX".
                    w.WriteAttributeString("DataType", aObjParam.DataType.ToString());
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndDocument();

                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (w != null)
                    {
                        w.Close();
                        w = null; 
                    }
                }
            }
        }
   

        /// <summary>
        /// Appends rows whose FAC is within one of the current FAC. RPosition is 1 for FAC-1, 0 for
        /// FAC and -1 for FAC+1; with FAC 5, rows 4, 5 and 6 give 1, 0 and -1.
        /// </summary>
        public void GetRolloverList(ref List<RolloverParameter> RolloverParam)
        {
            System.Data.DataSet objDs = new System.Data.DataSet();
            // A missing file throws here; the caller's list is only appended to and never cleared,
            // so calling twice with the same list repeats the rows.
            objDs.ReadXml(XMLFileName);

   
            for (int i = 0; i < objDs.Tables[0].Rows.Count; i++)
            {
                // FAC is parsed as Int16 from the row's text, so a non-numeric or out-of-range FAC
                // throws and ends the scan.
                if ((CommissioningParameter.FAC - 1 == Convert.ToInt16(objDs.Tables[0].Rows[i]["FAC"])) || (CommissioningParameter.FAC == Convert.ToInt16(objDs.Tables[0].Rows[i]["FAC"])) || (CommissioningParameter.FAC + 1 == Convert.ToInt16(objDs.Tables[0].Rows[i]["FAC"])))
                { 
                RolloverParameter a = new RolloverParameter();
                a.FAC = Convert.ToInt16(objDs.Tables[0].Rows[i]["FAC"]);
                a.DisplayUnit = objDs.Tables[0].Rows[i]["DisplayUnit"].ToString();
                a.EnergyDisplayFormat = objDs.Tables[0].Rows[i]["EnergyDisplayFormat"].ToString();
                a.MaxDemandDisplay = objDs.Tables[0].Rows[i]["MaxDemandDisplay"].ToString();
                a.RisingDemandDisplay = objDs.Tables[0].Rows[i]["RisingDemandDisplay"].ToString();
                a.CMDDisplayFormat = objDs.Tables[0].Rows[i]["CMDDisplayFormat"].ToString();
                // The three tests are exclusive because FAC-1, FAC and FAC+1 differ, so exactly
                // one of them sets RPosition for each row that passed the filter.
                if (Convert.ToInt16(objDs.Tables[0].Rows[i]["FAC"]) == CommissioningParameter.FAC - 1)
                {
                    a.RPosition = 1;                    
                }
                if (Convert.ToInt16(objDs.Tables[0].Rows[i]["FAC"]) == CommissioningParameter.FAC)
                {
                    a.RPosition = 0;                 
                }
                if (Convert.ToInt16(objDs.Tables[0].Rows[i]["FAC"]) == CommissioningParameter.FAC + 1)
                {
                    a.RPosition = -1;                   
                }
                RolloverParam.Add(a);
                a = null;
                }
            }               
        }
    }
}
