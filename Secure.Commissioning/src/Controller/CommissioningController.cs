/*
 * Runs a commissioning job in two steps: it loads the parameter list from an XML file beside the
 * running assembly into ListParam, then passes that list to a CommissionParams form, which creates
 * the object file at the given path. A failed load returns its code and no form is shown.
 */
using System;
using System.Collections.Generic;
using Secure.Commissioning.Model;
using System.IO;
using System.Reflection;

namespace Secure.Commissioning.Controller
{
    class CommissioningController : OperationController
    {
      
        public List<Parameter> ListParam;
   
        public override resultCode ExecuteJob(string objFile)
        {
           return  PerformJob(objFile);
        }

        private resultCode ShowCommissioningForm(string objFile)
        {
            // Passing ListParam by ref lets the form replace the field's list, not just change its
            // items.
            CommissionParams objform = new CommissionParams(ref ListParam);
            if (objform.CreateObjectFile(objFile))
            {
                return resultCode.RC_SUCCESS;
            }
            else return resultCode.RC_FAIL;
        }

        private resultCode GetCommissioningDataInfoFromXml()
        {
            try
            {
                string P1 = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                P1 = Path.Combine(P1,Properties.Settings.Default.CommissioningParameter_File); ;
                XMLOperations objOperation = new XMLOperations(P1);                
    
                ListParam = objOperation.GetParamterList();

                return resultCode.RC_SUCCESS;
            }
            catch (Exception ex)
            {
                // Any exception while building the path or reading the XML becomes RC_FAIL, so the
                // caller never sees it.
                return resultCode.RC_FAIL;
            }
           
           
        }



        private resultCode PerformJob(string objFile)
        {
            resultCode status;
            status = GetCommissioningDataInfoFromXml();
            if (status != resultCode.RC_SUCCESS)
            {
                return status;
            }

            status = ShowCommissioningForm(objFile);           
            return status;
        }

    }
}
