#pragma warning disable 1591

namespace Cyvetro.Kadry.KDFAppServices {


	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	public partial class KDFDataSet : global::System.Data.DataSet {
		private DEF_ZDARZENDataTable tableDEF_ZDARZEN;
		private INST_ZDARZENDataTable tableINST_ZDARZEN;
		private VV_PRACOWNICYDataTable tableVV_PRACOWNICY;
		private SKLADNIKIDataTable tableSKLADNIKI;
		private RCPDataTable tableRCP;
		private OKRESYDataTable tableOKRESY;
		private BASPROGDataTable tableBASPROG;
		private SETTINGSDataTable tableSETTINGS;
		private HRV_ROWSDataTable tableHRV_ROWS;
		private HRV_ITEMSDataTable tableHRV_ITEMS;
		private RELACJEDataTable tableRELACJE;
		private KLASYDataTable tableKLASY;
		private global::System.Data.DataRelation relationFK_SKLADNIKI_ELEMENT;
		private global::System.Data.DataRelation relationFK_HRV_ITEMS_HRV_ROWS;
		private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
		public KDFDataSet() {
			this.BeginInit();
			this.InitClass();
			global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler;
			base.Relations.CollectionChanged += schemaChangedHandler;
			this.EndInit();
		}
		protected KDFDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
				base(info, context, false) {
			if ((this.IsBinarySerialized(info, context) == true)) {
				this.InitVars(false);
				global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
				this.Tables.CollectionChanged += schemaChangedHandler1;
				this.Relations.CollectionChanged += schemaChangedHandler1;
				return;
			}
			string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
			if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
				global::System.Data.DataSet ds = new global::System.Data.DataSet();
				ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
				this.AddTypedTables(ds);
				this.DataSetName = ds.DataSetName;
				this.Prefix = ds.Prefix;
				this.Namespace = ds.Namespace;
				this.Locale = ds.Locale;
				this.CaseSensitive = ds.CaseSensitive;
				this.EnforceConstraints = ds.EnforceConstraints;
				this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
				this.InitVars();
			}
			else {
				this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
			}
			this.GetSerializationData(info, context);
			global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler;
			this.Relations.CollectionChanged += schemaChangedHandler;
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public DEF_ZDARZENDataTable DEF_ZDARZEN {
			get {
				return this.tableDEF_ZDARZEN;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public INST_ZDARZENDataTable INST_ZDARZEN {
			get {
				return this.tableINST_ZDARZEN;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public VV_PRACOWNICYDataTable VV_PRACOWNICY {
			get {
				return this.tableVV_PRACOWNICY;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public SKLADNIKIDataTable SKLADNIKI {
			get {
				return this.tableSKLADNIKI;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public RCPDataTable RCP {
			get {
				return this.tableRCP;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public OKRESYDataTable OKRESY {
			get {
				return this.tableOKRESY;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public BASPROGDataTable BASPROG {
			get {
				return this.tableBASPROG;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public SETTINGSDataTable SETTINGS {
			get {
				return this.tableSETTINGS;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public HRV_ROWSDataTable HRV_ROWS {
			get {
				return this.tableHRV_ROWS;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public HRV_ITEMSDataTable HRV_ITEMS {
			get {
				return this.tableHRV_ITEMS;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public RELACJEDataTable RELACJE {
			get {
				return this.tableRELACJE;
			}
		}
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public KLASYDataTable KLASY {
			get {
				return this.tableKLASY;
			}
		}
		[global::System.ComponentModel.BrowsableAttribute(true)]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
			get {
				return this._schemaSerializationMode;
			}
			set {
				this._schemaSerializationMode = value;
			}
		}
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public new global::System.Data.DataTableCollection Tables {
			get {
				return base.Tables;
			}
		}
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public new global::System.Data.DataRelationCollection Relations {
			get {
				return base.Relations;
			}
		}
		protected override void InitializeDerivedDataSet() {
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}
		public override global::System.Data.DataSet Clone() {
			KDFDataSet cln = ((KDFDataSet)(base.Clone()));
			cln.InitVars();
			cln.SchemaSerializationMode = this.SchemaSerializationMode;
			return cln;
		}
		protected override bool ShouldSerializeTables() {
			return false;
		}
		protected override bool ShouldSerializeRelations() {
			return false;
		}
		protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
			if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
				this.Reset();
				global::System.Data.DataSet ds = new global::System.Data.DataSet();
				ds.ReadXml(reader);
				this.AddTypedTables(ds);
				this.DataSetName = ds.DataSetName;
				this.Prefix = ds.Prefix;
				this.Namespace = ds.Namespace;
				this.Locale = ds.Locale;
				this.CaseSensitive = ds.CaseSensitive;
				this.EnforceConstraints = ds.EnforceConstraints;
				this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
				this.InitVars();
			}
			else {
				this.ReadXml(reader);
				this.InitVars();
			}
		}
		protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
			global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
			this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
			stream.Position = 0;
			return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
		}
		internal void InitVars() {
			this.InitVars(true);
		}
		private void AddTypedTables(global::System.Data.DataSet ds) {
			if ((ds.Tables["DEF_ZDARZEN"] != null)) {
				base.Tables.Add(new DEF_ZDARZENDataTable(ds.Tables["DEF_ZDARZEN"]));
			}
			if ((ds.Tables["INST_ZDARZEN"] != null)) {
				base.Tables.Add(new INST_ZDARZENDataTable(ds.Tables["INST_ZDARZEN"]));
			}
			if ((ds.Tables["VV_PRACOWNICY"] != null)) {
				base.Tables.Add(new VV_PRACOWNICYDataTable(ds.Tables["VV_PRACOWNICY"]));
			}
			if ((ds.Tables["SKLADNIKI"] != null)) {
				base.Tables.Add(new SKLADNIKIDataTable(ds.Tables["SKLADNIKI"]));
			}
			if ((ds.Tables["RCP"] != null)) {
				base.Tables.Add(new RCPDataTable(ds.Tables["RCP"]));
			}
			if ((ds.Tables["OKRESY"] != null)) {
				base.Tables.Add(new OKRESYDataTable(ds.Tables["OKRESY"]));
			}
			if ((ds.Tables["BASPROG"] != null)) {
				base.Tables.Add(new BASPROGDataTable(ds.Tables["BASPROG"]));
			}
			if ((ds.Tables["SETTINGS"] != null)) {
				base.Tables.Add(new SETTINGSDataTable(ds.Tables["SETTINGS"]));
			}
			if ((ds.Tables["HRV_ROWS"] != null)) {
				base.Tables.Add(new HRV_ROWSDataTable(ds.Tables["HRV_ROWS"]));
			}
			if ((ds.Tables["HRV_ITEMS"] != null)) {
				base.Tables.Add(new HRV_ITEMSDataTable(ds.Tables["HRV_ITEMS"]));
			}
			if ((ds.Tables["RELACJE"] != null)) {
				base.Tables.Add(new RELACJEDataTable(ds.Tables["RELACJE"]));
			}
			if ((ds.Tables["KLASY"] != null)) {
				base.Tables.Add(new KLASYDataTable(ds.Tables["KLASY"]));
			}
		}
		internal void InitVars(bool initTable) {
			this.tableDEF_ZDARZEN = ((DEF_ZDARZENDataTable)(base.Tables["DEF_ZDARZEN"]));
			if ((initTable == true)) {
				if ((this.tableDEF_ZDARZEN != null)) {
					this.tableDEF_ZDARZEN.InitVars();
				}
			}
			this.tableINST_ZDARZEN = ((INST_ZDARZENDataTable)(base.Tables["INST_ZDARZEN"]));
			if ((initTable == true)) {
				if ((this.tableINST_ZDARZEN != null)) {
					this.tableINST_ZDARZEN.InitVars();
				}
			}
			this.tableVV_PRACOWNICY = ((VV_PRACOWNICYDataTable)(base.Tables["VV_PRACOWNICY"]));
			if ((initTable == true)) {
				if ((this.tableVV_PRACOWNICY != null)) {
					this.tableVV_PRACOWNICY.InitVars();
				}
			}
			this.tableSKLADNIKI = ((SKLADNIKIDataTable)(base.Tables["SKLADNIKI"]));
			if ((initTable == true)) {
				if ((this.tableSKLADNIKI != null)) {
					this.tableSKLADNIKI.InitVars();
				}
			}
			this.tableRCP = ((RCPDataTable)(base.Tables["RCP"]));
			if ((initTable == true)) {
				if ((this.tableRCP != null)) {
					this.tableRCP.InitVars();
				}
			}
			this.tableOKRESY = ((OKRESYDataTable)(base.Tables["OKRESY"]));
			if ((initTable == true)) {
				if ((this.tableOKRESY != null)) {
					this.tableOKRESY.InitVars();
				}
			}
			this.tableBASPROG = ((BASPROGDataTable)(base.Tables["BASPROG"]));
			if ((initTable == true)) {
				if ((this.tableBASPROG != null)) {
					this.tableBASPROG.InitVars();
				}
			}
			this.tableSETTINGS = ((SETTINGSDataTable)(base.Tables["SETTINGS"]));
			if ((initTable == true)) {
				if ((this.tableSETTINGS != null)) {
					this.tableSETTINGS.InitVars();
				}
			}
			this.tableHRV_ROWS = ((HRV_ROWSDataTable)(base.Tables["HRV_ROWS"]));
			if ((initTable == true)) {
				if ((this.tableHRV_ROWS != null)) {
					this.tableHRV_ROWS.InitVars();
				}
			}
			this.tableHRV_ITEMS = ((HRV_ITEMSDataTable)(base.Tables["HRV_ITEMS"]));
			if ((initTable == true)) {
				if ((this.tableHRV_ITEMS != null)) {
					this.tableHRV_ITEMS.InitVars();
				}
			}
			this.tableRELACJE = ((RELACJEDataTable)(base.Tables["RELACJE"]));
			if ((initTable == true)) {
				if ((this.tableRELACJE != null)) {
					this.tableRELACJE.InitVars();
				}
			}
			this.tableKLASY = ((KLASYDataTable)(base.Tables["KLASY"]));
			if ((initTable == true)) {
				if ((this.tableKLASY != null)) {
					this.tableKLASY.InitVars();
				}
			}
			this.relationFK_SKLADNIKI_ELEMENT = this.Relations["FK_SKLADNIKI_ELEMENT"];
			this.relationFK_HRV_ITEMS_HRV_ROWS = this.Relations["FK_HRV_ITEMS_HRV_ROWS"];
		}
		private void InitClass() {
			this.DataSetName = "KDFDataSet";
			this.Prefix = "";
			this.Namespace = "http://tempuri.org/KDFDataSet.xsd";
			this.EnforceConstraints = true;
			this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
			this.tableDEF_ZDARZEN = new DEF_ZDARZENDataTable();
			base.Tables.Add(this.tableDEF_ZDARZEN);
			this.tableINST_ZDARZEN = new INST_ZDARZENDataTable();
			base.Tables.Add(this.tableINST_ZDARZEN);
			this.tableVV_PRACOWNICY = new VV_PRACOWNICYDataTable();
			base.Tables.Add(this.tableVV_PRACOWNICY);
			this.tableSKLADNIKI = new SKLADNIKIDataTable();
			base.Tables.Add(this.tableSKLADNIKI);
			this.tableRCP = new RCPDataTable();
			base.Tables.Add(this.tableRCP);
			this.tableOKRESY = new OKRESYDataTable();
			base.Tables.Add(this.tableOKRESY);
			this.tableBASPROG = new BASPROGDataTable();
			base.Tables.Add(this.tableBASPROG);
			this.tableSETTINGS = new SETTINGSDataTable();
			base.Tables.Add(this.tableSETTINGS);
			this.tableHRV_ROWS = new HRV_ROWSDataTable();
			base.Tables.Add(this.tableHRV_ROWS);
			this.tableHRV_ITEMS = new HRV_ITEMSDataTable();
			base.Tables.Add(this.tableHRV_ITEMS);
			this.tableRELACJE = new RELACJEDataTable();
			base.Tables.Add(this.tableRELACJE);
			this.tableKLASY = new KLASYDataTable();
			base.Tables.Add(this.tableKLASY);
			this.relationFK_SKLADNIKI_ELEMENT = new global::System.Data.DataRelation("FK_SKLADNIKI_ELEMENT", new global::System.Data.DataColumn[] {
							this.tableSKLADNIKI.idColumn}, new global::System.Data.DataColumn[] {
							this.tableSKLADNIKI.elementColumn}, false);
			this.Relations.Add(this.relationFK_SKLADNIKI_ELEMENT);
			this.relationFK_HRV_ITEMS_HRV_ROWS = new global::System.Data.DataRelation("FK_HRV_ITEMS_HRV_ROWS", new global::System.Data.DataColumn[] {
							this.tableHRV_ROWS.idColumn}, new global::System.Data.DataColumn[] {
							this.tableHRV_ITEMS.row_idColumn}, false);
			this.Relations.Add(this.relationFK_HRV_ITEMS_HRV_ROWS);
		}
		private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
			if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
				this.InitVars();
			}
		}
		public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
			KDFDataSet ds = new KDFDataSet();
			global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
			global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
			global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
			any.Namespace = ds.Namespace;
			sequence.Items.Add(any);
			type.Particle = sequence;
			AddSchema(xs, ds.GetSchemaSerializable());
			return type;
		}
		/// <summary>
		///Schema of one typed table of this dataset (the body shared by the tables' GetTypedTableSchema).
		///</summary>
		internal static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs, string tableTypeName) {
			global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
			global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
			KDFDataSet ds = new KDFDataSet();
			global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
			any1.Namespace = "http://www.w3.org/2001/XMLSchema";
			any1.MinOccurs = new decimal(0);
			any1.MaxOccurs = decimal.MaxValue;
			any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
			sequence.Items.Add(any1);
			global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
			any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
			any2.MinOccurs = new decimal(1);
			any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
			sequence.Items.Add(any2);
			global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
			attribute1.Name = "namespace";
			attribute1.FixedValue = ds.Namespace;
			type.Attributes.Add(attribute1);
			global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
			attribute2.Name = "tableTypeName";
			attribute2.FixedValue = tableTypeName;
			type.Attributes.Add(attribute2);
			type.Particle = sequence;
			AddSchema(xs, ds.GetSchemaSerializable());
			return type;
		}
		private static void AddSchema(global::System.Xml.Schema.XmlSchemaSet xs, global::System.Xml.Schema.XmlSchema dsSchema) {
			if (xs.Contains(dsSchema.TargetNamespace)) {
				global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
				global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
				try {
					dsSchema.Write(s1);
					for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
						global::System.Xml.Schema.XmlSchema schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
						s2.SetLength(0);
						schema.Write(s2);
						if ((s1.Length == s2.Length)) {
							s1.Position = 0;
							s2.Position = 0;
							for (; ((s1.Position != s1.Length) 
										&& (s1.ReadByte() == s2.ReadByte())); ) {
								;
							}
							if ((s1.Position == s1.Length)) {
								return;
							}
						}
					}
				}
				finally {
					s1.Close();
					s2.Close();
				}
			}
			xs.Add(dsSchema);
		}
		public partial class DEF_ZDARZENDataTable {
			public DEF_ZDARZENDataTable() {
				this.TableName = "DEF_ZDARZEN";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			internal DEF_ZDARZENDataTable(global::System.Data.DataTable table) {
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
			protected DEF_ZDARZENDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
					base(info, context) {
				this.InitVars();
			}
			public global::System.Data.DataColumn idColumn { get { return this.columnid; } }
			public global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
			public global::System.Data.DataColumn opisColumn { get { return this.columnopis; } }
			public global::System.Data.DataColumn skrotColumn { get { return this.columnskrot; } }
			public global::System.Data.DataColumn flagi1Column { get { return this.columnflagi1; } }
			public global::System.Data.DataColumn flagi2Column { get { return this.columnflagi2; } }
		}
		public partial class INST_ZDARZENDataTable {
			internal void InitVars() {
				this.columnid = base.Columns["id"];
				this.columnzdarzenie = base.Columns["zdarzenie"];
				this.columnkalendarz = base.Columns["kalendarz"];
				this.columntransakcja = base.Columns["transakcja"];
				this.columnseria = base.Columns["seria"];
				this.columnukryte = base.Columns["ukryte"];
				this.columnakcja = base.Columns["akcja"];
				this.columnautor_utw = base.Columns["autor_utw"];
				this.columnautor_mod = base.Columns["autor_mod"];
				this.columnstatus = base.Columns["status"];
				this.columnflagi1 = base.Columns["flagi1"];
				this.columnflagi2 = base.Columns["flagi2"];
				this.columnflagi3 = base.Columns["flagi3"];
				this.columndata_poc = base.Columns["data_poc"];
				this.columndata_kon = base.Columns["data_kon"];
				this.columnokres = base.Columns["okres"];
				this.columnczas_poc = base.Columns["czas_poc"];
				this.columnczas_kon = base.Columns["czas_kon"];
				this.columnczas_utw = base.Columns["czas_utw"];
				this.columndata_utw = base.Columns["data_utw"];
				this.columndata_mod = base.Columns["data_mod"];
				this.columnoffset = base.Columns["offset"];
				this.columnnieobecnosc = base.Columns["nieobecnosc"];
				this.columnnowe = base.Columns["nowe"];
				this.columnrcp = base.Columns["rcp"];
				this.columnresources = base.Columns["resources"];
				this.columnresused = base.Columns["resused"];
				this.columnreslimit = base.Columns["reslimit"];
				this.columnreseval = base.Columns["reseval"];
				this.columnokresrozl = base.Columns["okresrozl"];
				this.columnhrid = base.Columns["hrid"];
				this.columnreswymiar = base.Columns["reswymiar"];
				this.columnrescache = base.Columns["rescache"];
				this.columnGuid = base.Columns["Guid"];
				this.columnflagi4 = base.Columns["flagi4"];
				this.columnreswymzal = base.Columns["reswymzal"];
				this.columnresvalzal = base.Columns["resvalzal"];
			}
			private void InitClass() {
				base.Columns.Add(this.columnid = new global::System.Data.DataColumn("id", typeof(int)));
				base.Columns.Add(this.columnzdarzenie = new global::System.Data.DataColumn("zdarzenie", typeof(int)));
				base.Columns.Add(this.columnkalendarz = new global::System.Data.DataColumn("kalendarz", typeof(int)));
				base.Columns.Add(this.columntransakcja = new global::System.Data.DataColumn("transakcja", typeof(int)));
				base.Columns.Add(this.columnseria = new global::System.Data.DataColumn("seria", typeof(int)));
				base.Columns.Add(this.columnukryte = new global::System.Data.DataColumn("ukryte", typeof(int)));
				base.Columns.Add(this.columnakcja = new global::System.Data.DataColumn("akcja", typeof(int)));
				base.Columns.Add(this.columnautor_utw = new global::System.Data.DataColumn("autor_utw", typeof(int)));
				base.Columns.Add(this.columnautor_mod = new global::System.Data.DataColumn("autor_mod", typeof(int)));
				base.Columns.Add(this.columnstatus = new global::System.Data.DataColumn("status", typeof(short)));
				base.Columns.Add(this.columnflagi1 = new global::System.Data.DataColumn("flagi1", typeof(short)));
				base.Columns.Add(this.columnflagi2 = new global::System.Data.DataColumn("flagi2", typeof(short)));
				base.Columns.Add(this.columnflagi3 = new global::System.Data.DataColumn("flagi3", typeof(short)));
				base.Columns.Add(this.columndata_poc = new global::System.Data.DataColumn("data_poc", typeof(global::System.DateTime)));
				base.Columns.Add(this.columndata_kon = new global::System.Data.DataColumn("data_kon", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnokres = new global::System.Data.DataColumn("okres", typeof(short)));
				base.Columns.Add(this.columnczas_poc = new global::System.Data.DataColumn("czas_poc", typeof(short)));
				base.Columns.Add(this.columnczas_kon = new global::System.Data.DataColumn("czas_kon", typeof(short)));
				base.Columns.Add(this.columnczas_utw = new global::System.Data.DataColumn("czas_utw", typeof(global::System.DateTime)));
				base.Columns.Add(this.columndata_utw = new global::System.Data.DataColumn("data_utw", typeof(global::System.DateTime)));
				base.Columns.Add(this.columndata_mod = new global::System.Data.DataColumn("data_mod", typeof(global::System.DateTime)));
				base.Columns.Add(this.columnoffset = new global::System.Data.DataColumn("offset", typeof(short)));
				base.Columns.Add(this.columnnieobecnosc = new global::System.Data.DataColumn("nieobecnosc", typeof(short)));
				base.Columns.Add(this.columnnowe = new global::System.Data.DataColumn("nowe", typeof(short)));
				base.Columns.Add(this.columnrcp = new global::System.Data.DataColumn("rcp", typeof(int)));
				base.Columns.Add(this.columnresources = new global::System.Data.DataColumn("resources", typeof(int)));
				base.Columns.Add(this.columnresused = new global::System.Data.DataColumn("resused", typeof(int)));
				base.Columns.Add(this.columnreslimit = new global::System.Data.DataColumn("reslimit", typeof(int)));
				base.Columns.Add(this.columnreseval = new global::System.Data.DataColumn("reseval", typeof(int)));
				base.Columns.Add(this.columnokresrozl = new global::System.Data.DataColumn("okresrozl", typeof(int)));
				base.Columns.Add(this.columnhrid = new global::System.Data.DataColumn("hrid", typeof(int)));
				base.Columns.Add(this.columnreswymiar = new global::System.Data.DataColumn("reswymiar", typeof(int)));
				base.Columns.Add(this.columnrescache = new global::System.Data.DataColumn("rescache", typeof(double)));
				base.Columns.Add(this.columnGuid = new global::System.Data.DataColumn("Guid", typeof(string)));
				base.Columns.Add(this.columnflagi4 = new global::System.Data.DataColumn("flagi4", typeof(short)));
				base.Columns.Add(this.columnreswymzal = new global::System.Data.DataColumn("reswymzal", typeof(double)));
				base.Columns.Add(this.columnresvalzal = new global::System.Data.DataColumn("resvalzal", typeof(double)));
				this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
								this.columnid}, true));
				this.columnid.AutoIncrement = true;
				this.columnid.AutoIncrementSeed = -1;
				this.columnid.AutoIncrementStep = -1;
				this.columnid.AllowDBNull = false;
				this.columnid.ReadOnly = true;
				this.columnid.Unique = true;
				this.columnGuid.AllowDBNull = false;
				this.columnGuid.MaxLength = 38;
			}
			public INST_ZDARZENRow NewINST_ZDARZENRow() {
				return ((INST_ZDARZENRow)(this.NewRow()));
			}
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new INST_ZDARZENRow(builder);
			}
			protected override global::System.Type GetRowType() {
				return typeof(INST_ZDARZENRow);
			}
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.INST_ZDARZENRowChanged != null)) {
					this.INST_ZDARZENRowChanged(this, new INST_ZDARZENRowChangeEvent(((INST_ZDARZENRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.INST_ZDARZENRowChanging != null)) {
					this.INST_ZDARZENRowChanging(this, new INST_ZDARZENRowChangeEvent(((INST_ZDARZENRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.INST_ZDARZENRowDeleted != null)) {
					this.INST_ZDARZENRowDeleted(this, new INST_ZDARZENRowChangeEvent(((INST_ZDARZENRow)(e.Row)), e.Action));
				}
			}
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.INST_ZDARZENRowDeleting != null)) {
					this.INST_ZDARZENRowDeleting(this, new INST_ZDARZENRowChangeEvent(((INST_ZDARZENRow)(e.Row)), e.Action));
				}
			}
			public void RemoveINST_ZDARZENRow(INST_ZDARZENRow row) {
				this.Rows.Remove(row);
			}
			public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
				return KDFDataSet.GetTypedTableSchema(xs, "INST_ZDARZENDataTable");
			}
		}
	}
}

#pragma warning restore 1591
