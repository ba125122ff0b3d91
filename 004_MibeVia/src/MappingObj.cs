namespace MibeVia
{
    /// <summary>
    /// One row of MAPPINGOBJS: a process data object that can be mapped to the fieldbus.
    /// IdxSidx packs index and subindex as index * 1000 + subindex; below 1000 the slot is empty.
    /// </summary>
    public class MappingObj
    {
        public int IdxSidx;
        public string Name = "";
        public string Type = "";
        public int Words;
        public int DspWords;
        public int Flags;
        public int PdSigNo;
        public string CANBusNo = "";
        public int DspType;
        public string IxxTxx = "";
        public string REM1 = "";
        public bool PlcToC3;
        public bool IsDefault;

        /// <summary>
        /// Group caption in the selection tree: the object name up to its first '.', e.g.
        /// "Status.Word" is shown under "Status".
        /// </summary>
        public string GetCaption()
        {
            var dot = Name.IndexOf('.');
            return dot > 0 ? Name.Substring(0, dot) : Name;
        }

        /// <summary>PAD objects go from the PLC to the C3, PED objects from the C3 to the PLC.</summary>
        public bool CheckPADorPED(bool isPAD)
        {
            return PlcToC3 == isPAD;
        }

        public void SetAsDefault()
        {
            IsDefault = true;
        }
    }
}
