namespace quariZa.Properties
{
    /// <summary>
    ///   Klasa predstavlja strogo tipkane resurse koji se koriste za prikaz niski, itd.
    /// </summary>
    // Ova klasa je automatski generirana pomoću klase StronglyTypedResourceBuilder.
    // StronglyTypedResourceBuilder izvršava alatku kao Što je ResGen ili Visual Studio.
    // Za dodavanje ili uklanjanje člana uređujte *.ResX datoteku, a zatim ponovo pokrenite pokrenite ResGen
    // s parametrom /str ili ponovo pokrenite Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vraća predmemoriranu instancu ResourceManager klase koju koristi ova klasa.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("quariZa.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Zamjenjuje svojstvo CurrentUICulture trenutne niti za sva
        ///   upućivanja resursa pomoću ove klase za ispitivanje rukovanja koja koristi tipove resursa.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Accept64 {
            get {
                object obj = ResourceManager.GetObject("Accept64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Apply64 {
            get {
                object obj = ResourceManager.GetObject("Apply64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BarCodeW32 {
            get {
                object obj = ResourceManager.GetObject("BarCodeW32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži resurs lokaliziranog tipa System.IO.UnmanagedMemoryStream.
        /// </summary>
        internal static System.IO.UnmanagedMemoryStream beep {
            get {
                return ResourceManager.GetStream("beep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Cancel64 {
            get {
                object obj = ResourceManager.GetObject("Cancel64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CCFooter {
            get {
                object obj = ResourceManager.GetObject("CCFooter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CloseW32 {
            get {
                object obj = ResourceManager.GetObject("CloseW32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CloseWhite {
            get {
                object obj = ResourceManager.GetObject("CloseWhite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CM_logom {
            get {
                object obj = ResourceManager.GetObject("CM_logom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Error64 {
            get {
                object obj = ResourceManager.GetObject("Error64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Exit64 {
            get {
                object obj = ResourceManager.GetObject("Exit64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportW48 {
            get {
                object obj = ResourceManager.GetObject("ExportW48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Information64 {
            get {
                object obj = ResourceManager.GetObject("Information64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap KovertaW32 {
            get {
                object obj = ResourceManager.GetObject("KovertaW32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewW48 {
            get {
                object obj = ResourceManager.GetObject("NewW48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži resurs lokaliziranog tipa System.IO.UnmanagedMemoryStream.
        /// </summary>
        internal static System.IO.UnmanagedMemoryStream nobc1 {
            get {
                return ResourceManager.GetStream("nobc1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap print {
            get {
                object obj = ResourceManager.GetObject("print", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Refresh64 {
            get {
                object obj = ResourceManager.GetObject("Refresh64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SettingsWhite {
            get {
                object obj = ResourceManager.GetObject("SettingsWhite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SpinLogo {
            get {
                object obj = ResourceManager.GetObject("SpinLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Stop64 {
            get {
                object obj = ResourceManager.GetObject("Stop64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TastaturaW96 {
            get {
                object obj = ResourceManager.GetObject("TastaturaW96", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži lokalizirani resurs tipa System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Warning64 {
            get {
                object obj = ResourceManager.GetObject("Warning64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Traži resurs lokaliziranog tipa System.IO.UnmanagedMemoryStream.
        /// </summary>
        internal static System.IO.UnmanagedMemoryStream zabrana {
            get {
                return ResourceManager.GetStream("zabrana", resourceCulture);
            }
        }
    }
}
