namespace C3PLmC_Manager2.Properties {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("C3PLmC_Manager2.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap up18 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("up18"))); }
        }
        
        internal static System.Drawing.Bitmap down18 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("down18"))); }
        }
        
        internal static System.Drawing.Bitmap Serial {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Serial"))); }
        }
        
        internal static System.Drawing.Bitmap connect_to_network {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("connect_to_network"))); }
        }
        
        internal static System.Drawing.Bitmap PC_Cxx {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PC_Cxx"))); }
        }
        
        internal static System.Drawing.Bitmap C3powerPLmCC1x {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("C3powerPLmCC1x"))); }
        }
        
        internal static System.Drawing.Bitmap C3powerPLmCE30 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("C3powerPLmCE30"))); }
        }
        
        internal static System.Drawing.Bitmap ExxPC {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ExxPC"))); }
        }
        
        internal static System.Drawing.Bitmap SWITCH_FF {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SWITCH_FF"))); }
        }
        
        internal static System.Drawing.Bitmap SWITCH_00 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SWITCH_00"))); }
        }
        
    }
}
