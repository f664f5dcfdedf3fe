/*
 * Two providers fill the button configuration in two passes. The event pass replaces FObjButton
 * and maps each row of its first table to an event record with a name, a code and a reference
 * number. The action pass then walks those events and, for each one, gathers the rows of its own
 * first table whose reference matches, and stores them as that event's action list. The shared
 * Cfg_ConfigurationData is the only state linking the two passes. Errors in either pass go to the
 * log and are not rethrown.
 */
using System;
using System.Data;
using System.Linq;
using DraroVia.Interface;
using VelriNex;
using VelriNex.ConfigurationData;
using DraroVia.ResourceString;
using Spark.Extensions;

namespace DraroVia.ConfigurationProvider
{
    /// <summary>
    /// Creates a fresh button container and loads its events; action lists stay null until
    /// ButtonActiondataProvider runs.
    /// </summary>
    public class ButtonEventdataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {


            try
            {

                DataTable dt = ds.Tables[0];

                // classId is read but not used by the queries below.
                int classId = AObjCfgData.FObjHeaderData.FClassTypeID;

                // FObjButton is replaced before any row is read, so a failure later in this method
                // still discards the earlier button data.
                AObjCfgData.FObjButton = new Cfg_ButtonData();


                AObjCfgData.FObjButton.FListButtonEventRecord = (from obj in dt.AsEnumerable()
                                                                 select new ButtonEventRecord()
                                                                      {
                                                                          // Field<int> throws on a DBNull code or reference
                                                                          // value. ToList then never completes, so no event
                                                                          // list is assigned at all.
                                                                          FBtnEvtName = obj.Field<string>(RS_ConfigurationProvider.COL_BtnEvtName),
                                                                          FBtnEvtCode = obj.Field<int>(RS_ConfigurationProvider.COL_BtnEvtCode),
                                                                          FBtnEvtMstRefno = obj.Field<int>(RS_ConfigurationProvider.Tb_ButtonEventMaster + "." + RS_ConfigurationProvider.COL_BtnEvtMstRefno),
                                                                          FListButtonActionRecord=null,

                                                                      }).AsEnumerable().ToList();


            }
            catch (Exception E)
            {


                // Only the message text is logged. The caller gets no sign of failure and keeps
                // whatever state was already set.
                Logger.Log("ButtonDataProvider-ButtonEventdataProvider", "FetchParameters - On Exe: " + E.Message);

            }

        }


    }

    /// <summary>
    /// Needs ButtonEventdataProvider to have run first; a null FObjButton throws and is only
    /// logged.
    /// </summary>
    public class ButtonActiondataProvider : IConfigurationProvider
    {
        void IConfigurationProvider.FetchParameters(DataSet ds, Cfg_ConfigurationData AObjCfgData)
        {


            try
            {
                DataTable dt = ds.Tables[0];


                // Count is read again on every pass. The query captures i, but ToList runs it at
                // once inside the same pass, so each event gets its own matches.
                for (int i = 0; i < AObjCfgData.FObjButton.FListButtonEventRecord.Count; i++)
                {


                    // An action row joins an event when its event reference number equals
                    // FBtnEvtMstRefno; an event with no actions gets an empty list.
                    AObjCfgData.FObjButton.FListButtonEventRecord[i].FListButtonActionRecord = (from obj in dt.AsEnumerable()
                                                                                                where AObjCfgData.FObjButton.FListButtonEventRecord[i].FBtnEvtMstRefno == obj.Field<int>(RS_ConfigurationProvider.COL_BtnEvtMstRefno)
                                                                                                select new ButtonActionRecord()
                                                                                                 {
                                                                                                     // The action code comes from the parameter code
                                                                                                     // column. For example, an event with FBtnEvtMstRefno
                                                                                                     // 5 and rows referencing 5, 5 and 7 gets two
                                                                                                     // actions.
                                                                                                     FBtnActionName = obj.Field<string>(RS_ConfigurationProvider.COL_BtnActionName),
                                                                                                     FBtnActionCode = obj.Field<int>(RS_ConfigurationProvider.COL_BtnActionParamCode),
                                                                                                     FBtnActionMstRefNo = obj.Field<int>(RS_ConfigurationProvider.Tb_ButtonActionMaster + "." + RS_ConfigurationProvider.COL_BtnActionMstRefNo)
                                                                                                 }).AsEnumerable().ToList();

                }

            }
            catch (Exception E)
            {
                // An exception stops the loop: events already handled keep their lists, and later
                // events keep a null action list.
                Logger.Log("ButtonDataProvider-ButtonActiondataProvider", "FetchParameters - On Exe: " + E.Message);

            }
        }


    }
}
