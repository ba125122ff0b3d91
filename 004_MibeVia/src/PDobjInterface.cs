namespace MibeVia
{
    /// <summary>
    /// A process data object read from the object description database, as the import writes it
    /// into MAPPINGOBJS.
    /// </summary>
    public class PDobjInterface
    {
        public int PDSIGNO;
        public int Flags;
        public int Key;
        public int Minimalwert;
        public int Maximalwert;
        public int ID;
        public int ObjektID = -1;
        public int DSP_TYPE;
        public int BusType1;
        public int DSP_WORDS;
        public int Index;
        public int SubIndex;
        public int WORDS;
        public string CANBusNo = "";
        public string Description = "";
        public string ObjNameGerman = "";
        public string IxxTxx = "";
        public string ObjName = "";
        public string BusFormatName = "";

        public int IdxSidx => Index * 1000 + SubIndex;

        // Core runs this as a plain SQL string: text values are quoted with ' doubled.
        private static string SQL_Text(string s) => "'" + (s ?? "").Replace("'", "''") + "'";

        public string SQL_InsertStr =>
            "INSERT INTO MAPPINGOBJS (IDXSIDX, ONAME, OTYPE, WORDS, DSPWORDS, FLAGS, PDSIGNO, CANBusNo, DSPTYPE, IXXTXX, REM1) VALUES (" +
            $"{IdxSidx}, {SQL_Text(ObjName)}, {SQL_Text(BusFormatName)}, {WORDS}, {DSP_WORDS}, {Flags}, {PDSIGNO}, " +
            $"{SQL_Text(CANBusNo)}, {DSP_TYPE}, {SQL_Text(IxxTxx)}, {SQL_Text(Description)})";

        public string Logstr => $"{Index,4}.{SubIndex,-3} PD{PDSIGNO,4} {ObjName} {BusFormatName} {WORDS}w {IxxTxx}";
    }
}
