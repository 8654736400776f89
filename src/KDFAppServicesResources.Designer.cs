namespace Cyvetro.Kadry.KDFAppServices {
    /// <summary>
    ///   Klasa zasobu ci¹gów znaków o silnych parametrach, dla wyszukiwania zlokalizowanych ci¹gów znaków itd.
    /// </summary>
    // Ta klasa zosta³a wygenerowana automatycznie przez klasê StronglyTypedResourceBuilder
    // za pomoc¹ narzêdzia, takiego jak ResGen lub Visual Studio.
    // Aby dodaæ lub usun¹æ element, nale¿y edytowaæ plik .ResX, a nastêpnie ponownie uruchomiæ narzêdzie ResGen
    // z opcj¹ /str lub przebudowaæ projekt programu VS.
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
        ///   Zwraca buforowan¹ instancjê ResourceManager u¿ywan¹ przez t¹ klasê.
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
        ///   Przes³ania bie¿¹c¹ w¹tkow¹ wartoœæ w³aœciwoœci CurrentUICulture dla wszystkich
        ///   przypadków przeszukiwania zasobów za pomoc¹ tej klasy ci¹gów znaków o silnych parametrach.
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
