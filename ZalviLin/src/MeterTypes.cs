namespace ZalviLin
{
    // Meter type ids, compared with the configuration's DLMS meter type (the database's meter
    // type id). No data in the repository gives them; each type has its own block of numbers so
    // that no two names share an id, except the ProQ: it is DLMS meter type 4, as 040 and 049
    // read it, under three names (ProQ, PROTECTIONIEC, and NX, the one of 040's logger 2 load
    // survey types that 040's PROTECTIONIEC branches inside that switch need to share it with).
    // The classes hold int constants because the callers compare them with an int and use them
    // as case labels of a switch on an int.

    public static class MeterTypes
    {
        public const int ACE4000EM_S2_PLC = 101;
        public const int ACE5000EM_S5_PLC = 102;
        public const int ACE6000EM_S5_PLC = 103;
        public const int ACE4000EMH_PLC = 104;
        public const int ALLMODELS = 105;
        public const int DLMSNORMALGBL = 106;
        public const int DLMSNORMALMIU = 107;
        public const int DLMSSECUREGBL = 108;
        public const int DLMSSECUREMIU = 109;
        public const int Feeder = 110;
        public const int ProQ = 4;
        public const int RA3 = 112;
        public const int SM100_S3_1P = 113;
        public const int SM110_D3_3P = 114;
        public const int Summator = 115;
        public const int FIELD_ST5800 = 116;
        public const int FIELD_STA3 = 117;
        public const int FIELD_STAR2_24X = 118;
        public const int TL5800R3 = 119;
        public const int I210PLUSC = 120;
        public const int L1000 = 121;
        public const int L1000E = 122;
        public const int NX = 4;
        public const int PROTECTIONIEC = 4;
    }

    public static class DLMSMeterType
    {
        public const int Apex = 201;
        public const int InValidMeter = 202;
        public const int METERTYPEAICE = 203;
        public const int METERTYPEAPEX150 = 204;
        public const int METERTYPEAPEX151 = 205;
        public const int METERTYPEAPEX153 = 206;
        public const int Net = 207;
        public const int Net2 = 208;
        public const int Sec = 209;
        public const int Standard = 210;
        public const int TS1Prot1Meter = 211;
        public const int TS1Prot2Meter = 212;
        public const int TS2Meter = 213;
        public const int TS3Meter = 214;
    }

    // The DLMS meter types of 034's E_MeterInformation (037's DLMSMeterType): PROMETER 100 1,
    // APEX 200 2, PROQ 100 4; APEX_150 takes the one left, 3 (the Summator's, which 034's product
    // selection treats with the Apex 150). eHEC has none there: its own number, a guess.
    public enum EDLMSMeterType
    {
        PROMETER_100_STANDALONEMETER = 1,
        APEX_150 = 3,
        APEX_200 = 2,
        PROQ_POWERQUALITYMETER = 4,
        eHEC = 305
    }

    public static class DLMS_METER_TYPE
    {
        public const int POSEIDON = 401;
        public const int PROTEUS = 402;
        public const int PROTEUS_3PH_MK10E = 403;
        public const int PROTEUSCOMM = 404;
        public const int PRIRIVIA = 405;
    }

    public static class MeterType
    {
        public const int ProQReelect = 501;
        public const int DLMSAMR = 502;
        public const int DLMSPrepayment = 503;
        public const int DLMSPrmyExchanged = 504;
        public const int DLMSTamper = 505;
    }
}
