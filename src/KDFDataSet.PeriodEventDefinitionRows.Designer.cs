#pragma warning disable 1591

namespace Cyvetro.Kadry.KDFAppServices {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class KDFDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class OKRESYRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime okresBazowy {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableOKRESY.okresBazowyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'okresBazowy\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.okresBazowyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime okresPodDoch {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableOKRESY.okresPodDochColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'okresPodDoch\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.okresPodDochColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime okresZUS {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableOKRESY.okresZUSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'okresZUS\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.okresZUSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int okresPrev {
                get {
                    try {
                        return ((int)(this[this.tableOKRESY.okresPrevColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'okresPrev\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.okresPrevColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime data_od {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableOKRESY.data_odColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'data_od\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.data_odColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime data_do {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableOKRESY.data_doColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'data_do\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.data_doColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short nr_wersji {
                get {
                    return ((short)(this[this.tableOKRESY.nr_wersjiColumn]));
                }
                set {
                    this[this.tableOKRESY.nr_wersjiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_wzorca {
                get {
                    try {
                        return ((int)(this[this.tableOKRESY.id_wzorcaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_wzorca\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.id_wzorcaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_schematu {
                get {
                    try {
                        return ((int)(this[this.tableOKRESY.id_schematuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_schematu\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.id_schematuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_zestawu {
                get {
                    try {
                        return ((int)(this[this.tableOKRESY.id_zestawuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_zestawu\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.id_zestawuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_zest_elem {
                get {
                    try {
                        return ((int)(this[this.tableOKRESY.id_zest_elemColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_zest_elem\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.id_zest_elemColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime szablon_od {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableOKRESY.szablon_odColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'szablon_od\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.szablon_odColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime szablon_do {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableOKRESY.szablon_doColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'szablon_do\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.szablon_doColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_rap_set_0 {
                get {
                    try {
                        return ((int)(this[this.tableOKRESY.id_rap_set_0Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_rap_set_0\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.id_rap_set_0Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_rap_set_1 {
                get {
                    try {
                        return ((int)(this[this.tableOKRESY.id_rap_set_1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_rap_set_1\' in table \'OKRESY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOKRESY.id_rap_set_1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstypNull() {
                return this.IsNull(this.tableOKRESY.typColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettypNull() {
                this[this.tableOKRESY.typColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsznacznikiNull() {
                return this.IsNull(this.tableOKRESY.znacznikiColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetznacznikiNull() {
                this[this.tableOKRESY.znacznikiColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tableOKRESY.nazwaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tableOKRESY.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsokresBazowyNull() {
                return this.IsNull(this.tableOKRESY.okresBazowyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetokresBazowyNull() {
                this[this.tableOKRESY.okresBazowyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsokresPodDochNull() {
                return this.IsNull(this.tableOKRESY.okresPodDochColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetokresPodDochNull() {
                this[this.tableOKRESY.okresPodDochColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsokresZUSNull() {
                return this.IsNull(this.tableOKRESY.okresZUSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetokresZUSNull() {
                this[this.tableOKRESY.okresZUSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsokresPrevNull() {
                return this.IsNull(this.tableOKRESY.okresPrevColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetokresPrevNull() {
                this[this.tableOKRESY.okresPrevColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdata_odNull() {
                return this.IsNull(this.tableOKRESY.data_odColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdata_odNull() {
                this[this.tableOKRESY.data_odColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdata_doNull() {
                return this.IsNull(this.tableOKRESY.data_doColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdata_doNull() {
                this[this.tableOKRESY.data_doColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_wzorcaNull() {
                return this.IsNull(this.tableOKRESY.id_wzorcaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_wzorcaNull() {
                this[this.tableOKRESY.id_wzorcaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_schematuNull() {
                return this.IsNull(this.tableOKRESY.id_schematuColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_schematuNull() {
                this[this.tableOKRESY.id_schematuColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_zestawuNull() {
                return this.IsNull(this.tableOKRESY.id_zestawuColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_zestawuNull() {
                this[this.tableOKRESY.id_zestawuColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_zest_elemNull() {
                return this.IsNull(this.tableOKRESY.id_zest_elemColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_zest_elemNull() {
                this[this.tableOKRESY.id_zest_elemColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isszablon_odNull() {
                return this.IsNull(this.tableOKRESY.szablon_odColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setszablon_odNull() {
                this[this.tableOKRESY.szablon_odColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isszablon_doNull() {
                return this.IsNull(this.tableOKRESY.szablon_doColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setszablon_doNull() {
                this[this.tableOKRESY.szablon_doColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_rap_set_0Null() {
                return this.IsNull(this.tableOKRESY.id_rap_set_0Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_rap_set_0Null() {
                this[this.tableOKRESY.id_rap_set_0Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_rap_set_1Null() {
                return this.IsNull(this.tableOKRESY.id_rap_set_1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_rap_set_1Null() {
                this[this.tableOKRESY.id_rap_set_1Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DEF_ZDARZENRow : global::System.Data.DataRow {
            
            private DEF_ZDARZENDataTable tableDEF_ZDARZEN;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DEF_ZDARZENRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDEF_ZDARZEN = ((DEF_ZDARZENDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id {
                get {
                    return ((int)(this[this.tableDEF_ZDARZEN.idColumn]));
                }
                set {
                    this[this.tableDEF_ZDARZEN.idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    return ((string)(this[this.tableDEF_ZDARZEN.nazwaColumn]));
                }
                set {
                    this[this.tableDEF_ZDARZEN.nazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string opis {
                get {
                    try {
                        return ((string)(this[this.tableDEF_ZDARZEN.opisColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'opis\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.opisColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string skrot {
                get {
                    try {
                        return ((string)(this[this.tableDEF_ZDARZEN.skrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'skrot\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.skrotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short flagi1 {
                get {
                    try {
                        return ((short)(this[this.tableDEF_ZDARZEN.flagi1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'flagi1\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.flagi1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short flagi2 {
                get {
                    try {
                        return ((short)(this[this.tableDEF_ZDARZEN.flagi2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'flagi2\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.flagi2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short flagi3 {
                get {
                    try {
                        return ((short)(this[this.tableDEF_ZDARZEN.flagi3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'flagi3\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.flagi3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short length {
                get {
                    try {
                        return ((short)(this[this.tableDEF_ZDARZEN.lengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'length\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.lengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ikona {
                get {
                    try {
                        return ((short)(this[this.tableDEF_ZDARZEN.ikonaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ikona\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.ikonaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short offset {
                get {
                    try {
                        return ((short)(this[this.tableDEF_ZDARZEN.offsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'offset\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.offsetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short czas1 {
                get {
                    try {
                        return ((short)(this[this.tableDEF_ZDARZEN.czas1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'czas1\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.czas1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short czas2 {
                get {
                    try {
                        return ((short)(this[this.tableDEF_ZDARZEN.czas2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'czas2\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.czas2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short czas3 {
                get {
                    try {
                        return ((short)(this[this.tableDEF_ZDARZEN.czas3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'czas3\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.czas3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int autor {
                get {
                    try {
                        return ((int)(this[this.tableDEF_ZDARZEN.autorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'autor\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.autorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int transakcja {
                get {
                    try {
                        return ((int)(this[this.tableDEF_ZDARZEN.transakcjaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'transakcja\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.transakcjaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int resources {
                get {
                    try {
                        return ((int)(this[this.tableDEF_ZDARZEN.resourcesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'resources\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.resourcesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int resused {
                get {
                    try {
                        return ((int)(this[this.tableDEF_ZDARZEN.resusedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'resused\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.resusedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int reslimit {
                get {
                    try {
                        return ((int)(this[this.tableDEF_ZDARZEN.reslimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'reslimit\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.reslimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int reseval {
                get {
                    try {
                        return ((int)(this[this.tableDEF_ZDARZEN.resevalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'reseval\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.resevalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int reswymiar {
                get {
                    try {
                        return ((int)(this[this.tableDEF_ZDARZEN.reswymiarColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'reswymiar\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.reswymiarColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int planowane {
                get {
                    try {
                        return ((int)(this[this.tableDEF_ZDARZEN.planowaneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'planowane\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.planowaneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short flagi4 {
                get {
                    try {
                        return ((short)(this[this.tableDEF_ZDARZEN.flagi4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'flagi4\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.flagi4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int reswymzal {
                get {
                    try {
                        return ((int)(this[this.tableDEF_ZDARZEN.reswymzalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'reswymzal\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.reswymzalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int resvalzal {
                get {
                    try {
                        return ((int)(this[this.tableDEF_ZDARZEN.resvalzalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'resvalzal\' in table \'DEF_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDEF_ZDARZEN.resvalzalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsopisNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.opisColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetopisNull() {
                this[this.tableDEF_ZDARZEN.opisColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsskrotNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.skrotColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetskrotNull() {
                this[this.tableDEF_ZDARZEN.skrotColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isflagi1Null() {
                return this.IsNull(this.tableDEF_ZDARZEN.flagi1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setflagi1Null() {
                this[this.tableDEF_ZDARZEN.flagi1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isflagi2Null() {
                return this.IsNull(this.tableDEF_ZDARZEN.flagi2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setflagi2Null() {
                this[this.tableDEF_ZDARZEN.flagi2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isflagi3Null() {
                return this.IsNull(this.tableDEF_ZDARZEN.flagi3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setflagi3Null() {
                this[this.tableDEF_ZDARZEN.flagi3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslengthNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.lengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlengthNull() {
                this[this.tableDEF_ZDARZEN.lengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsikonaNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.ikonaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetikonaNull() {
                this[this.tableDEF_ZDARZEN.ikonaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsoffsetNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.offsetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetoffsetNull() {
                this[this.tableDEF_ZDARZEN.offsetColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isczas1Null() {
                return this.IsNull(this.tableDEF_ZDARZEN.czas1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setczas1Null() {
                this[this.tableDEF_ZDARZEN.czas1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isczas2Null() {
                return this.IsNull(this.tableDEF_ZDARZEN.czas2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setczas2Null() {
                this[this.tableDEF_ZDARZEN.czas2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isczas3Null() {
                return this.IsNull(this.tableDEF_ZDARZEN.czas3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setczas3Null() {
                this[this.tableDEF_ZDARZEN.czas3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsautorNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.autorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetautorNull() {
                this[this.tableDEF_ZDARZEN.autorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstransakcjaNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.transakcjaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettransakcjaNull() {
                this[this.tableDEF_ZDARZEN.transakcjaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsresourcesNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.resourcesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetresourcesNull() {
                this[this.tableDEF_ZDARZEN.resourcesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsresusedNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.resusedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetresusedNull() {
                this[this.tableDEF_ZDARZEN.resusedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsreslimitNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.reslimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetreslimitNull() {
                this[this.tableDEF_ZDARZEN.reslimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsresevalNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.resevalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetresevalNull() {
                this[this.tableDEF_ZDARZEN.resevalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsreswymiarNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.reswymiarColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetreswymiarNull() {
                this[this.tableDEF_ZDARZEN.reswymiarColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsplanowaneNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.planowaneColumn);
            }
        }
    }
}

#pragma warning restore 1591
