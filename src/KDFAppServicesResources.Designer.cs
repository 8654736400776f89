namespace Cyvetro.Kadry.KDFAppServices {
    /// <summary>
    ///   Klasa zasobu ciągów znaków o silnych parametrach, dla wyszukiwania zlokalizowanych ciągów znaków itd.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie przez klasę StronglyTypedResourceBuilder
    // za pomocą narzędzia, takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć element, należy edytować plik .ResX, a następnie ponownie uruchomić narzędzie ResGen
    // z opcją /str lub przebudować projekt programu VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class KDFAppServicesResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal KDFAppServicesResources() {
        }
        
        /// <summary>
        ///   Zwraca buforowaną instancję ResourceManager używaną przez tą klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cyvetro.Kadry.KDFAppServices.KDFAppServicesResources", typeof(KDFAppServicesResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą wątkową wartość właściwości CurrentUICulture dla wszystkich
        ///   przypadków przeszukiwania zasobów za pomocą tej klasy ciągów znaków o silnych parametrach.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string FirmIsAlreadyOpened {
            get {
                return ResourceManager.GetString("FirmIsAlreadyOpened", resourceCulture);
            }
        }
        
        public static string FirmIsNotOpened {
            get {
                return ResourceManager.GetString("FirmIsNotOpened", resourceCulture);
            }
        }
        
        public static string KDFAppServicesInstanceAlreadyOpened {
            get {
                return ResourceManager.GetString("KDFAppServicesInstanceAlreadyOpened", resourceCulture);
            }
        }
        
        public static string KDFAppServicesInstanceNotOpened {
            get {
                return ResourceManager.GetString("KDFAppServicesInstanceNotOpened", resourceCulture);
            }
        }
        
        public static string KDFAppServicesUserIsAlreadyLoggedOn {
            get {
                return ResourceManager.GetString("KDFAppServicesUserIsAlreadyLoggedOn", resourceCulture);
            }
        }
        
        public static string KDFAppServicesUserIsNotLoggedOn {
            get {
                return ResourceManager.GetString("KDFAppServicesUserIsNotLoggedOn", resourceCulture);
            }
        }
        
        public static string KDFBaseBrokenConversion {
            get {
                return ResourceManager.GetString("KDFBaseBrokenConversion", resourceCulture);
            }
        }
        
        public static string KDFBaseInMigrationState {
            get {
                return ResourceManager.GetString("KDFBaseInMigrationState", resourceCulture);
            }
        }
        
        public static string KDFBaseVersionNotSupported {
            get {
                return ResourceManager.GetString("KDFBaseVersionNotSupported", resourceCulture);
            }
        }
        
        public static string NO_KDF {
            get {
                return ResourceManager.GetString("NO_KDF", resourceCulture);
            }
        }
        
        public static string No_KDF_OLE_Licence {
            get {
                return ResourceManager.GetString("No_KDF_OLE_Licence", resourceCulture);
            }
        }
        
        public static string NO_Periods {
            get {
                return ResourceManager.GetString("NO_Periods", resourceCulture);
            }
        }
        
        public static string NotKDFBase {
            get {
                return ResourceManager.GetString("NotKDFBase", resourceCulture);
            }
        }
    }
}
