/*
 * Gives strongly typed access to the assembly's embedded string resources. A single
 * ResourceManager is created on first use and cached in a static field. Each string property looks
 * up its key through that manager, using the Culture override. When Culture is null, the lookup
 * falls back to the current thread's UI culture.
 */
namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    ///   Klasa zasobu wymaga, do rozpoznawania typu, czytelnej nazwy widocznej w
    ///   stosie wywołań.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class KDFAppClassificationsResources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal KDFAppClassificationsResources()
        {
        }
        
        /// <summary>
        ///   Zwraca buforowanego dostawcę zasobów używanego przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    // The base name must match the embedded resource's manifest name, or every
                    // lookup fails with MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cyvetro.Kadry.KDFAppServices.KDFAppClassificationsResources", typeof(KDFAppClassificationsResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów za pomocą tej silnie typizowanej klasy zasobów.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Returns null when the key is absent from the resources.
        /// </summary>
        internal static string DimensionIsUsedInKDF
        {
            get
            {
                return ResourceManager.GetString("DimensionIsUsedInKDF", resourceCulture);
            }
        }
        
        internal static string DimensionIsUsedInKDF1
        {
            get
            {
                return ResourceManager.GetString("DimensionIsUsedInKDF1", resourceCulture);
            }
        }
        
        internal static string MissingRCPRecord
        {
            get
            {
                return ResourceManager.GetString("MissingRCPRecord", resourceCulture);
            }
        }
    }
}
