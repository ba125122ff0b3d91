namespace CALBEREL.Properties {
    
    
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
                    resourceMan = new global::System.Resources.ResourceManager("CALBEREL.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap ETH {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ETH"))); }
        }
        
        internal static System.Drawing.Bitmap GEAR {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GEAR"))); }
        }
        
        internal static System.Drawing.Bitmap Seldelio {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Seldelio"))); }
        }
    }
}
