#pragma warning disable 1591

namespace Cyvetro.Kadry.KDFAppServices {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class KDFDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DEF_ZDARZENRow : global::System.Data.DataRow {
            #region Accessor methods
            public void SetplanowaneNull() {
                this[this.tableDEF_ZDARZEN.planowaneColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isflagi4Null() {
                return this.IsNull(this.tableDEF_ZDARZEN.flagi4Column);
            }
            
            public void Setflagi4Null() {
                this[this.tableDEF_ZDARZEN.flagi4Column] = global::System.Convert.DBNull;
            }
            
            public bool IsreswymzalNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.reswymzalColumn);
            }
            
            public void SetreswymzalNull() {
                this[this.tableDEF_ZDARZEN.reswymzalColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsresvalzalNull() {
                return this.IsNull(this.tableDEF_ZDARZEN.resvalzalColumn);
            }
            
            public void SetresvalzalNull() {
                this[this.tableDEF_ZDARZEN.resvalzalColumn] = global::System.Convert.DBNull;
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class BASPROGRow : global::System.Data.DataRow {
            
            private BASPROGDataTable tableBASPROG;
            
            internal BASPROGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBASPROG = ((BASPROGDataTable)(this.Table));
            }
            
            #region Accessor methods
            public int id {
                get {
                    return ((int)(this[this.tableBASPROG.idColumn]));
                }
                set {
                    this[this.tableBASPROG.idColumn] = value;
                }
            }
            
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tableBASPROG.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'BASPROG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBASPROG.nazwaColumn] = value;
                }
            }
            
            public short flag {
                get {
                    return ((short)(this[this.tableBASPROG.flagColumn]));
                }
                set {
                    this[this.tableBASPROG.flagColumn] = value;
                }
            }
            
            public short rap_flag {
                get {
                    try {
                        return ((short)(this[this.tableBASPROG.rap_flagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'rap_flag\' in table \'BASPROG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBASPROG.rap_flagColumn] = value;
                }
            }
            
            public int idComp {
                get {
                    return ((int)(this[this.tableBASPROG.idCompColumn]));
                }
                set {
                    this[this.tableBASPROG.idCompColumn] = value;
                }
            }
            
            public int czas {
                get {
                    try {
                        return ((int)(this[this.tableBASPROG.czasColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'czas\' in table \'BASPROG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBASPROG.czasColumn] = value;
                }
            }
            
            public string skrot {
                get {
                    try {
                        return ((string)(this[this.tableBASPROG.skrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'skrot\' in table \'BASPROG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBASPROG.skrotColumn] = value;
                }
            }
            
            public short typ {
                get {
                    return ((short)(this[this.tableBASPROG.typColumn]));
                }
                set {
                    this[this.tableBASPROG.typColumn] = value;
                }
            }
            
            public short is_text {
                get {
                    return ((short)(this[this.tableBASPROG.is_textColumn]));
                }
                set {
                    this[this.tableBASPROG.is_textColumn] = value;
                }
            }
            
            public string dscname {
                get {
                    try {
                        return ((string)(this[this.tableBASPROG.dscnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'dscname\' in table \'BASPROG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBASPROG.dscnameColumn] = value;
                }
            }
            
            public string dane {
                get {
                    try {
                        return ((string)(this[this.tableBASPROG.daneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'dane\' in table \'BASPROG\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBASPROG.daneColumn] = value;
                }
            }
            
            public bool IsnazwaNull() {
                return this.IsNull(this.tableBASPROG.nazwaColumn);
            }
            
            public void SetnazwaNull() {
                this[this.tableBASPROG.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            public bool Israp_flagNull() {
                return this.IsNull(this.tableBASPROG.rap_flagColumn);
            }
            
            public void Setrap_flagNull() {
                this[this.tableBASPROG.rap_flagColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsczasNull() {
                return this.IsNull(this.tableBASPROG.czasColumn);
            }
            
            public void SetczasNull() {
                this[this.tableBASPROG.czasColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsskrotNull() {
                return this.IsNull(this.tableBASPROG.skrotColumn);
            }
            
            public void SetskrotNull() {
                this[this.tableBASPROG.skrotColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsdscnameNull() {
                return this.IsNull(this.tableBASPROG.dscnameColumn);
            }
            
            public void SetdscnameNull() {
                this[this.tableBASPROG.dscnameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsdaneNull() {
                return this.IsNull(this.tableBASPROG.daneColumn);
            }
            
            public void SetdaneNull() {
                this[this.tableBASPROG.daneColumn] = global::System.Convert.DBNull;
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class SETTINGSRow : global::System.Data.DataRow {
            
            private SETTINGSDataTable tableSETTINGS;
            
            internal SETTINGSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSETTINGS = ((SETTINGSDataTable)(this.Table));
            }
            
            #region Accessor methods
            public int id {
                get {
                    return ((int)(this[this.tableSETTINGS.idColumn]));
                }
                set {
                    this[this.tableSETTINGS.idColumn] = value;
                }
            }
            
            public int usr {
                get {
                    return ((int)(this[this.tableSETTINGS.usrColumn]));
                }
                set {
                    this[this.tableSETTINGS.usrColumn] = value;
                }
            }
            
            public short type {
                get {
                    return ((short)(this[this.tableSETTINGS.typeColumn]));
                }
                set {
                    this[this.tableSETTINGS.typeColumn] = value;
                }
            }
            
            public int value {
                get {
                    try {
                        return ((int)(this[this.tableSETTINGS.valueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'value\' in table \'SETTINGS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSETTINGS.valueColumn] = value;
                }
            }
            
            public string data {
                get {
                    try {
                        return ((string)(this[this.tableSETTINGS.dataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'data\' in table \'SETTINGS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSETTINGS.dataColumn] = value;
                }
            }
            
            public bool IsvalueNull() {
                return this.IsNull(this.tableSETTINGS.valueColumn);
            }
            
            public void SetvalueNull() {
                this[this.tableSETTINGS.valueColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsdataNull() {
                return this.IsNull(this.tableSETTINGS.dataColumn);
            }
            
            public void SetdataNull() {
                this[this.tableSETTINGS.dataColumn] = global::System.Convert.DBNull;
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class HRV_ROWSRow : global::System.Data.DataRow {
            
            private HRV_ROWSDataTable tableHRV_ROWS;
            
            internal HRV_ROWSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableHRV_ROWS = ((HRV_ROWSDataTable)(this.Table));
            }
            
            #region Accessor methods
            public int id {
                get {
                    return ((int)(this[this.tableHRV_ROWS.idColumn]));
                }
                set {
                    this[this.tableHRV_ROWS.idColumn] = value;
                }
            }
            
            public int definition_id {
                get {
                    return ((int)(this[this.tableHRV_ROWS.definition_idColumn]));
                }
                set {
                    this[this.tableHRV_ROWS.definition_idColumn] = value;
                }
            }
            
            public int employee_id {
                get {
                    return ((int)(this[this.tableHRV_ROWS.employee_idColumn]));
                }
                set {
                    this[this.tableHRV_ROWS.employee_idColumn] = value;
                }
            }
            
            public System.DateTime begin_date {
                get {
                    return ((global::System.DateTime)(this[this.tableHRV_ROWS.begin_dateColumn]));
                }
                set {
                    this[this.tableHRV_ROWS.begin_dateColumn] = value;
                }
            }
            
            public System.DateTime end_date {
                get {
                    return ((global::System.DateTime)(this[this.tableHRV_ROWS.end_dateColumn]));
                }
                set {
                    this[this.tableHRV_ROWS.end_dateColumn] = value;
                }
            }
            
            public int user_id {
                get {
                    return ((int)(this[this.tableHRV_ROWS.user_idColumn]));
                }
                set {
                    this[this.tableHRV_ROWS.user_idColumn] = value;
                }
            }
            
            public System.DateTime last_change {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableHRV_ROWS.last_changeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'last_change\' in table \'HRV_ROWS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHRV_ROWS.last_changeColumn] = value;
                }
            }
            
            public int flags {
                get {
                    return ((int)(this[this.tableHRV_ROWS.flagsColumn]));
                }
                set {
                    this[this.tableHRV_ROWS.flagsColumn] = value;
                }
            }
            
            public int package_id {
                get {
                    try {
                        return ((int)(this[this.tableHRV_ROWS.package_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'package_id\' in table \'HRV_ROWS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHRV_ROWS.package_idColumn] = value;
                }
            }
            
            public int event_id {
                get {
                    try {
                        return ((int)(this[this.tableHRV_ROWS.event_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'event_id\' in table \'HRV_ROWS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHRV_ROWS.event_idColumn] = value;
                }
            }
            
            public int transaction_id {
                get {
                    try {
                        return ((int)(this[this.tableHRV_ROWS.transaction_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'transaction_id\' in table \'HRV_ROWS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHRV_ROWS.transaction_idColumn] = value;
                }
            }
            
            public bool Islast_changeNull() {
                return this.IsNull(this.tableHRV_ROWS.last_changeColumn);
            }
            
            public void Setlast_changeNull() {
                this[this.tableHRV_ROWS.last_changeColumn] = global::System.Convert.DBNull;
            }
            
            public bool Ispackage_idNull() {
                return this.IsNull(this.tableHRV_ROWS.package_idColumn);
            }
            
            public void Setpackage_idNull() {
                this[this.tableHRV_ROWS.package_idColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isevent_idNull() {
                return this.IsNull(this.tableHRV_ROWS.event_idColumn);
            }
            
            public void Setevent_idNull() {
                this[this.tableHRV_ROWS.event_idColumn] = global::System.Convert.DBNull;
            }
            
            public bool Istransaction_idNull() {
                return this.IsNull(this.tableHRV_ROWS.transaction_idColumn);
            }
            
            public void Settransaction_idNull() {
                this[this.tableHRV_ROWS.transaction_idColumn] = global::System.Convert.DBNull;
            }
            #endregion
            
            #region Child Row accessor methods
            public HRV_ITEMSRow[] GetHRV_ITEMSRows() {
                if ((this.Table.ChildRelations["FK_HRV_ITEMS_HRV_ROWS"] == null)) {
                    return new HRV_ITEMSRow[0];
                }
                else {
                    return ((HRV_ITEMSRow[])(base.GetChildRows(this.Table.ChildRelations["FK_HRV_ITEMS_HRV_ROWS"])));
                }
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class HRV_ITEMSRow : global::System.Data.DataRow {
            
            private HRV_ITEMSDataTable tableHRV_ITEMS;
            
            internal HRV_ITEMSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableHRV_ITEMS = ((HRV_ITEMSDataTable)(this.Table));
            }
            
            #region Accessor methods
            public int id {
                get {
                    return ((int)(this[this.tableHRV_ITEMS.idColumn]));
                }
                set {
                    this[this.tableHRV_ITEMS.idColumn] = value;
                }
            }
            
            public int definition_id {
                get {
                    return ((int)(this[this.tableHRV_ITEMS.definition_idColumn]));
                }
                set {
                    this[this.tableHRV_ITEMS.definition_idColumn] = value;
                }
            }
            
            public int employee_id {
                get {
                    return ((int)(this[this.tableHRV_ITEMS.employee_idColumn]));
                }
                set {
                    this[this.tableHRV_ITEMS.employee_idColumn] = value;
                }
            }
            
            public int row_id {
                get {
                    return ((int)(this[this.tableHRV_ITEMS.row_idColumn]));
                }
                set {
                    this[this.tableHRV_ITEMS.row_idColumn] = value;
                }
            }
            
            public int datatype_id {
                get {
                    return ((int)(this[this.tableHRV_ITEMS.datatype_idColumn]));
                }
                set {
                    this[this.tableHRV_ITEMS.datatype_idColumn] = value;
                }
            }
            
            public int user_id {
                get {
                    return ((int)(this[this.tableHRV_ITEMS.user_idColumn]));
                }
                set {
                    this[this.tableHRV_ITEMS.user_idColumn] = value;
                }
            }
            
            public System.DateTime last_change {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableHRV_ITEMS.last_changeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'last_change\' in table \'HRV_ITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHRV_ITEMS.last_changeColumn] = value;
                }
            }
            
            public int flags {
                get {
                    return ((int)(this[this.tableHRV_ITEMS.flagsColumn]));
                }
                set {
                    this[this.tableHRV_ITEMS.flagsColumn] = value;
                }
            }
            
            public double value {
                get {
                    try {
                        return ((double)(this[this.tableHRV_ITEMS.valueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'value\' in table \'HRV_ITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHRV_ITEMS.valueColumn] = value;
                }
            }
            
            public int element {
                get {
                    try {
                        return ((int)(this[this.tableHRV_ITEMS.elementColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'element\' in table \'HRV_ITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHRV_ITEMS.elementColumn] = value;
                }
            }
            
            public System.DateTime date1 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableHRV_ITEMS.date1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'date1\' in table \'HRV_ITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHRV_ITEMS.date1Column] = value;
                }
            }
            
            public System.DateTime date2 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableHRV_ITEMS.date2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'date2\' in table \'HRV_ITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHRV_ITEMS.date2Column] = value;
                }
            }
            
            public string strvalue {
                get {
                    try {
                        return ((string)(this[this.tableHRV_ITEMS.strvalueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'strvalue\' in table \'HRV_ITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHRV_ITEMS.strvalueColumn] = value;
                }
            }
            
            public HRV_ROWSRow HRV_ROWSRow {
                get {
                    return ((HRV_ROWSRow)(this.GetParentRow(this.Table.ParentRelations["FK_HRV_ITEMS_HRV_ROWS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_HRV_ITEMS_HRV_ROWS"]);
                }
            }
            
            public bool Islast_changeNull() {
                return this.IsNull(this.tableHRV_ITEMS.last_changeColumn);
            }
            
            public void Setlast_changeNull() {
                this[this.tableHRV_ITEMS.last_changeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsvalueNull() {
                return this.IsNull(this.tableHRV_ITEMS.valueColumn);
            }
            
            public void SetvalueNull() {
                this[this.tableHRV_ITEMS.valueColumn] = global::System.Convert.DBNull;
            }
            
            public bool IselementNull() {
                return this.IsNull(this.tableHRV_ITEMS.elementColumn);
            }
            
            public void SetelementNull() {
                this[this.tableHRV_ITEMS.elementColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isdate1Null() {
                return this.IsNull(this.tableHRV_ITEMS.date1Column);
            }
            
            public void Setdate1Null() {
                this[this.tableHRV_ITEMS.date1Column] = global::System.Convert.DBNull;
            }
            
            public bool Isdate2Null() {
                return this.IsNull(this.tableHRV_ITEMS.date2Column);
            }
            
            public void Setdate2Null() {
                this[this.tableHRV_ITEMS.date2Column] = global::System.Convert.DBNull;
            }
            
            public bool IsstrvalueNull() {
                return this.IsNull(this.tableHRV_ITEMS.strvalueColumn);
            }
            
            public void SetstrvalueNull() {
                this[this.tableHRV_ITEMS.strvalueColumn] = global::System.Convert.DBNull;
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRowChangeEvent.
        ///</summary>
        public class RELACJERowChangeEvent : global::System.EventArgs {
            
            private RELACJERow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public RELACJERowChangeEvent(RELACJERow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public RELACJERow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRowChangeEvent.
        ///</summary>
        public class KLASYRowChangeEvent : global::System.EventArgs {
            
            private KLASYRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public KLASYRowChangeEvent(KLASYRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public KLASYRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRowChangeEvent.
        ///</summary>
        public class VV_PRACOWNICYRowChangeEvent : global::System.EventArgs {
            
            private VV_PRACOWNICYRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public VV_PRACOWNICYRowChangeEvent(VV_PRACOWNICYRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public VV_PRACOWNICYRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRowChangeEvent.
        ///</summary>
        public class SKLADNIKIRowChangeEvent : global::System.EventArgs {
            
            private SKLADNIKIRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public SKLADNIKIRowChangeEvent(SKLADNIKIRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public SKLADNIKIRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRowChangeEvent.
        ///</summary>
        public class INST_ZDARZENRowChangeEvent : global::System.EventArgs {
            
            private INST_ZDARZENRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public INST_ZDARZENRowChangeEvent(INST_ZDARZENRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public INST_ZDARZENRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRowChangeEvent.
        ///</summary>
        public class RCPRowChangeEvent : global::System.EventArgs {
            
            private RCPRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public RCPRowChangeEvent(RCPRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public RCPRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRowChangeEvent.
        ///</summary>
        public class OKRESYRowChangeEvent : global::System.EventArgs {
            
            private OKRESYRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public OKRESYRowChangeEvent(OKRESYRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public OKRESYRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRowChangeEvent.
        ///</summary>
        public class DEF_ZDARZENRowChangeEvent : global::System.EventArgs {
            
            private DEF_ZDARZENRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public DEF_ZDARZENRowChangeEvent(DEF_ZDARZENRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public DEF_ZDARZENRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

#pragma warning restore 1591
