#pragma warning disable 1591

namespace Cyvetro.Kadry.KDFAppServices {


	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	public partial class KDFDataSet : global::System.Data.DataSet {
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class VV_PRACOWNICYDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			private global::System.Data.DataColumn columnid;
			private global::System.Data.DataColumn columnidpracownika;
			private global::System.Data.DataColumn columnguid;
			private global::System.Data.DataColumn columnnazwisko;
			private global::System.Data.DataColumn columndataurodz;
			private global::System.Data.DataColumn columnplec;
			private global::System.Data.DataColumn columnetat;
			private global::System.Data.DataColumn columncywil;
			private global::System.Data.DataColumn columncoprat;
			private global::System.Data.DataColumn columnplaned;
			private global::System.Data.DataColumn columnarchiv;
			private global::System.Data.DataColumn columnbeginingdate;
			private global::System.Data.DataColumn columnpositionname;
			private global::System.Data.DataColumn columnimie1;
			private global::System.Data.DataColumn columnimie2;
			private global::System.Data.DataColumn columnpesel;
			private global::System.Data.DataColumn columnnip;
			private global::System.Data.DataColumn columnznaczniki;
			private global::System.Data.DataColumn columnorder1;
			private global::System.Data.DataColumn columnorder2;
			private global::System.Data.DataColumn columnidCore;
			public VV_PRACOWNICYDataTable() {
				this.TableName = "VV_PRACOWNICY";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal VV_PRACOWNICYDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			protected VV_PRACOWNICYDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn idpracownikaColumn { get { return this.columnidpracownika; } }
			public global::System.Data.DataColumn guidColumn { get { return this.columnguid; } }
			public global::System.Data.DataColumn nazwiskoColumn { get { return this.columnnazwisko; } }
			public global::System.Data.DataColumn dataurodzColumn { get { return this.columndataurodz; } }
			public global::System.Data.DataColumn plecColumn { get { return this.columnplec; } }
			public global::System.Data.DataColumn etatColumn { get { return this.columnetat; } }
			public global::System.Data.DataColumn cywilColumn { get { return this.columncywil; } }
			public global::System.Data.DataColumn copratColumn { get { return this.columncoprat; } }
			public global::System.Data.DataColumn planedColumn { get { return this.columnplaned; } }
			public global::System.Data.DataColumn archivColumn { get { return this.columnarchiv; } }
			public global::System.Data.DataColumn beginingdateColumn { get { return this.columnbeginingdate; } }
			public global::System.Data.DataColumn positionnameColumn { get { return this.columnpositionname; } }
			public global::System.Data.DataColumn imie1Column { get { return this.columnimie1; } }
			public global::System.Data.DataColumn imie2Column { get { return this.columnimie2; } }
			public global::System.Data.DataColumn peselColumn { get { return this.columnpesel; } }
			public global::System.Data.DataColumn nipColumn { get { return this.columnnip; } }
			public global::System.Data.DataColumn znacznikiColumn { get { return this.columnznaczniki; } }
			public global::System.Data.DataColumn order1Column { get { return this.columnorder1; } }
			public global::System.Data.DataColumn order2Column { get { return this.columnorder2; } }
			public global::System.Data.DataColumn idCoreColumn { get { return this.columnidCore; } }
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			public VV_PRACOWNICYRow this[int index] {
				get {
					return ((VV_PRACOWNICYRow)(this.Rows[index]));
				}
			}
			public event VV_PRACOWNICYRowChangeEventHandler VV_PRACOWNICYRowChanging;
			public event VV_PRACOWNICYRowChangeEventHandler VV_PRACOWNICYRowChanged;
			public event VV_PRACOWNICYRowChangeEventHandler VV_PRACOWNICYRowDeleting;
			public event VV_PRACOWNICYRowChangeEventHandler VV_PRACOWNICYRowDeleted;
			public void AddVV_PRACOWNICYRow(VV_PRACOWNICYRow row) {
				this.Rows.Add(row);
			}
			public VV_PRACOWNICYRow FindByid(int id) {
				return ((VV_PRACOWNICYRow)(this.Rows.Find(new object[] {
								id})));
			}
			public virtual global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			public override global::System.Data.DataTable Clone() {
				VV_PRACOWNICYDataTable cln = ((VV_PRACOWNICYDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			protected override global::System.Data.DataTable CreateInstance() {
				return new VV_PRACOWNICYDataTable();
			}
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columnidpracownika = base.Columns["idpracownika"];
				this.columnguid = base.Columns["guid"];
				this.columnnazwisko = base.Columns["nazwisko"];
				this.columndataurodz = base.Columns["dataurodz"];
				this.columnplec = base.Columns["plec"];
				this.columnetat = base.Columns["etat"];
				this.columncywil = base.Columns["cywil"];
				this.columncoprat = base.Columns["coprat"];
				this.columnplaned = base.Columns["planed"];
				this.columnarchiv = base.Columns["archiv"];
				this.columnbeginingdate = base.Columns["beginingdate"];
				this.columnpositionname = base.Columns["positionname"];
				this.columnimie1 = base.Columns["imie1"];
				this.columnimie2 = base.Columns["imie2"];
				this.columnpesel = base.Columns["pesel"];
				this.columnnip = base.Columns["nip"];
				this.columnznaczniki = base.Columns["znaczniki"];
				this.columnorder1 = base.Columns["order1"];
				this.columnorder2 = base.Columns["order2"];
				this.columnidCore = base.Columns["idCore"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columnidpracownika = new global::System.Data.DataColumn("idpracownika", typeof(int)));
				base.Columns.Add(this.columnguid = new global::System.Data.DataColumn("guid", typeof(global::System.Guid)));
				base.Columns.Add(this.columnnazwisko = new global::System.Data.DataColumn("nazwisko", typeof(string)));
				base.Columns.Add(this.columndataurodz = new global::System.Data.DataColumn("dataurodz", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnplec = new global::System.Data.DataColumn("plec", typeof(string)));
				base.Columns.Add(this.columnetat = new global::System.Data.DataColumn("etat", typeof(bool)));
				base.Columns.Add(this.columncywil = new global::System.Data.DataColumn("cywil", typeof(bool)));
				base.Columns.Add(this.columncoprat = new global::System.Data.DataColumn("coprat", typeof(bool)));
				base.Columns.Add(this.columnplaned = new global::System.Data.DataColumn("planed", typeof(bool)));
				base.Columns.Add(this.columnarchiv = new global::System.Data.DataColumn("archiv", typeof(bool)));
				base.Columns.Add(this.columnbeginingdate = new global::System.Data.DataColumn("beginingdate", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnpositionname = new global::System.Data.DataColumn("positionname", typeof(string)));
				base.Columns.Add(this.columnimie1 = new global::System.Data.DataColumn("imie1", typeof(string)));
				base.Columns.Add(this.columnimie2 = new global::System.Data.DataColumn("imie2", typeof(string)));
				base.Columns.Add(this.columnpesel = new global::System.Data.DataColumn("pesel", typeof(string)));
				base.Columns.Add(this.columnnip = new global::System.Data.DataColumn("nip", typeof(string)));
				base.Columns.Add(this.columnznaczniki = new global::System.Data.DataColumn("znaczniki", typeof(short)));
				base.Columns.Add(this.columnorder1 = new global::System.Data.DataColumn("order1", typeof(string)));
				base.Columns.Add(this.columnorder2 = new global::System.Data.DataColumn("order2", typeof(string)));
				base.Columns.Add(this.columnidCore = new global::System.Data.DataColumn("idCore", typeof(int)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
				this.columnnazwisko.MaxLength = 60;
				this.columnplec.MaxLength = 1;
				this.columnpositionname.MaxLength = 100;
				this.columnimie1.MaxLength = 30;
				this.columnimie2.MaxLength = 30;
				this.columnpesel.MaxLength = 11;
				this.columnnip.MaxLength = 13;
				this.columnorder1.MaxLength = 100;
				this.columnorder2.MaxLength = 100;
			}
			public VV_PRACOWNICYRow NewVV_PRACOWNICYRow() {
				return ((VV_PRACOWNICYRow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new VV_PRACOWNICYRow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(VV_PRACOWNICYRow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.VV_PRACOWNICYRowChanged != null)) {
					this.VV_PRACOWNICYRowChanged(this, new VV_PRACOWNICYRowChangeEvent(((VV_PRACOWNICYRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.VV_PRACOWNICYRowChanging != null)) {
					this.VV_PRACOWNICYRowChanging(this, new VV_PRACOWNICYRowChangeEvent(((VV_PRACOWNICYRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.VV_PRACOWNICYRowDeleted != null)) {
					this.VV_PRACOWNICYRowDeleted(this, new VV_PRACOWNICYRowChangeEvent(((VV_PRACOWNICYRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.VV_PRACOWNICYRowDeleting != null)) {
					this.VV_PRACOWNICYRowDeleting(this, new VV_PRACOWNICYRowChangeEvent(((VV_PRACOWNICYRow)(e.Row)), e.Action));
				}
			}
			public void RemoveVV_PRACOWNICYRow(VV_PRACOWNICYRow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "VV_PRACOWNICYDataTable");
			}
		}
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class SKLADNIKIDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			private global::System.Data.DataColumn columnid;
			private global::System.Data.DataColumn columnnazwa;
			private global::System.Data.DataColumn columnopis;
			private global::System.Data.DataColumn columnznaczniki;
			private global::System.Data.DataColumn columnklasyfikacja;
			private global::System.Data.DataColumn columnid_formuly;
			private global::System.Data.DataColumn columnznaczniki2;
			private global::System.Data.DataColumn columnid_slownik;
			private global::System.Data.DataColumn columnkontoWn;
			private global::System.Data.DataColumn columnkontoMa;
			private global::System.Data.DataColumn columnklasyfikacja2;
			private global::System.Data.DataColumn columnznaczniki3;
			private global::System.Data.DataColumn columnznaczniki4;
			private global::System.Data.DataColumn columnelement;
			private global::System.Data.DataColumn columnatrybut;
			private global::System.Data.DataColumn columnyears;
			private global::System.Data.DataColumn columnmonths;
			private global::System.Data.DataColumn columndays;
			private global::System.Data.DataColumn columnnazwa_do_druku;
			private global::System.Data.DataColumn columnznaczniki5;
			private global::System.Data.DataColumn columnbo_start;
			public SKLADNIKIDataTable() {
				this.TableName = "SKLADNIKI";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal SKLADNIKIDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			protected SKLADNIKIDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
			public global::System.Data.DataColumn opisColumn { get { return this.columnopis; } }
			public global::System.Data.DataColumn znacznikiColumn { get { return this.columnznaczniki; } }
			public global::System.Data.DataColumn klasyfikacjaColumn { get { return this.columnklasyfikacja; } }
			public global::System.Data.DataColumn id_formulyColumn { get { return this.columnid_formuly; } }
			public global::System.Data.DataColumn znaczniki2Column { get { return this.columnznaczniki2; } }
			public global::System.Data.DataColumn id_slownikColumn { get { return this.columnid_slownik; } }
			public global::System.Data.DataColumn kontoWnColumn { get { return this.columnkontoWn; } }
			public global::System.Data.DataColumn kontoMaColumn { get { return this.columnkontoMa; } }
			public global::System.Data.DataColumn klasyfikacja2Column { get { return this.columnklasyfikacja2; } }
			public global::System.Data.DataColumn znaczniki3Column { get { return this.columnznaczniki3; } }
			public global::System.Data.DataColumn znaczniki4Column { get { return this.columnznaczniki4; } }
			public global::System.Data.DataColumn elementColumn { get { return this.columnelement; } }
			public global::System.Data.DataColumn atrybutColumn { get { return this.columnatrybut; } }
			public global::System.Data.DataColumn yearsColumn { get { return this.columnyears; } }
			public global::System.Data.DataColumn monthsColumn { get { return this.columnmonths; } }
			public global::System.Data.DataColumn daysColumn { get { return this.columndays; } }
			public global::System.Data.DataColumn nazwa_do_drukuColumn { get { return this.columnnazwa_do_druku; } }
			public global::System.Data.DataColumn znaczniki5Column { get { return this.columnznaczniki5; } }
			public global::System.Data.DataColumn bo_startColumn { get { return this.columnbo_start; } }
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			public SKLADNIKIRow this[int index] {
				get {
					return ((SKLADNIKIRow)(this.Rows[index]));
				}
			}
			public event SKLADNIKIRowChangeEventHandler SKLADNIKIRowChanging;
			public event SKLADNIKIRowChangeEventHandler SKLADNIKIRowChanged;
			public event SKLADNIKIRowChangeEventHandler SKLADNIKIRowDeleting;
			public event SKLADNIKIRowChangeEventHandler SKLADNIKIRowDeleted;
			public void AddSKLADNIKIRow(SKLADNIKIRow row) {
				this.Rows.Add(row);
			}
			public SKLADNIKIRow FindByid(int id) {
				return ((SKLADNIKIRow)(this.Rows.Find(new object[] {
								id})));
			}
			public virtual global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			public override global::System.Data.DataTable Clone() {
				SKLADNIKIDataTable cln = ((SKLADNIKIDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			protected override global::System.Data.DataTable CreateInstance() {
				return new SKLADNIKIDataTable();
			}
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columnnazwa = base.Columns["nazwa"];
				this.columnopis = base.Columns["opis"];
				this.columnznaczniki = base.Columns["znaczniki"];
				this.columnklasyfikacja = base.Columns["klasyfikacja"];
				this.columnid_formuly = base.Columns["id_formuly"];
				this.columnznaczniki2 = base.Columns["znaczniki2"];
				this.columnid_slownik = base.Columns["id_slownik"];
				this.columnkontoWn = base.Columns["kontoWn"];
				this.columnkontoMa = base.Columns["kontoMa"];
				this.columnklasyfikacja2 = base.Columns["klasyfikacja2"];
				this.columnznaczniki3 = base.Columns["znaczniki3"];
				this.columnznaczniki4 = base.Columns["znaczniki4"];
				this.columnelement = base.Columns["element"];
				this.columnatrybut = base.Columns["atrybut"];
				this.columnyears = base.Columns["years"];
				this.columnmonths = base.Columns["months"];
				this.columndays = base.Columns["days"];
				this.columnnazwa_do_druku = base.Columns["nazwa_do_druku"];
				this.columnznaczniki5 = base.Columns["znaczniki5"];
				this.columnbo_start = base.Columns["bo_start"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string)));
				base.Columns.Add(this.columnopis = new global::System.Data.DataColumn("opis", typeof(string)));
				base.Columns.Add(this.columnznaczniki = new global::System.Data.DataColumn("znaczniki", typeof(short)));
				base.Columns.Add(this.columnklasyfikacja = new global::System.Data.DataColumn("klasyfikacja", typeof(short)));
				base.Columns.Add(this.columnid_formuly = new global::System.Data.DataColumn("id_formuly", typeof(int)));
				base.Columns.Add(this.columnznaczniki2 = new global::System.Data.DataColumn("znaczniki2", typeof(short)));
				base.Columns.Add(this.columnid_slownik = new global::System.Data.DataColumn("id_slownik", typeof(int)));
				base.Columns.Add(this.columnkontoWn = new global::System.Data.DataColumn("kontoWn", typeof(string)));
				base.Columns.Add(this.columnkontoMa = new global::System.Data.DataColumn("kontoMa", typeof(string)));
				base.Columns.Add(this.columnklasyfikacja2 = new global::System.Data.DataColumn("klasyfikacja2", typeof(short)));
				base.Columns.Add(this.columnznaczniki3 = new global::System.Data.DataColumn("znaczniki3", typeof(short)));
				base.Columns.Add(this.columnznaczniki4 = new global::System.Data.DataColumn("znaczniki4", typeof(short)));
				base.Columns.Add(this.columnelement = new global::System.Data.DataColumn("element", typeof(int)));
				base.Columns.Add(this.columnatrybut = new global::System.Data.DataColumn("atrybut", typeof(int)));
				base.Columns.Add(this.columnyears = new global::System.Data.DataColumn("years", typeof(short)));
				base.Columns.Add(this.columnmonths = new global::System.Data.DataColumn("months", typeof(short)));
				base.Columns.Add(this.columndays = new global::System.Data.DataColumn("days", typeof(short)));
				base.Columns.Add(this.columnnazwa_do_druku = new global::System.Data.DataColumn("nazwa_do_druku", typeof(string)));
				base.Columns.Add(this.columnznaczniki5 = new global::System.Data.DataColumn("znaczniki5", typeof(short)));
				base.Columns.Add(this.columnbo_start = new global::System.Data.DataColumn("bo_start", typeof(int)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
				this.columnnazwa.AllowDBNull = false;
				this.columnnazwa.MaxLength = 100;
				this.columnopis.MaxLength = 255;
				this.columnkontoWn.MaxLength = 30;
				this.columnkontoMa.MaxLength = 30;
				this.columnklasyfikacja2.AllowDBNull = false;
				this.columnznaczniki3.AllowDBNull = false;
				this.columnznaczniki4.AllowDBNull = false;
				this.columnnazwa_do_druku.MaxLength = 100;
				this.columnznaczniki5.AllowDBNull = false;
			}
			public SKLADNIKIRow NewSKLADNIKIRow() {
				return ((SKLADNIKIRow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new SKLADNIKIRow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(SKLADNIKIRow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.SKLADNIKIRowChanged != null)) {
					this.SKLADNIKIRowChanged(this, new SKLADNIKIRowChangeEvent(((SKLADNIKIRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.SKLADNIKIRowChanging != null)) {
					this.SKLADNIKIRowChanging(this, new SKLADNIKIRowChangeEvent(((SKLADNIKIRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.SKLADNIKIRowDeleted != null)) {
					this.SKLADNIKIRowDeleted(this, new SKLADNIKIRowChangeEvent(((SKLADNIKIRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.SKLADNIKIRowDeleting != null)) {
					this.SKLADNIKIRowDeleting(this, new SKLADNIKIRowChangeEvent(((SKLADNIKIRow)(e.Row)), e.Action));
				}
			}
			public void RemoveSKLADNIKIRow(SKLADNIKIRow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "SKLADNIKIDataTable");
			}
		}
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class RCPDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			private global::System.Data.DataColumn columnid;
			private global::System.Data.DataColumn columnpracownik;
			private global::System.Data.DataColumn columndata;
			private global::System.Data.DataColumn columnwe_czas;
			private global::System.Data.DataColumn columnwe_status;
			private global::System.Data.DataColumn columnwe_tryb;
			private global::System.Data.DataColumn columnwy_czas;
			private global::System.Data.DataColumn columnwy_status;
			private global::System.Data.DataColumn columnwy_tryb;
			private global::System.Data.DataColumn columnnieob;
			private global::System.Data.DataColumn columnflagi;
			private global::System.Data.DataColumn columnwersja;
			private global::System.Data.DataColumn columnwe_praca;
			private global::System.Data.DataColumn columnwy_praca;
			private global::System.Data.DataColumn columnGuid;
			public RCPDataTable() {
				this.TableName = "RCP";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal RCPDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			protected RCPDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn pracownikColumn { get { return this.columnpracownik; } }
			public global::System.Data.DataColumn dataColumn { get { return this.columndata; } }
			public global::System.Data.DataColumn we_czasColumn { get { return this.columnwe_czas; } }
			public global::System.Data.DataColumn we_statusColumn { get { return this.columnwe_status; } }
			public global::System.Data.DataColumn we_trybColumn { get { return this.columnwe_tryb; } }
			public global::System.Data.DataColumn wy_czasColumn { get { return this.columnwy_czas; } }
			public global::System.Data.DataColumn wy_statusColumn { get { return this.columnwy_status; } }
			public global::System.Data.DataColumn wy_trybColumn { get { return this.columnwy_tryb; } }
			public global::System.Data.DataColumn nieobColumn { get { return this.columnnieob; } }
			public global::System.Data.DataColumn flagiColumn { get { return this.columnflagi; } }
			public global::System.Data.DataColumn wersjaColumn { get { return this.columnwersja; } }
			public global::System.Data.DataColumn we_pracaColumn { get { return this.columnwe_praca; } }
			public global::System.Data.DataColumn wy_pracaColumn { get { return this.columnwy_praca; } }
			public global::System.Data.DataColumn GuidColumn { get { return this.columnGuid; } }
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			public RCPRow this[int index] {
				get {
					return ((RCPRow)(this.Rows[index]));
				}
			}
			public event RCPRowChangeEventHandler RCPRowChanging;
			public event RCPRowChangeEventHandler RCPRowChanged;
			public event RCPRowChangeEventHandler RCPRowDeleting;
			public event RCPRowChangeEventHandler RCPRowDeleted;
			public void AddRCPRow(RCPRow row) {
				this.Rows.Add(row);
			}
			public RCPRow FindByid(int id) {
				return ((RCPRow)(this.Rows.Find(new object[] {
								id})));
			}
			public virtual global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			public override global::System.Data.DataTable Clone() {
				RCPDataTable cln = ((RCPDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			protected override global::System.Data.DataTable CreateInstance() {
				return new RCPDataTable();
			}
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columnpracownik = base.Columns["pracownik"];
				this.columndata = base.Columns["data"];
				this.columnwe_czas = base.Columns["we_czas"];
				this.columnwe_status = base.Columns["we_status"];
				this.columnwe_tryb = base.Columns["we_tryb"];
				this.columnwy_czas = base.Columns["wy_czas"];
				this.columnwy_status = base.Columns["wy_status"];
				this.columnwy_tryb = base.Columns["wy_tryb"];
				this.columnnieob = base.Columns["nieob"];
				this.columnflagi = base.Columns["flagi"];
				this.columnwersja = base.Columns["wersja"];
				this.columnwe_praca = base.Columns["we_praca"];
				this.columnwy_praca = base.Columns["wy_praca"];
				this.columnGuid = base.Columns["Guid"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columnpracownik = new global::System.Data.DataColumn("pracownik", typeof(int)));
				base.Columns.Add(this.columndata = new global::System.Data.DataColumn("data", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnwe_czas = new global::System.Data.DataColumn("we_czas", typeof(int)));
				base.Columns.Add(this.columnwe_status = new global::System.Data.DataColumn("we_status", typeof(short)));
				base.Columns.Add(this.columnwe_tryb = new global::System.Data.DataColumn("we_tryb", typeof(short)));
				base.Columns.Add(this.columnwy_czas = new global::System.Data.DataColumn("wy_czas", typeof(int)));
				base.Columns.Add(this.columnwy_status = new global::System.Data.DataColumn("wy_status", typeof(short)));
				base.Columns.Add(this.columnwy_tryb = new global::System.Data.DataColumn("wy_tryb", typeof(short)));
				base.Columns.Add(this.columnnieob = new global::System.Data.DataColumn("nieob", typeof(short)));
				base.Columns.Add(this.columnflagi = new global::System.Data.DataColumn("flagi", typeof(short)));
				base.Columns.Add(this.columnwersja = new global::System.Data.DataColumn("wersja", typeof(int)));
				base.Columns.Add(this.columnwe_praca = new global::System.Data.DataColumn("we_praca", typeof(int)));
				base.Columns.Add(this.columnwy_praca = new global::System.Data.DataColumn("wy_praca", typeof(int)));
				base.Columns.Add(this.columnGuid = new global::System.Data.DataColumn("Guid", typeof(global::System.Guid)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
			}
			public RCPRow NewRCPRow() {
				return ((RCPRow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new RCPRow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(RCPRow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.RCPRowChanged != null)) {
					this.RCPRowChanged(this, new RCPRowChangeEvent(((RCPRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.RCPRowChanging != null)) {
					this.RCPRowChanging(this, new RCPRowChangeEvent(((RCPRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.RCPRowDeleted != null)) {
					this.RCPRowDeleted(this, new RCPRowChangeEvent(((RCPRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.RCPRowDeleting != null)) {
					this.RCPRowDeleting(this, new RCPRowChangeEvent(((RCPRow)(e.Row)), e.Action));
				}
			}
			public void RemoveRCPRow(RCPRow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "RCPDataTable");
			}
		}
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class OKRESYDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			private global::System.Data.DataColumn columnid;
			private global::System.Data.DataColumn columntyp;
			private global::System.Data.DataColumn columnznaczniki;
			private global::System.Data.DataColumn columnnazwa;
			private global::System.Data.DataColumn columnokresBazowy;
			private global::System.Data.DataColumn columnokresPodDoch;
			private global::System.Data.DataColumn columnokresZUS;
			private global::System.Data.DataColumn columnokresPrev;
			private global::System.Data.DataColumn columndata_od;
			private global::System.Data.DataColumn columndata_do;
			private global::System.Data.DataColumn columnnr_wersji;
			private global::System.Data.DataColumn columnid_wzorca;
			private global::System.Data.DataColumn columnid_schematu;
			private global::System.Data.DataColumn columnid_zestawu;
			private global::System.Data.DataColumn columnid_zest_elem;
			private global::System.Data.DataColumn columnszablon_od;
			private global::System.Data.DataColumn columnszablon_do;
			private global::System.Data.DataColumn columnid_rap_set_0;
			private global::System.Data.DataColumn columnid_rap_set_1;
			public OKRESYDataTable() {
				this.TableName = "OKRESY";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal OKRESYDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			protected OKRESYDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn typColumn { get { return this.columntyp; } }
			public global::System.Data.DataColumn znacznikiColumn { get { return this.columnznaczniki; } }
			public global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
			public global::System.Data.DataColumn okresBazowyColumn { get { return this.columnokresBazowy; } }
			public global::System.Data.DataColumn okresPodDochColumn { get { return this.columnokresPodDoch; } }
			public global::System.Data.DataColumn okresZUSColumn { get { return this.columnokresZUS; } }
			public global::System.Data.DataColumn okresPrevColumn { get { return this.columnokresPrev; } }
			public global::System.Data.DataColumn data_odColumn { get { return this.columndata_od; } }
			public global::System.Data.DataColumn data_doColumn { get { return this.columndata_do; } }
			public global::System.Data.DataColumn nr_wersjiColumn { get { return this.columnnr_wersji; } }
			public global::System.Data.DataColumn id_wzorcaColumn { get { return this.columnid_wzorca; } }
			public global::System.Data.DataColumn id_schematuColumn { get { return this.columnid_schematu; } }
			public global::System.Data.DataColumn id_zestawuColumn { get { return this.columnid_zestawu; } }
			public global::System.Data.DataColumn id_zest_elemColumn { get { return this.columnid_zest_elem; } }
			public global::System.Data.DataColumn szablon_odColumn { get { return this.columnszablon_od; } }
			public global::System.Data.DataColumn szablon_doColumn { get { return this.columnszablon_do; } }
			public global::System.Data.DataColumn id_rap_set_0Column { get { return this.columnid_rap_set_0; } }
			public global::System.Data.DataColumn id_rap_set_1Column { get { return this.columnid_rap_set_1; } }
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			public OKRESYRow this[int index] {
				get {
					return ((OKRESYRow)(this.Rows[index]));
				}
			}
			public event OKRESYRowChangeEventHandler OKRESYRowChanging;
			public event OKRESYRowChangeEventHandler OKRESYRowChanged;
			public event OKRESYRowChangeEventHandler OKRESYRowDeleting;
			public event OKRESYRowChangeEventHandler OKRESYRowDeleted;
			public void AddOKRESYRow(OKRESYRow row) {
				this.Rows.Add(row);
			}
			public OKRESYRow FindByid(int id) {
				return ((OKRESYRow)(this.Rows.Find(new object[] {
								id})));
			}
			public virtual global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			public override global::System.Data.DataTable Clone() {
				OKRESYDataTable cln = ((OKRESYDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			protected override global::System.Data.DataTable CreateInstance() {
				return new OKRESYDataTable();
			}
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columntyp = base.Columns["typ"];
				this.columnznaczniki = base.Columns["znaczniki"];
				this.columnnazwa = base.Columns["nazwa"];
				this.columnokresBazowy = base.Columns["okresBazowy"];
				this.columnokresPodDoch = base.Columns["okresPodDoch"];
				this.columnokresZUS = base.Columns["okresZUS"];
				this.columnokresPrev = base.Columns["okresPrev"];
				this.columndata_od = base.Columns["data_od"];
				this.columndata_do = base.Columns["data_do"];
				this.columnnr_wersji = base.Columns["nr_wersji"];
				this.columnid_wzorca = base.Columns["id_wzorca"];
				this.columnid_schematu = base.Columns["id_schematu"];
				this.columnid_zestawu = base.Columns["id_zestawu"];
				this.columnid_zest_elem = base.Columns["id_zest_elem"];
				this.columnszablon_od = base.Columns["szablon_od"];
				this.columnszablon_do = base.Columns["szablon_do"];
				this.columnid_rap_set_0 = base.Columns["id_rap_set_0"];
				this.columnid_rap_set_1 = base.Columns["id_rap_set_1"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columntyp = new global::System.Data.DataColumn("typ", typeof(short)));
				base.Columns.Add(this.columnznaczniki = new global::System.Data.DataColumn("znaczniki", typeof(short)));
				base.Columns.Add(this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string)));
				base.Columns.Add(this.columnokresBazowy = new global::System.Data.DataColumn("okresBazowy", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnokresPodDoch = new global::System.Data.DataColumn("okresPodDoch", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnokresZUS = new global::System.Data.DataColumn("okresZUS", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnokresPrev = new global::System.Data.DataColumn("okresPrev", typeof(int)));
				base.Columns.Add(this.columndata_od = new global::System.Data.DataColumn("data_od", typeof(global::System.DateTime)));
				base.Columns.Add(this.columndata_do = new global::System.Data.DataColumn("data_do", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnnr_wersji = new global::System.Data.DataColumn("nr_wersji", typeof(short)));
				base.Columns.Add(this.columnid_wzorca = new global::System.Data.DataColumn("id_wzorca", typeof(int)));
				base.Columns.Add(this.columnid_schematu = new global::System.Data.DataColumn("id_schematu", typeof(int)));
				base.Columns.Add(this.columnid_zestawu = new global::System.Data.DataColumn("id_zestawu", typeof(int)));
				base.Columns.Add(this.columnid_zest_elem = new global::System.Data.DataColumn("id_zest_elem", typeof(int)));
				base.Columns.Add(this.columnszablon_od = new global::System.Data.DataColumn("szablon_od", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnszablon_do = new global::System.Data.DataColumn("szablon_do", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnid_rap_set_0 = new global::System.Data.DataColumn("id_rap_set_0", typeof(int)));
				base.Columns.Add(this.columnid_rap_set_1 = new global::System.Data.DataColumn("id_rap_set_1", typeof(int)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
				this.columnnazwa.MaxLength = 50;
				this.columnnr_wersji.AllowDBNull = false;
			}
			public OKRESYRow NewOKRESYRow() {
				return ((OKRESYRow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new OKRESYRow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(OKRESYRow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.OKRESYRowChanged != null)) {
					this.OKRESYRowChanged(this, new OKRESYRowChangeEvent(((OKRESYRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.OKRESYRowChanging != null)) {
					this.OKRESYRowChanging(this, new OKRESYRowChangeEvent(((OKRESYRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.OKRESYRowDeleted != null)) {
					this.OKRESYRowDeleted(this, new OKRESYRowChangeEvent(((OKRESYRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.OKRESYRowDeleting != null)) {
					this.OKRESYRowDeleting(this, new OKRESYRowChangeEvent(((OKRESYRow)(e.Row)), e.Action));
				}
			}
			public void RemoveOKRESYRow(OKRESYRow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "OKRESYDataTable");
			}
		}
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class BASPROGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			private global::System.Data.DataColumn columnid;
			private global::System.Data.DataColumn columnnazwa;
			private global::System.Data.DataColumn columnflag;
			private global::System.Data.DataColumn columnrap_flag;
			private global::System.Data.DataColumn columnidComp;
			private global::System.Data.DataColumn columnczas;
			private global::System.Data.DataColumn columnskrot;
			private global::System.Data.DataColumn columntyp;
			private global::System.Data.DataColumn columnis_text;
			private global::System.Data.DataColumn columndscname;
			private global::System.Data.DataColumn columndane;
			public BASPROGDataTable() {
				this.TableName = "BASPROG";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal BASPROGDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			protected BASPROGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
			public global::System.Data.DataColumn flagColumn { get { return this.columnflag; } }
			public global::System.Data.DataColumn rap_flagColumn { get { return this.columnrap_flag; } }
			public global::System.Data.DataColumn idCompColumn { get { return this.columnidComp; } }
			public global::System.Data.DataColumn czasColumn { get { return this.columnczas; } }
			public global::System.Data.DataColumn skrotColumn { get { return this.columnskrot; } }
			public global::System.Data.DataColumn typColumn { get { return this.columntyp; } }
			public global::System.Data.DataColumn is_textColumn { get { return this.columnis_text; } }
			public global::System.Data.DataColumn dscnameColumn { get { return this.columndscname; } }
			public global::System.Data.DataColumn daneColumn { get { return this.columndane; } }
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			public BASPROGRow this[int index] {
				get {
					return ((BASPROGRow)(this.Rows[index]));
				}
			}
			public event BASPROGRowChangeEventHandler BASPROGRowChanging;
			public event BASPROGRowChangeEventHandler BASPROGRowChanged;
			public event BASPROGRowChangeEventHandler BASPROGRowDeleting;
			public event BASPROGRowChangeEventHandler BASPROGRowDeleted;
			public void AddBASPROGRow(BASPROGRow row) {
				this.Rows.Add(row);
			}
			public BASPROGRow FindByid(int id) {
				return ((BASPROGRow)(this.Rows.Find(new object[] {
								id})));
			}
			public virtual global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			public override global::System.Data.DataTable Clone() {
				BASPROGDataTable cln = ((BASPROGDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			protected override global::System.Data.DataTable CreateInstance() {
				return new BASPROGDataTable();
			}
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columnnazwa = base.Columns["nazwa"];
				this.columnflag = base.Columns["flag"];
				this.columnrap_flag = base.Columns["rap_flag"];
				this.columnidComp = base.Columns["idComp"];
				this.columnczas = base.Columns["czas"];
				this.columnskrot = base.Columns["skrot"];
				this.columntyp = base.Columns["typ"];
				this.columnis_text = base.Columns["is_text"];
				this.columndscname = base.Columns["dscname"];
				this.columndane = base.Columns["dane"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string)));
				base.Columns.Add(this.columnflag = new global::System.Data.DataColumn("flag", typeof(short)));
				base.Columns.Add(this.columnrap_flag = new global::System.Data.DataColumn("rap_flag", typeof(short)));
				base.Columns.Add(this.columnidComp = new global::System.Data.DataColumn("idComp", typeof(int)));
				base.Columns.Add(this.columnczas = new global::System.Data.DataColumn("czas", typeof(int)));
				base.Columns.Add(this.columnskrot = new global::System.Data.DataColumn("skrot", typeof(string)));
				base.Columns.Add(this.columntyp = new global::System.Data.DataColumn("typ", typeof(short)));
				base.Columns.Add(this.columnis_text = new global::System.Data.DataColumn("is_text", typeof(short)));
				base.Columns.Add(this.columndscname = new global::System.Data.DataColumn("dscname", typeof(string)));
				base.Columns.Add(this.columndane = new global::System.Data.DataColumn("dane", typeof(string)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
				this.columnnazwa.MaxLength = 100;
				this.columnflag.AllowDBNull = false;
				this.columnidComp.AllowDBNull = false;
				this.columnskrot.MaxLength = 50;
				this.columntyp.AllowDBNull = false;
				this.columnis_text.AllowDBNull = false;
				this.columndscname.MaxLength = 100;
			}
			public BASPROGRow NewBASPROGRow() {
				return ((BASPROGRow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new BASPROGRow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(BASPROGRow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.BASPROGRowChanged != null)) {
					this.BASPROGRowChanged(this, new BASPROGRowChangeEvent(((BASPROGRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.BASPROGRowChanging != null)) {
					this.BASPROGRowChanging(this, new BASPROGRowChangeEvent(((BASPROGRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.BASPROGRowDeleted != null)) {
					this.BASPROGRowDeleted(this, new BASPROGRowChangeEvent(((BASPROGRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.BASPROGRowDeleting != null)) {
					this.BASPROGRowDeleting(this, new BASPROGRowChangeEvent(((BASPROGRow)(e.Row)), e.Action));
				}
			}
			public void RemoveBASPROGRow(BASPROGRow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "BASPROGDataTable");
			}
		}
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class SETTINGSDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			private global::System.Data.DataColumn columnid;
			private global::System.Data.DataColumn columnusr;
			private global::System.Data.DataColumn columntype;
			private global::System.Data.DataColumn columnvalue;
			private global::System.Data.DataColumn columndata;
			public SETTINGSDataTable() {
				this.TableName = "SETTINGS";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal SETTINGSDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			protected SETTINGSDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn usrColumn { get { return this.columnusr; } }
			public global::System.Data.DataColumn typeColumn { get { return this.columntype; } }
			public global::System.Data.DataColumn valueColumn { get { return this.columnvalue; } }
			public global::System.Data.DataColumn dataColumn { get { return this.columndata; } }
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			public SETTINGSRow this[int index] {
				get {
					return ((SETTINGSRow)(this.Rows[index]));
				}
			}
			public event SETTINGSRowChangeEventHandler SETTINGSRowChanging;
			public event SETTINGSRowChangeEventHandler SETTINGSRowChanged;
			public event SETTINGSRowChangeEventHandler SETTINGSRowDeleting;
			public event SETTINGSRowChangeEventHandler SETTINGSRowDeleted;
			public void AddSETTINGSRow(SETTINGSRow row) {
				this.Rows.Add(row);
			}
			public SETTINGSRow FindByid(int id) {
				return ((SETTINGSRow)(this.Rows.Find(new object[] {
								id})));
			}
			public virtual global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			public override global::System.Data.DataTable Clone() {
				SETTINGSDataTable cln = ((SETTINGSDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			protected override global::System.Data.DataTable CreateInstance() {
				return new SETTINGSDataTable();
			}
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columnusr = base.Columns["usr"];
				this.columntype = base.Columns["type"];
				this.columnvalue = base.Columns["value"];
				this.columndata = base.Columns["data"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columnusr = new global::System.Data.DataColumn("usr", typeof(int)));
				base.Columns.Add(this.columntype = new global::System.Data.DataColumn("type", typeof(short)));
				base.Columns.Add(this.columnvalue = new global::System.Data.DataColumn("value", typeof(int)));
				base.Columns.Add(this.columndata = new global::System.Data.DataColumn("data", typeof(string)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
				this.columnusr.AllowDBNull = false;
				this.columntype.AllowDBNull = false;
			}
			public SETTINGSRow NewSETTINGSRow() {
				return ((SETTINGSRow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new SETTINGSRow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(SETTINGSRow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.SETTINGSRowChanged != null)) {
					this.SETTINGSRowChanged(this, new SETTINGSRowChangeEvent(((SETTINGSRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.SETTINGSRowChanging != null)) {
					this.SETTINGSRowChanging(this, new SETTINGSRowChangeEvent(((SETTINGSRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.SETTINGSRowDeleted != null)) {
					this.SETTINGSRowDeleted(this, new SETTINGSRowChangeEvent(((SETTINGSRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.SETTINGSRowDeleting != null)) {
					this.SETTINGSRowDeleting(this, new SETTINGSRowChangeEvent(((SETTINGSRow)(e.Row)), e.Action));
				}
			}
			public void RemoveSETTINGSRow(SETTINGSRow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "SETTINGSDataTable");
			}
		}
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class HRV_ROWSDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			private global::System.Data.DataColumn columnid;
			private global::System.Data.DataColumn columndefinition_id;
			private global::System.Data.DataColumn columnemployee_id;
			private global::System.Data.DataColumn columnbegin_date;
			private global::System.Data.DataColumn columnend_date;
			private global::System.Data.DataColumn columnuser_id;
			private global::System.Data.DataColumn columnlast_change;
			private global::System.Data.DataColumn columnflags;
			private global::System.Data.DataColumn columnpackage_id;
			private global::System.Data.DataColumn columnevent_id;
			private global::System.Data.DataColumn columntransaction_id;
			public HRV_ROWSDataTable() {
				this.TableName = "HRV_ROWS";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal HRV_ROWSDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			protected HRV_ROWSDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn definition_idColumn { get { return this.columndefinition_id; } }
			public global::System.Data.DataColumn employee_idColumn { get { return this.columnemployee_id; } }
			public global::System.Data.DataColumn begin_dateColumn { get { return this.columnbegin_date; } }
			public global::System.Data.DataColumn end_dateColumn { get { return this.columnend_date; } }
			public global::System.Data.DataColumn user_idColumn { get { return this.columnuser_id; } }
			public global::System.Data.DataColumn last_changeColumn { get { return this.columnlast_change; } }
			public global::System.Data.DataColumn flagsColumn { get { return this.columnflags; } }
			public global::System.Data.DataColumn package_idColumn { get { return this.columnpackage_id; } }
			public global::System.Data.DataColumn event_idColumn { get { return this.columnevent_id; } }
			public global::System.Data.DataColumn transaction_idColumn { get { return this.columntransaction_id; } }
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			public HRV_ROWSRow this[int index] {
				get {
					return ((HRV_ROWSRow)(this.Rows[index]));
				}
			}
			public event HRV_ROWSRowChangeEventHandler HRV_ROWSRowChanging;
			public event HRV_ROWSRowChangeEventHandler HRV_ROWSRowChanged;
			public event HRV_ROWSRowChangeEventHandler HRV_ROWSRowDeleting;
			public event HRV_ROWSRowChangeEventHandler HRV_ROWSRowDeleted;
			public void AddHRV_ROWSRow(HRV_ROWSRow row) {
				this.Rows.Add(row);
			}
			public HRV_ROWSRow FindByid(int id) {
				return ((HRV_ROWSRow)(this.Rows.Find(new object[] {
								id})));
			}
			public virtual global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			public override global::System.Data.DataTable Clone() {
				HRV_ROWSDataTable cln = ((HRV_ROWSDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			protected override global::System.Data.DataTable CreateInstance() {
				return new HRV_ROWSDataTable();
			}
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columndefinition_id = base.Columns["definition_id"];
				this.columnemployee_id = base.Columns["employee_id"];
				this.columnbegin_date = base.Columns["begin_date"];
				this.columnend_date = base.Columns["end_date"];
				this.columnuser_id = base.Columns["user_id"];
				this.columnlast_change = base.Columns["last_change"];
				this.columnflags = base.Columns["flags"];
				this.columnpackage_id = base.Columns["package_id"];
				this.columnevent_id = base.Columns["event_id"];
				this.columntransaction_id = base.Columns["transaction_id"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columndefinition_id = new global::System.Data.DataColumn("definition_id", typeof(int)));
				base.Columns.Add(this.columnemployee_id = new global::System.Data.DataColumn("employee_id", typeof(int)));
				base.Columns.Add(this.columnbegin_date = new global::System.Data.DataColumn("begin_date", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnend_date = new global::System.Data.DataColumn("end_date", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnuser_id = new global::System.Data.DataColumn("user_id", typeof(int)));
				base.Columns.Add(this.columnlast_change = new global::System.Data.DataColumn("last_change", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnflags = new global::System.Data.DataColumn("flags", typeof(int)));
				base.Columns.Add(this.columnpackage_id = new global::System.Data.DataColumn("package_id", typeof(int)));
				base.Columns.Add(this.columnevent_id = new global::System.Data.DataColumn("event_id", typeof(int)));
				base.Columns.Add(this.columntransaction_id = new global::System.Data.DataColumn("transaction_id", typeof(int)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
				this.columndefinition_id.AllowDBNull = false;
				this.columnemployee_id.AllowDBNull = false;
				this.columnbegin_date.AllowDBNull = false;
				this.columnend_date.AllowDBNull = false;
				this.columnuser_id.AllowDBNull = false;
				this.columnflags.AllowDBNull = false;
			}
			public HRV_ROWSRow NewHRV_ROWSRow() {
				return ((HRV_ROWSRow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new HRV_ROWSRow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(HRV_ROWSRow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.HRV_ROWSRowChanged != null)) {
					this.HRV_ROWSRowChanged(this, new HRV_ROWSRowChangeEvent(((HRV_ROWSRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.HRV_ROWSRowChanging != null)) {
					this.HRV_ROWSRowChanging(this, new HRV_ROWSRowChangeEvent(((HRV_ROWSRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.HRV_ROWSRowDeleted != null)) {
					this.HRV_ROWSRowDeleted(this, new HRV_ROWSRowChangeEvent(((HRV_ROWSRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.HRV_ROWSRowDeleting != null)) {
					this.HRV_ROWSRowDeleting(this, new HRV_ROWSRowChangeEvent(((HRV_ROWSRow)(e.Row)), e.Action));
				}
			}
			public void RemoveHRV_ROWSRow(HRV_ROWSRow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "HRV_ROWSDataTable");
			}
		}
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class HRV_ITEMSDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			private global::System.Data.DataColumn columnid;
			private global::System.Data.DataColumn columndefinition_id;
			private global::System.Data.DataColumn columnemployee_id;
			private global::System.Data.DataColumn columnrow_id;
			private global::System.Data.DataColumn columndatatype_id;
			private global::System.Data.DataColumn columnuser_id;
			private global::System.Data.DataColumn columnlast_change;
			private global::System.Data.DataColumn columnflags;
			private global::System.Data.DataColumn columnvalue;
			private global::System.Data.DataColumn columnelement;
			private global::System.Data.DataColumn columndate1;
			private global::System.Data.DataColumn columndate2;
			private global::System.Data.DataColumn columnstrvalue;
			public HRV_ITEMSDataTable() {
				this.TableName = "HRV_ITEMS";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal HRV_ITEMSDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			protected HRV_ITEMSDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn definition_idColumn { get { return this.columndefinition_id; } }
			public global::System.Data.DataColumn employee_idColumn { get { return this.columnemployee_id; } }
			public global::System.Data.DataColumn row_idColumn { get { return this.columnrow_id; } }
			public global::System.Data.DataColumn datatype_idColumn { get { return this.columndatatype_id; } }
			public global::System.Data.DataColumn user_idColumn { get { return this.columnuser_id; } }
			public global::System.Data.DataColumn last_changeColumn { get { return this.columnlast_change; } }
			public global::System.Data.DataColumn flagsColumn { get { return this.columnflags; } }
			public global::System.Data.DataColumn valueColumn { get { return this.columnvalue; } }
			public global::System.Data.DataColumn elementColumn { get { return this.columnelement; } }
			public global::System.Data.DataColumn date1Column { get { return this.columndate1; } }
			public global::System.Data.DataColumn date2Column { get { return this.columndate2; } }
			public global::System.Data.DataColumn strvalueColumn { get { return this.columnstrvalue; } }
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			public HRV_ITEMSRow this[int index] {
				get {
					return ((HRV_ITEMSRow)(this.Rows[index]));
				}
			}
			public event HRV_ITEMSRowChangeEventHandler HRV_ITEMSRowChanging;
			public event HRV_ITEMSRowChangeEventHandler HRV_ITEMSRowChanged;
			public event HRV_ITEMSRowChangeEventHandler HRV_ITEMSRowDeleting;
			public event HRV_ITEMSRowChangeEventHandler HRV_ITEMSRowDeleted;
			public void AddHRV_ITEMSRow(HRV_ITEMSRow row) {
				this.Rows.Add(row);
			}
			public HRV_ITEMSRow FindByid(int id) {
				return ((HRV_ITEMSRow)(this.Rows.Find(new object[] {
								id})));
			}
			public virtual global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			public override global::System.Data.DataTable Clone() {
				HRV_ITEMSDataTable cln = ((HRV_ITEMSDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			protected override global::System.Data.DataTable CreateInstance() {
				return new HRV_ITEMSDataTable();
			}
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columndefinition_id = base.Columns["definition_id"];
				this.columnemployee_id = base.Columns["employee_id"];
				this.columnrow_id = base.Columns["row_id"];
				this.columndatatype_id = base.Columns["datatype_id"];
				this.columnuser_id = base.Columns["user_id"];
				this.columnlast_change = base.Columns["last_change"];
				this.columnflags = base.Columns["flags"];
				this.columnvalue = base.Columns["value"];
				this.columnelement = base.Columns["element"];
				this.columndate1 = base.Columns["date1"];
				this.columndate2 = base.Columns["date2"];
				this.columnstrvalue = base.Columns["strvalue"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columndefinition_id = new global::System.Data.DataColumn("definition_id", typeof(int)));
				base.Columns.Add(this.columnemployee_id = new global::System.Data.DataColumn("employee_id", typeof(int)));
				base.Columns.Add(this.columnrow_id = new global::System.Data.DataColumn("row_id", typeof(int)));
				base.Columns.Add(this.columndatatype_id = new global::System.Data.DataColumn("datatype_id", typeof(int)));
				base.Columns.Add(this.columnuser_id = new global::System.Data.DataColumn("user_id", typeof(int)));
				base.Columns.Add(this.columnlast_change = new global::System.Data.DataColumn("last_change", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnflags = new global::System.Data.DataColumn("flags", typeof(int)));
				base.Columns.Add(this.columnvalue = new global::System.Data.DataColumn("value", typeof(double)));
				base.Columns.Add(this.columnelement = new global::System.Data.DataColumn("element", typeof(int)));
				base.Columns.Add(this.columndate1 = new global::System.Data.DataColumn("date1", typeof(global::System.DateTime)));
				base.Columns.Add(this.columndate2 = new global::System.Data.DataColumn("date2", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnstrvalue = new global::System.Data.DataColumn("strvalue", typeof(string)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
				this.columndefinition_id.AllowDBNull = false;
				this.columnemployee_id.AllowDBNull = false;
				this.columnrow_id.AllowDBNull = false;
				this.columndatatype_id.AllowDBNull = false;
				this.columnuser_id.AllowDBNull = false;
				this.columnflags.AllowDBNull = false;
				this.columnstrvalue.MaxLength = 255;
			}
			public HRV_ITEMSRow NewHRV_ITEMSRow() {
				return ((HRV_ITEMSRow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new HRV_ITEMSRow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(HRV_ITEMSRow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.HRV_ITEMSRowChanged != null)) {
					this.HRV_ITEMSRowChanged(this, new HRV_ITEMSRowChangeEvent(((HRV_ITEMSRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.HRV_ITEMSRowChanging != null)) {
					this.HRV_ITEMSRowChanging(this, new HRV_ITEMSRowChangeEvent(((HRV_ITEMSRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.HRV_ITEMSRowDeleted != null)) {
					this.HRV_ITEMSRowDeleted(this, new HRV_ITEMSRowChangeEvent(((HRV_ITEMSRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.HRV_ITEMSRowDeleting != null)) {
					this.HRV_ITEMSRowDeleting(this, new HRV_ITEMSRowChangeEvent(((HRV_ITEMSRow)(e.Row)), e.Action));
				}
			}
			public void RemoveHRV_ITEMSRow(HRV_ITEMSRow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "HRV_ITEMSDataTable");
			}
		}
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class RELACJEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			private global::System.Data.DataColumn columnid;
			private global::System.Data.DataColumn columntyp;
			private global::System.Data.DataColumn columnid_owner;
			private global::System.Data.DataColumn columnid_elem;
			public RELACJEDataTable() {
				this.TableName = "RELACJE";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal RELACJEDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			protected RELACJEDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn typColumn { get { return this.columntyp; } }
			public global::System.Data.DataColumn id_ownerColumn { get { return this.columnid_owner; } }
			public global::System.Data.DataColumn id_elemColumn { get { return this.columnid_elem; } }
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			public RELACJERow this[int index] {
				get {
					return ((RELACJERow)(this.Rows[index]));
				}
			}
			public event RELACJERowChangeEventHandler RELACJERowChanging;
			public event RELACJERowChangeEventHandler RELACJERowChanged;
			public event RELACJERowChangeEventHandler RELACJERowDeleting;
			public event RELACJERowChangeEventHandler RELACJERowDeleted;
			public void AddRELACJERow(RELACJERow row) {
				this.Rows.Add(row);
			}
			public RELACJERow FindByid(int id) {
				return ((RELACJERow)(this.Rows.Find(new object[] {
								id})));
			}
			public virtual global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			public override global::System.Data.DataTable Clone() {
				RELACJEDataTable cln = ((RELACJEDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			protected override global::System.Data.DataTable CreateInstance() {
				return new RELACJEDataTable();
			}
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columntyp = base.Columns["typ"];
				this.columnid_owner = base.Columns["id_owner"];
				this.columnid_elem = base.Columns["id_elem"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columntyp = new global::System.Data.DataColumn("typ", typeof(int)));
				base.Columns.Add(this.columnid_owner = new global::System.Data.DataColumn("id_owner", typeof(int)));
				base.Columns.Add(this.columnid_elem = new global::System.Data.DataColumn("id_elem", typeof(int)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
				this.columntyp.AllowDBNull = false;
				this.columnid_owner.AllowDBNull = false;
				this.columnid_elem.AllowDBNull = false;
			}
			public RELACJERow NewRELACJERow() {
				return ((RELACJERow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new RELACJERow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(RELACJERow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.RELACJERowChanged != null)) {
					this.RELACJERowChanged(this, new RELACJERowChangeEvent(((RELACJERow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.RELACJERowChanging != null)) {
					this.RELACJERowChanging(this, new RELACJERowChangeEvent(((RELACJERow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.RELACJERowDeleted != null)) {
					this.RELACJERowDeleted(this, new RELACJERowChangeEvent(((RELACJERow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.RELACJERowDeleting != null)) {
					this.RELACJERowDeleting(this, new RELACJERowChangeEvent(((RELACJERow)(e.Row)), e.Action));
				}
			}
			public void RemoveRELACJERow(RELACJERow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "RELACJEDataTable");
			}
		}
		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class KLASYDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			private global::System.Data.DataColumn columnid;
			private global::System.Data.DataColumn columntyp;
			private global::System.Data.DataColumn columnnazwa;
			public KLASYDataTable() {
				this.TableName = "KLASY";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal KLASYDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
			protected KLASYDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn typColumn { get { return this.columntyp; } }
			public global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			public KLASYRow this[int index] {
				get {
					return ((KLASYRow)(this.Rows[index]));
				}
			}
			public event KLASYRowChangeEventHandler KLASYRowChanging;
			public event KLASYRowChangeEventHandler KLASYRowChanged;
			public event KLASYRowChangeEventHandler KLASYRowDeleting;
			public event KLASYRowChangeEventHandler KLASYRowDeleted;
			public void AddKLASYRow(KLASYRow row) {
				this.Rows.Add(row);
			}
			public KLASYRow FindByid(int id) {
				return ((KLASYRow)(this.Rows.Find(new object[] {
								id})));
			}
			public virtual global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			public override global::System.Data.DataTable Clone() {
				KLASYDataTable cln = ((KLASYDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			protected override global::System.Data.DataTable CreateInstance() {
				return new KLASYDataTable();
			}
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columntyp = base.Columns["typ"];
				this.columnnazwa = base.Columns["nazwa"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columntyp = new global::System.Data.DataColumn("typ", typeof(short)));
				base.Columns.Add(this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
				this.columnnazwa.AllowDBNull = false;
				this.columnnazwa.MaxLength = 100;
			}
			public KLASYRow NewKLASYRow() {
				return ((KLASYRow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new KLASYRow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(KLASYRow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.KLASYRowChanged != null)) {
					this.KLASYRowChanged(this, new KLASYRowChangeEvent(((KLASYRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.KLASYRowChanging != null)) {
					this.KLASYRowChanging(this, new KLASYRowChangeEvent(((KLASYRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.KLASYRowDeleted != null)) {
					this.KLASYRowDeleted(this, new KLASYRowChangeEvent(((KLASYRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.KLASYRowDeleting != null)) {
					this.KLASYRowDeleting(this, new KLASYRowChangeEvent(((KLASYRow)(e.Row)), e.Action));
				}
			}
			public void RemoveKLASYRow(KLASYRow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "KLASYDataTable");
			}
		}
	}
}

#pragma warning restore 1591
