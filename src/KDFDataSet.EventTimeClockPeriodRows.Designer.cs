#pragma warning disable 1591

namespace Cyvetro.Kadry.KDFAppServices {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class KDFDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class INST_ZDARZENRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int resused {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.resusedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'resused\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.resusedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int reslimit {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.reslimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'reslimit\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.reslimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int reseval {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.resevalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'reseval\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.resevalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int okresrozl {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.okresrozlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'okresrozl\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.okresrozlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int hrid {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.hridColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'hrid\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.hridColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int reswymiar {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.reswymiarColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'reswymiar\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.reswymiarColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double rescache {
                get {
                    try {
                        return ((double)(this[this.tableINST_ZDARZEN.rescacheColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'rescache\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.rescacheColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Guid {
                get {
                    return ((string)(this[this.tableINST_ZDARZEN.GuidColumn]));
                }
                set {
                    this[this.tableINST_ZDARZEN.GuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short flagi4 {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.flagi4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'flagi4\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.flagi4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double reswymzal {
                get {
                    try {
                        return ((double)(this[this.tableINST_ZDARZEN.reswymzalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'reswymzal\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.reswymzalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double resvalzal {
                get {
                    try {
                        return ((double)(this[this.tableINST_ZDARZEN.resvalzalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'resvalzal\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.resvalzalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IszdarzenieNull() {
                return this.IsNull(this.tableINST_ZDARZEN.zdarzenieColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetzdarzenieNull() {
                this[this.tableINST_ZDARZEN.zdarzenieColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IskalendarzNull() {
                return this.IsNull(this.tableINST_ZDARZEN.kalendarzColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetkalendarzNull() {
                this[this.tableINST_ZDARZEN.kalendarzColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstransakcjaNull() {
                return this.IsNull(this.tableINST_ZDARZEN.transakcjaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettransakcjaNull() {
                this[this.tableINST_ZDARZEN.transakcjaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsseriaNull() {
                return this.IsNull(this.tableINST_ZDARZEN.seriaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetseriaNull() {
                this[this.tableINST_ZDARZEN.seriaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsukryteNull() {
                return this.IsNull(this.tableINST_ZDARZEN.ukryteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetukryteNull() {
                this[this.tableINST_ZDARZEN.ukryteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsakcjaNull() {
                return this.IsNull(this.tableINST_ZDARZEN.akcjaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetakcjaNull() {
                this[this.tableINST_ZDARZEN.akcjaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isautor_utwNull() {
                return this.IsNull(this.tableINST_ZDARZEN.autor_utwColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setautor_utwNull() {
                this[this.tableINST_ZDARZEN.autor_utwColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isautor_modNull() {
                return this.IsNull(this.tableINST_ZDARZEN.autor_modColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setautor_modNull() {
                this[this.tableINST_ZDARZEN.autor_modColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsstatusNull() {
                return this.IsNull(this.tableINST_ZDARZEN.statusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetstatusNull() {
                this[this.tableINST_ZDARZEN.statusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isflagi1Null() {
                return this.IsNull(this.tableINST_ZDARZEN.flagi1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setflagi1Null() {
                this[this.tableINST_ZDARZEN.flagi1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isflagi2Null() {
                return this.IsNull(this.tableINST_ZDARZEN.flagi2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setflagi2Null() {
                this[this.tableINST_ZDARZEN.flagi2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isflagi3Null() {
                return this.IsNull(this.tableINST_ZDARZEN.flagi3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setflagi3Null() {
                this[this.tableINST_ZDARZEN.flagi3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdata_pocNull() {
                return this.IsNull(this.tableINST_ZDARZEN.data_pocColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdata_pocNull() {
                this[this.tableINST_ZDARZEN.data_pocColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdata_konNull() {
                return this.IsNull(this.tableINST_ZDARZEN.data_konColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdata_konNull() {
                this[this.tableINST_ZDARZEN.data_konColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsokresNull() {
                return this.IsNull(this.tableINST_ZDARZEN.okresColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetokresNull() {
                this[this.tableINST_ZDARZEN.okresColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isczas_pocNull() {
                return this.IsNull(this.tableINST_ZDARZEN.czas_pocColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setczas_pocNull() {
                this[this.tableINST_ZDARZEN.czas_pocColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isczas_konNull() {
                return this.IsNull(this.tableINST_ZDARZEN.czas_konColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setczas_konNull() {
                this[this.tableINST_ZDARZEN.czas_konColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isczas_utwNull() {
                return this.IsNull(this.tableINST_ZDARZEN.czas_utwColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setczas_utwNull() {
                this[this.tableINST_ZDARZEN.czas_utwColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdata_utwNull() {
                return this.IsNull(this.tableINST_ZDARZEN.data_utwColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdata_utwNull() {
                this[this.tableINST_ZDARZEN.data_utwColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdata_modNull() {
                return this.IsNull(this.tableINST_ZDARZEN.data_modColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdata_modNull() {
                this[this.tableINST_ZDARZEN.data_modColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsoffsetNull() {
                return this.IsNull(this.tableINST_ZDARZEN.offsetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetoffsetNull() {
                this[this.tableINST_ZDARZEN.offsetColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnieobecnoscNull() {
                return this.IsNull(this.tableINST_ZDARZEN.nieobecnoscColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnieobecnoscNull() {
                this[this.tableINST_ZDARZEN.nieobecnoscColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnoweNull() {
                return this.IsNull(this.tableINST_ZDARZEN.noweColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnoweNull() {
                this[this.tableINST_ZDARZEN.noweColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsrcpNull() {
                return this.IsNull(this.tableINST_ZDARZEN.rcpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetrcpNull() {
                this[this.tableINST_ZDARZEN.rcpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsresourcesNull() {
                return this.IsNull(this.tableINST_ZDARZEN.resourcesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetresourcesNull() {
                this[this.tableINST_ZDARZEN.resourcesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsresusedNull() {
                return this.IsNull(this.tableINST_ZDARZEN.resusedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetresusedNull() {
                this[this.tableINST_ZDARZEN.resusedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsreslimitNull() {
                return this.IsNull(this.tableINST_ZDARZEN.reslimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetreslimitNull() {
                this[this.tableINST_ZDARZEN.reslimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsresevalNull() {
                return this.IsNull(this.tableINST_ZDARZEN.resevalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetresevalNull() {
                this[this.tableINST_ZDARZEN.resevalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsokresrozlNull() {
                return this.IsNull(this.tableINST_ZDARZEN.okresrozlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetokresrozlNull() {
                this[this.tableINST_ZDARZEN.okresrozlColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IshridNull() {
                return this.IsNull(this.tableINST_ZDARZEN.hridColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SethridNull() {
                this[this.tableINST_ZDARZEN.hridColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsreswymiarNull() {
                return this.IsNull(this.tableINST_ZDARZEN.reswymiarColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetreswymiarNull() {
                this[this.tableINST_ZDARZEN.reswymiarColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsrescacheNull() {
                return this.IsNull(this.tableINST_ZDARZEN.rescacheColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetrescacheNull() {
                this[this.tableINST_ZDARZEN.rescacheColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isflagi4Null() {
                return this.IsNull(this.tableINST_ZDARZEN.flagi4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setflagi4Null() {
                this[this.tableINST_ZDARZEN.flagi4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsreswymzalNull() {
                return this.IsNull(this.tableINST_ZDARZEN.reswymzalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetreswymzalNull() {
                this[this.tableINST_ZDARZEN.reswymzalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsresvalzalNull() {
                return this.IsNull(this.tableINST_ZDARZEN.resvalzalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetresvalzalNull() {
                this[this.tableINST_ZDARZEN.resvalzalColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RCPRow : global::System.Data.DataRow {
            
            private RCPDataTable tableRCP;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RCPRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRCP = ((RCPDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id {
                get {
                    return ((int)(this[this.tableRCP.idColumn]));
                }
                set {
                    this[this.tableRCP.idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int pracownik {
                get {
                    try {
                        return ((int)(this[this.tableRCP.pracownikColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pracownik\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.pracownikColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime data {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRCP.dataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'data\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.dataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int we_czas {
                get {
                    try {
                        return ((int)(this[this.tableRCP.we_czasColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'we_czas\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.we_czasColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short we_status {
                get {
                    try {
                        return ((short)(this[this.tableRCP.we_statusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'we_status\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.we_statusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short we_tryb {
                get {
                    try {
                        return ((short)(this[this.tableRCP.we_trybColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'we_tryb\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.we_trybColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int wy_czas {
                get {
                    try {
                        return ((int)(this[this.tableRCP.wy_czasColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wy_czas\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.wy_czasColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short wy_status {
                get {
                    try {
                        return ((short)(this[this.tableRCP.wy_statusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wy_status\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.wy_statusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short wy_tryb {
                get {
                    try {
                        return ((short)(this[this.tableRCP.wy_trybColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wy_tryb\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.wy_trybColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short nieob {
                get {
                    try {
                        return ((short)(this[this.tableRCP.nieobColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nieob\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.nieobColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short flagi {
                get {
                    try {
                        return ((short)(this[this.tableRCP.flagiColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'flagi\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.flagiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int wersja {
                get {
                    try {
                        return ((int)(this[this.tableRCP.wersjaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wersja\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.wersjaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int we_praca {
                get {
                    try {
                        return ((int)(this[this.tableRCP.we_pracaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'we_praca\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.we_pracaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int wy_praca {
                get {
                    try {
                        return ((int)(this[this.tableRCP.wy_pracaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wy_praca\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.wy_pracaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Guid {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableRCP.GuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Guid\' in table \'RCP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRCP.GuidColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspracownikNull() {
                return this.IsNull(this.tableRCP.pracownikColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpracownikNull() {
                this[this.tableRCP.pracownikColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdataNull() {
                return this.IsNull(this.tableRCP.dataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdataNull() {
                this[this.tableRCP.dataColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswe_czasNull() {
                return this.IsNull(this.tableRCP.we_czasColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwe_czasNull() {
                this[this.tableRCP.we_czasColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswe_statusNull() {
                return this.IsNull(this.tableRCP.we_statusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwe_statusNull() {
                this[this.tableRCP.we_statusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswe_trybNull() {
                return this.IsNull(this.tableRCP.we_trybColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwe_trybNull() {
                this[this.tableRCP.we_trybColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswy_czasNull() {
                return this.IsNull(this.tableRCP.wy_czasColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwy_czasNull() {
                this[this.tableRCP.wy_czasColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswy_statusNull() {
                return this.IsNull(this.tableRCP.wy_statusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwy_statusNull() {
                this[this.tableRCP.wy_statusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswy_trybNull() {
                return this.IsNull(this.tableRCP.wy_trybColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwy_trybNull() {
                this[this.tableRCP.wy_trybColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnieobNull() {
                return this.IsNull(this.tableRCP.nieobColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnieobNull() {
                this[this.tableRCP.nieobColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsflagiNull() {
                return this.IsNull(this.tableRCP.flagiColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetflagiNull() {
                this[this.tableRCP.flagiColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswersjaNull() {
                return this.IsNull(this.tableRCP.wersjaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwersjaNull() {
                this[this.tableRCP.wersjaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswe_pracaNull() {
                return this.IsNull(this.tableRCP.we_pracaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwe_pracaNull() {
                this[this.tableRCP.we_pracaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswy_pracaNull() {
                return this.IsNull(this.tableRCP.wy_pracaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwy_pracaNull() {
                this[this.tableRCP.wy_pracaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGuidNull() {
                return this.IsNull(this.tableRCP.GuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGuidNull() {
                this[this.tableRCP.GuidColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class OKRESYRow : global::System.Data.DataRow {
            
            private OKRESYDataTable tableOKRESY;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal OKRESYRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableOKRESY = ((OKRESYDataTable)(this.Table));
            }


            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id {
                get {
                    return ((int)(this[this.tableOKRESY.idColumn]));
                }
                set {
                    this[this.tableOKRESY.idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short typ {
                get {
                    try {
                        return ((short)(this[this.tableOKRESY.typColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'typ\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.typColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short znaczniki {
                get {
                    try {
                        return ((short)(this[this.tableOKRESY.znacznikiColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'znaczniki\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.znacznikiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tableOKRESY.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.nazwaColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
