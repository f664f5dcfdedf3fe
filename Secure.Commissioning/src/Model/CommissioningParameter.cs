/*
 * Process-wide static store for commissioning inputs and the values derived from them;
 * CommissionParams and Commission read and write it directly. Values therefore persist from one
 * run to the next, and every caller in the process shares them.
 */
using System;

namespace Secure.Commissioning.Model
{ 
    public static class CommissioningParameter
    {
        /// <summary>
        /// Only "Elite 440" and "Maxchek 400" lead CommissionParams to write an object file.
        /// </summary>
        public static string FamilyType { get; set; }     
        public static float CTRATIO { set; get; }
        public static float PTRATIO { set; get; }
        public static float VCOMC { set; get; }
        public static float ICOMC { set; get; }
        /// <summary>
        /// Packed bytes with a factor code in the high nibble and DI or a fixed digit in the low
        /// nibble.
        /// </summary>
        public static byte CS_IX { set; get; }
        public static byte CS_VX { set; get; }
        public static byte CS_PX { set; get; }
        public static int FAC { set; get; }
        public static int DI { set; get; }
        public static int VFAC { set; get; }
        public static int PFAC { set; get; }
        public static int IFAC { set; get; }
        /// <summary>
        /// The high nibble holds the factor code for FAC and the low nibble holds DI.
        /// </summary>
        public static byte FACDI { set; get; }
        /// <summary>
        /// The primary voltage divided by √3 and rounded for HT4; otherwise equal to
        /// VoltagePrimary.
        /// </summary>
        public static Double Vp { set; get; }
        public static float Vs { set; get; }

        public static float Ip { set; get; }
        public static float Is { set; get; }
        public static float IMax { set; get; }
        public static float Ibasic { set; get; }
        public static float VLimit { set; get; }
       
        public static float ILimit { set; get; }
        public static float VNom { set; get; }
        public static float INom { set; get; }
        /// <summary>
        /// For LTCT this is overwritten with VoltageSecondary during CommissioningData.
        /// </summary>
        public static Double VoltagePrimary { set; get; }
        public static float VoltageSecondary { set; get; }
        public static Double CurrentPrimary { set; get; }
        public static float CurrentSecondary { set; get; }
        public static float CurrentMax { set; get; }
        public static float Currentbasic { set; get; }
        /// <summary>
        /// The VoltageLimit setting divided by 100, so 100 becomes 1.0.
        /// </summary>
        public static float VoltageLimit { get; set; }
        public static Double RefrencePower { get; set; }
        public static float VoltageNominal { get; set; }
        public static float CurrentNominal { get; set; }
        public static float VoltageScaled { get; set; }
        public static MeterType Mtype { get; set; }
        public static MeterMode Mode { get; set; }
        public static String MeterWireType { get; set; }
        public static float CurrentScaled { get; set; }
        public static int RFAC { get; set; }
        /// <summary>
        /// These strings are stored as meter data for the CS_PV, PV_LOW, CS_PI and PI_LOW entries.
        /// </summary>
        public static string PV { get; set; }
        public static string PV_LOW { get; set; }
        public static string PI { get; set; }
        public static string PI_LOW { get; set; }
        public static int UnitEnergy { get; set; }
        public static int UnitPower { get; set; }
    }
}
