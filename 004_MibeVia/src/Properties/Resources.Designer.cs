namespace MibeVia.Properties {
    
    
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
                    resourceMan = new global::System.Resources.ResourceManager("MibeVia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap I20Profibus {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("I20Profibus"))); }
        }
        
        internal static System.Drawing.Bitmap I21CANopen {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("I21CANopen"))); }
        }
        
        internal static System.Drawing.Bitmap I22Devicenet {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("I22Devicenet"))); }
        }
        
        internal static System.Drawing.Bitmap I30EthernetPowerlink {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("I30EthernetPowerlink"))); }
        }
        
        internal static System.Drawing.Bitmap I31EtherCAT {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("I31EtherCAT"))); }
        }
        
        internal static System.Drawing.Bitmap I32ProfiNet {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("I32ProfiNet"))); }
        }
        
        internal static System.Drawing.Bitmap Seldelio {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Seldelio"))); }
        }
        
    }
}
