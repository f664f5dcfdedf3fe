/*
 * Sets voltage scaling inputs from application settings, runs the Commission calculation over the
 * shared parameter list, and writes an object file only for two family types. CreateObjectFile
 * stores the target path and writes VoltageLimit and VoltageNominal into the static
 * CommissioningParameter before calling CommissioningData, because that calculation reads them
 * from there. CommissioningData replaces ListParam through ref, so CreateObjFile writes the
 * updated list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Secure.Commissioning.Properties;
using Secure.Commissioning.Controller;
using Secure.Commissioning.Model;

namespace Secure.Commissioning
{
    public class CommissionParams
    {
        public List<Parameter> ListParam;
        String ClemVarFile;
        String ObjectFile;
        public CommissioningOperationType operation;

        public CommissionParams(ref List<Parameter> ListParam)
        {
            this.ListParam = ListParam;
        }

        /// <summary>
        /// The object file is attempted only when CommissioningData succeeds; the return value is
        /// true only when the object file is created.
        /// </summary>
        public bool CreateObjectFile(String objFile)
        {
            ObjectFile = objFile;
            operation = CommissioningOperationType.Dignose;
            Commission obj = new Commission();
            // The setting is divided by 100 and rounded to two decimals, so the default "100"
            // becomes 1.0.
            CommissioningParameter.VoltageLimit = (float)(Math.Round(Convert.ToDouble(Settings.Default.VoltageLimit) / 100, 2));
            CommissioningParameter.VoltageNominal = (float)(Math.Round(Convert.ToDouble(Settings.Default.VoltageNominal), 2));
            if (obj.CommissioningData(ref ListParam) == resultCode.RC_SUCCESS)
            {
                return CreateObjFile() == resultCode.RC_SUCCESS;
            }
            return false;
        }
        private resultCode CreateObjFile()
        {
            CreateObjectFileWorker worker = new CreateObjectFileWorker();
            resultCode result = resultCode.RC_FAIL;

            // Any other FamilyType, including null, returns RC_FAIL without touching the file
            // system.
            if (Convert.ToString(CommissioningParameter.FamilyType) == "Elite 440" || Convert.ToString(CommissioningParameter.FamilyType) == "Maxchek 400")
            {
                try
                {
                    // The extension is replaced, so "meter.obj" becomes "meter.HDE", and
                    // ObjectFile keeps the changed path afterwards.
                    ObjectFile = Path.ChangeExtension(ObjectFile, ".HDE");
                    if (worker.CreateObjectFile(ObjectFile, ClemVarFile, ListParam) == resultCode.RC_SUCCESS)
                    {
                        result = resultCode.RC_SUCCESS;
                    }
                }
                catch (Exception)
                {
                    result = resultCode.RC_FAIL;
                }
            }
            return result;
        }
    }

}
