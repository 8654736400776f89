#pragma warning disable 1591

namespace Cyvetro.Kadry.KDFAppServices {


	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	public partial class KDFDataSet : global::System.Data.DataSet {
		/// <summary>
		///Represents strongly named DataRow class.
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class RELACJERow : global::System.Data.DataRow {
			private RELACJEDataTable tableRELACJE;
			internal RELACJERow(global::System.Data.DataRowBuilder rb) : 
					base(rb) {
				this.tableRELACJE = ((RELACJEDataTable)(this.Table));
			}
			public int id {
				get {
					return ((int)(this[this.tableRELACJE.idColumn]));
				}
				set {
					this[this.tableRELACJE.idColumn] = value;
				}
			}
			public int typ {
				get {
					return ((int)(this[this.tableRELACJE.typColumn]));
				}
				set {
					this[this.tableRELACJE.typColumn] = value;
				}
			}
			public int id_owner {
				get {
					return ((int)(this[this.tableRELACJE.id_ownerColumn]));
				}
				set {
					this[this.tableRELACJE.id_ownerColumn] = value;
				}
			}
			public int id_elem {
				get {
					return ((int)(this[this.tableRELACJE.id_elemColumn]));
				}
				set {
					this[this.tableRELACJE.id_elemColumn] = value;
				}
			}
		}
		/// <summary>
		///Represents strongly named DataRow class.
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class KLASYRow : global::System.Data.DataRow {
			private KLASYDataTable tableKLASY;
			internal KLASYRow(global::System.Data.DataRowBuilder rb) : 
					base(rb) {
				this.tableKLASY = ((KLASYDataTable)(this.Table));
			}
			public int id {
				get {
					return ((int)(this[this.tableKLASY.idColumn]));
				}
				set {
					this[this.tableKLASY.idColumn] = value;
				}
			}
			public short typ {
				get {
					try {
						return ((short)(this[this.tableKLASY.typColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'typ\' in table \'KLASY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableKLASY.typColumn] = value;
				}
			}
			public string nazwa {
				get {
					return ((string)(this[this.tableKLASY.nazwaColumn]));
				}
				set {
					this[this.tableKLASY.nazwaColumn] = value;
				}
			}
			public bool IstypNull() {
				return this.IsNull(this.tableKLASY.typColumn);
			}
			public void SettypNull() {
				this[this.tableKLASY.typColumn] = global::System.Convert.DBNull;
			}
		}
		/// <summary>
		///Represents strongly named DataRow class.
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public partial class VV_PRACOWNICYRow : global::System.Data.DataRow {
			private VV_PRACOWNICYDataTable tableVV_PRACOWNICY;
			internal VV_PRACOWNICYRow(global::System.Data.DataRowBuilder rb) : 
					base(rb) {
				this.tableVV_PRACOWNICY = ((VV_PRACOWNICYDataTable)(this.Table));
			}
			public int id {
				get {
					return ((int)(this[this.tableVV_PRACOWNICY.idColumn]));
				}
				set {
					this[this.tableVV_PRACOWNICY.idColumn] = value;
				}
			}
			public int idpracownika {
				get {
					try {
						return ((int)(this[this.tableVV_PRACOWNICY.idpracownikaColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'idpracownika\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.idpracownikaColumn] = value;
				}
			}
			public System.Guid guid {
				get {
					try {
						return ((global::System.Guid)(this[this.tableVV_PRACOWNICY.guidColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'guid\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.guidColumn] = value;
				}
			}
			public string nazwisko {
				get {
					try {
						return ((string)(this[this.tableVV_PRACOWNICY.nazwiskoColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'nazwisko\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.nazwiskoColumn] = value;
				}
			}
			public System.DateTime dataurodz {
				get {
					try {
						return ((global::System.DateTime)(this[this.tableVV_PRACOWNICY.dataurodzColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'dataurodz\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.dataurodzColumn] = value;
				}
			}
			public string plec {
				get {
					try {
						return ((string)(this[this.tableVV_PRACOWNICY.plecColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'plec\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.plecColumn] = value;
				}
			}
			public bool etat {
				get {
					try {
						return ((bool)(this[this.tableVV_PRACOWNICY.etatColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'etat\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.etatColumn] = value;
				}
			}
			public bool cywil {
				get {
					try {
						return ((bool)(this[this.tableVV_PRACOWNICY.cywilColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'cywil\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.cywilColumn] = value;
				}
			}
			public bool coprat {
				get {
					try {
						return ((bool)(this[this.tableVV_PRACOWNICY.copratColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'coprat\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.copratColumn] = value;
				}
			}
			public bool planed {
				get {
					try {
						return ((bool)(this[this.tableVV_PRACOWNICY.planedColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'planed\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.planedColumn] = value;
				}
			}
			public bool archiv {
				get {
					try {
						return ((bool)(this[this.tableVV_PRACOWNICY.archivColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'archiv\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.archivColumn] = value;
				}
			}
			public System.DateTime beginingdate {
				get {
					try {
						return ((global::System.DateTime)(this[this.tableVV_PRACOWNICY.beginingdateColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'beginingdate\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.beginingdateColumn] = value;
				}
			}
			public string positionname {
				get {
					try {
						return ((string)(this[this.tableVV_PRACOWNICY.positionnameColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'positionname\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.positionnameColumn] = value;
				}
			}
			public string imie1 {
				get {
					try {
						return ((string)(this[this.tableVV_PRACOWNICY.imie1Column]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'imie1\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.imie1Column] = value;
				}
			}
			public string imie2 {
				get {
					try {
						return ((string)(this[this.tableVV_PRACOWNICY.imie2Column]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'imie2\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.imie2Column] = value;
				}
			}
			public string pesel {
				get {
					try {
						return ((string)(this[this.tableVV_PRACOWNICY.peselColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'pesel\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.peselColumn] = value;
				}
			}
			public string nip {
				get {
					try {
						return ((string)(this[this.tableVV_PRACOWNICY.nipColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'nip\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.nipColumn] = value;
				}
			}
			public short znaczniki {
				get {
					try {
						return ((short)(this[this.tableVV_PRACOWNICY.znacznikiColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'znaczniki\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.znacznikiColumn] = value;
				}
			}
			public string order1 {
				get {
					try {
						return ((string)(this[this.tableVV_PRACOWNICY.order1Column]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'order1\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.order1Column] = value;
				}
			}
			public string order2 {
				get {
					try {
						return ((string)(this[this.tableVV_PRACOWNICY.order2Column]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'order2\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.order2Column] = value;
				}
			}
			public int idCore {
				get {
					try {
						return ((int)(this[this.tableVV_PRACOWNICY.idCoreColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("The value for column \'idCore\' in table \'VV_PRACOWNICY\' is DBNull.", e);
					}
				}
				set {
					this[this.tableVV_PRACOWNICY.idCoreColumn] = value;
				}
			}
			public bool IsidpracownikaNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.idpracownikaColumn);
			}
			public void SetidpracownikaNull() {
				this[this.tableVV_PRACOWNICY.idpracownikaColumn] = global::System.Convert.DBNull;
			}
			public bool IsguidNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.guidColumn);
			}
			public void SetguidNull() {
				this[this.tableVV_PRACOWNICY.guidColumn] = global::System.Convert.DBNull;
			}
			public bool IsnazwiskoNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.nazwiskoColumn);
			}
			public void SetnazwiskoNull() {
				this[this.tableVV_PRACOWNICY.nazwiskoColumn] = global::System.Convert.DBNull;
			}
			public bool IsdataurodzNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.dataurodzColumn);
			}
			public void SetdataurodzNull() {
				this[this.tableVV_PRACOWNICY.dataurodzColumn] = global::System.Convert.DBNull;
			}
			public bool IsplecNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.plecColumn);
			}
			public void SetplecNull() {
				this[this.tableVV_PRACOWNICY.plecColumn] = global::System.Convert.DBNull;
			}
			public bool IsetatNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.etatColumn);
			}
			public void SetetatNull() {
				this[this.tableVV_PRACOWNICY.etatColumn] = global::System.Convert.DBNull;
			}
			public bool IscywilNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.cywilColumn);
			}
			public void SetcywilNull() {
				this[this.tableVV_PRACOWNICY.cywilColumn] = global::System.Convert.DBNull;
			}
			public bool IscopratNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.copratColumn);
			}
			public void SetcopratNull() {
				this[this.tableVV_PRACOWNICY.copratColumn] = global::System.Convert.DBNull;
			}
			public bool IsplanedNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.planedColumn);
			}
			public void SetplanedNull() {
				this[this.tableVV_PRACOWNICY.planedColumn] = global::System.Convert.DBNull;
			}
			public bool IsarchivNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.archivColumn);
			}
			public void SetarchivNull() {
				this[this.tableVV_PRACOWNICY.archivColumn] = global::System.Convert.DBNull;
			}
			public bool IsbeginingdateNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.beginingdateColumn);
			}
			public void SetbeginingdateNull() {
				this[this.tableVV_PRACOWNICY.beginingdateColumn] = global::System.Convert.DBNull;
			}
			public bool IspositionnameNull() {
				return this.IsNull(this.tableVV_PRACOWNICY.positionnameColumn);
			}
			public void SetpositionnameNull() {
				this[this.tableVV_PRACOWNICY.positionnameColumn] = global::System.Convert.DBNull;
			}
			public bool Isimie1Null() {
				return this.IsNull(this.tableVV_PRACOWNICY.imie1Column);
			}
		}
	}
}

#pragma warning restore 1591
