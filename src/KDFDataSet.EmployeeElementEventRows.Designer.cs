#pragma warning disable 1591

namespace Cyvetro.Kadry.KDFAppServices {
    
    
    public partial class KDFDataSet : global::System.Data.DataSet {
        public partial class VV_PRACOWNICYRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setimie1Null() {
                this[this.tableVV_PRACOWNICY.imie1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isimie2Null() {
                return this.IsNull(this.tableVV_PRACOWNICY.imie2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setimie2Null() {
                this[this.tableVV_PRACOWNICY.imie2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspeselNull() {
                return this.IsNull(this.tableVV_PRACOWNICY.peselColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpeselNull() {
                this[this.tableVV_PRACOWNICY.peselColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnipNull() {
                return this.IsNull(this.tableVV_PRACOWNICY.nipColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnipNull() {
                this[this.tableVV_PRACOWNICY.nipColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsznacznikiNull() {
                return this.IsNull(this.tableVV_PRACOWNICY.znacznikiColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetznacznikiNull() {
                this[this.tableVV_PRACOWNICY.znacznikiColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isorder1Null() {
                return this.IsNull(this.tableVV_PRACOWNICY.order1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setorder1Null() {
                this[this.tableVV_PRACOWNICY.order1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isorder2Null() {
                return this.IsNull(this.tableVV_PRACOWNICY.order2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setorder2Null() {
                this[this.tableVV_PRACOWNICY.order2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsidCoreNull() {
                return this.IsNull(this.tableVV_PRACOWNICY.idCoreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetidCoreNull() {
                this[this.tableVV_PRACOWNICY.idCoreColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SKLADNIKIRow : global::System.Data.DataRow {
            
            private SKLADNIKIDataTable tableSKLADNIKI;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SKLADNIKIRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSKLADNIKI = ((SKLADNIKIDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id {
                get {
                    return ((int)(this[this.tableSKLADNIKI.idColumn]));
                }
                set {
                    this[this.tableSKLADNIKI.idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    return ((string)(this[this.tableSKLADNIKI.nazwaColumn]));
                }
                set {
                    this[this.tableSKLADNIKI.nazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string opis {
                get {
                    try {
                        return ((string)(this[this.tableSKLADNIKI.opisColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'opis\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.opisColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short znaczniki {
                get {
                    try {
                        return ((short)(this[this.tableSKLADNIKI.znacznikiColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'znaczniki\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.znacznikiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short klasyfikacja {
                get {
                    try {
                        return ((short)(this[this.tableSKLADNIKI.klasyfikacjaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'klasyfikacja\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.klasyfikacjaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_formuly {
                get {
                    try {
                        return ((int)(this[this.tableSKLADNIKI.id_formulyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_formuly\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.id_formulyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short znaczniki2 {
                get {
                    try {
                        return ((short)(this[this.tableSKLADNIKI.znaczniki2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'znaczniki2\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.znaczniki2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_slownik {
                get {
                    try {
                        return ((int)(this[this.tableSKLADNIKI.id_slownikColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_slownik\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.id_slownikColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string kontoWn {
                get {
                    try {
                        return ((string)(this[this.tableSKLADNIKI.kontoWnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'kontoWn\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.kontoWnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string kontoMa {
                get {
                    try {
                        return ((string)(this[this.tableSKLADNIKI.kontoMaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'kontoMa\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.kontoMaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short klasyfikacja2 {
                get {
                    return ((short)(this[this.tableSKLADNIKI.klasyfikacja2Column]));
                }
                set {
                    this[this.tableSKLADNIKI.klasyfikacja2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short znaczniki3 {
                get {
                    return ((short)(this[this.tableSKLADNIKI.znaczniki3Column]));
                }
                set {
                    this[this.tableSKLADNIKI.znaczniki3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short znaczniki4 {
                get {
                    return ((short)(this[this.tableSKLADNIKI.znaczniki4Column]));
                }
                set {
                    this[this.tableSKLADNIKI.znaczniki4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int element {
                get {
                    try {
                        return ((int)(this[this.tableSKLADNIKI.elementColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'element\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.elementColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int atrybut {
                get {
                    try {
                        return ((int)(this[this.tableSKLADNIKI.atrybutColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'atrybut\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.atrybutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short years {
                get {
                    try {
                        return ((short)(this[this.tableSKLADNIKI.yearsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'years\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.yearsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short months {
                get {
                    try {
                        return ((short)(this[this.tableSKLADNIKI.monthsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'months\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.monthsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short days {
                get {
                    try {
                        return ((short)(this[this.tableSKLADNIKI.daysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'days\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.daysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa_do_druku {
                get {
                    try {
                        return ((string)(this[this.tableSKLADNIKI.nazwa_do_drukuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa_do_druku\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.nazwa_do_drukuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short znaczniki5 {
                get {
                    return ((short)(this[this.tableSKLADNIKI.znaczniki5Column]));
                }
                set {
                    this[this.tableSKLADNIKI.znaczniki5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int bo_start {
                get {
                    try {
                        return ((int)(this[this.tableSKLADNIKI.bo_startColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'bo_start\' in table \'SKLADNIKI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSKLADNIKI.bo_startColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SKLADNIKIRow SKLADNIKIRowParent {
                get {
                    return ((SKLADNIKIRow)(this.GetParentRow(this.Table.ParentRelations["FK_SKLADNIKI_ELEMENT"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SKLADNIKI_ELEMENT"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsopisNull() {
                return this.IsNull(this.tableSKLADNIKI.opisColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetopisNull() {
                this[this.tableSKLADNIKI.opisColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsznacznikiNull() {
                return this.IsNull(this.tableSKLADNIKI.znacznikiColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetznacznikiNull() {
                this[this.tableSKLADNIKI.znacznikiColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsklasyfikacjaNull() {
                return this.IsNull(this.tableSKLADNIKI.klasyfikacjaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetklasyfikacjaNull() {
                this[this.tableSKLADNIKI.klasyfikacjaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_formulyNull() {
                return this.IsNull(this.tableSKLADNIKI.id_formulyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_formulyNull() {
                this[this.tableSKLADNIKI.id_formulyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isznaczniki2Null() {
                return this.IsNull(this.tableSKLADNIKI.znaczniki2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setznaczniki2Null() {
                this[this.tableSKLADNIKI.znaczniki2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_slownikNull() {
                return this.IsNull(this.tableSKLADNIKI.id_slownikColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_slownikNull() {
                this[this.tableSKLADNIKI.id_slownikColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IskontoWnNull() {
                return this.IsNull(this.tableSKLADNIKI.kontoWnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetkontoWnNull() {
                this[this.tableSKLADNIKI.kontoWnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IskontoMaNull() {
                return this.IsNull(this.tableSKLADNIKI.kontoMaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetkontoMaNull() {
                this[this.tableSKLADNIKI.kontoMaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IselementNull() {
                return this.IsNull(this.tableSKLADNIKI.elementColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetelementNull() {
                this[this.tableSKLADNIKI.elementColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsatrybutNull() {
                return this.IsNull(this.tableSKLADNIKI.atrybutColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetatrybutNull() {
                this[this.tableSKLADNIKI.atrybutColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsyearsNull() {
                return this.IsNull(this.tableSKLADNIKI.yearsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetyearsNull() {
                this[this.tableSKLADNIKI.yearsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmonthsNull() {
                return this.IsNull(this.tableSKLADNIKI.monthsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmonthsNull() {
                this[this.tableSKLADNIKI.monthsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdaysNull() {
                return this.IsNull(this.tableSKLADNIKI.daysColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdaysNull() {
                this[this.tableSKLADNIKI.daysColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isnazwa_do_drukuNull() {
                return this.IsNull(this.tableSKLADNIKI.nazwa_do_drukuColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setnazwa_do_drukuNull() {
                this[this.tableSKLADNIKI.nazwa_do_drukuColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbo_startNull() {
                return this.IsNull(this.tableSKLADNIKI.bo_startColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbo_startNull() {
                this[this.tableSKLADNIKI.bo_startColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SKLADNIKIRow[] GetSKLADNIKIRows() {
                if ((this.Table.ChildRelations["FK_SKLADNIKI_ELEMENT"] == null)) {
                    return new SKLADNIKIRow[0];
                }
                else {
                    return ((SKLADNIKIRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SKLADNIKI_ELEMENT"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class INST_ZDARZENRow : global::System.Data.DataRow {
            
            private INST_ZDARZENDataTable tableINST_ZDARZEN;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal INST_ZDARZENRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableINST_ZDARZEN = ((INST_ZDARZENDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id {
                get {
                    return ((int)(this[this.tableINST_ZDARZEN.idColumn]));
                }
                set {
                    this[this.tableINST_ZDARZEN.idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int zdarzenie {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.zdarzenieColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'zdarzenie\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.zdarzenieColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int kalendarz {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.kalendarzColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'kalendarz\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.kalendarzColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int transakcja {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.transakcjaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'transakcja\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.transakcjaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int seria {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.seriaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'seria\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.seriaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ukryte {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.ukryteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ukryte\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.ukryteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int akcja {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.akcjaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'akcja\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.akcjaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int autor_utw {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.autor_utwColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'autor_utw\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.autor_utwColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int autor_mod {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.autor_modColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'autor_mod\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.autor_modColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short status {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.statusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'status\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.statusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short flagi1 {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.flagi1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'flagi1\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.flagi1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short flagi2 {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.flagi2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'flagi2\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.flagi2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short flagi3 {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.flagi3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'flagi3\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.flagi3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime data_poc {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableINST_ZDARZEN.data_pocColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'data_poc\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.data_pocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime data_kon {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableINST_ZDARZEN.data_konColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'data_kon\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.data_konColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short okres {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.okresColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'okres\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.okresColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short czas_poc {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.czas_pocColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'czas_poc\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.czas_pocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short czas_kon {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.czas_konColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'czas_kon\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.czas_konColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime czas_utw {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableINST_ZDARZEN.czas_utwColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'czas_utw\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.czas_utwColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime data_utw {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableINST_ZDARZEN.data_utwColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'data_utw\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.data_utwColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime data_mod {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableINST_ZDARZEN.data_modColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'data_mod\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.data_modColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short offset {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.offsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'offset\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.offsetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short nieobecnosc {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.nieobecnoscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nieobecnosc\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.nieobecnoscColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short nowe {
                get {
                    try {
                        return ((short)(this[this.tableINST_ZDARZEN.noweColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nowe\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.noweColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int rcp {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.rcpColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'rcp\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.rcpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int resources {
                get {
                    try {
                        return ((int)(this[this.tableINST_ZDARZEN.resourcesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'resources\' in table \'INST_ZDARZEN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableINST_ZDARZEN.resourcesColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
