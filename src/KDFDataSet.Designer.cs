namespace Cyvetro.Kadry.KDFAppServices {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("KDFDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class KDFDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class DEF_ZDARZENDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnid;
            
            private global::System.Data.DataColumn columnnazwa;
            
            private global::System.Data.DataColumn columnopis;
            
            private global::System.Data.DataColumn columnskrot;
            
            private global::System.Data.DataColumn columnflagi1;
            
            private global::System.Data.DataColumn columnflagi2;
            
            private global::System.Data.DataColumn columnflagi3;
            
            private global::System.Data.DataColumn columnlength;
            
            private global::System.Data.DataColumn columnikona;
            
            private global::System.Data.DataColumn columnoffset;
            
            private global::System.Data.DataColumn columnczas1;
            
            private global::System.Data.DataColumn columnczas2;
            
            private global::System.Data.DataColumn columnczas3;
            
            private global::System.Data.DataColumn columnautor;
            
            private global::System.Data.DataColumn columntransakcja;
            
            private global::System.Data.DataColumn columnresources;
            
            private global::System.Data.DataColumn columnresused;
            
            private global::System.Data.DataColumn columnreslimit;
            
            private global::System.Data.DataColumn columnreseval;
            
            private global::System.Data.DataColumn columnreswymiar;
            
            private global::System.Data.DataColumn columnplanowane;
            
            private global::System.Data.DataColumn columnflagi4;
            
            private global::System.Data.DataColumn columnreswymzal;
            
            private global::System.Data.DataColumn columnresvalzal;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn flagi3Column {
                get {
                    return this.columnflagi3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn lengthColumn {
                get {
                    return this.columnlength;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ikonaColumn {
                get {
                    return this.columnikona;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn offsetColumn {
                get {
                    return this.columnoffset;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn czas1Column {
                get {
                    return this.columnczas1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn czas2Column {
                get {
                    return this.columnczas2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn czas3Column {
                get {
                    return this.columnczas3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn autorColumn {
                get {
                    return this.columnautor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn transakcjaColumn {
                get {
                    return this.columntransakcja;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn resourcesColumn {
                get {
                    return this.columnresources;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn resusedColumn {
                get {
                    return this.columnresused;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn reslimitColumn {
                get {
                    return this.columnreslimit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn resevalColumn {
                get {
                    return this.columnreseval;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn reswymiarColumn {
                get {
                    return this.columnreswymiar;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn planowaneColumn {
                get {
                    return this.columnplanowane;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn flagi4Column {
                get {
                    return this.columnflagi4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn reswymzalColumn {
                get {
                    return this.columnreswymzal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn resvalzalColumn {
                get {
                    return this.columnresvalzal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DEF_ZDARZENRow this[int index] {
                get {
                    return ((DEF_ZDARZENRow)(this.Rows[index]));
                }
            }
            
            public event DEF_ZDARZENRowChangeEventHandler DEF_ZDARZENRowChanging;
            
            public event DEF_ZDARZENRowChangeEventHandler DEF_ZDARZENRowChanged;
            
            public event DEF_ZDARZENRowChangeEventHandler DEF_ZDARZENRowDeleting;
            
            public event DEF_ZDARZENRowChangeEventHandler DEF_ZDARZENRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDEF_ZDARZENRow(DEF_ZDARZENRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DEF_ZDARZENRow AddDEF_ZDARZENRow(string nazwa, string opis, string skrot, short flagi1, short flagi2, short flagi3, short length, short ikona, short offset, short czas1, short czas2, short czas3, int autor, int transakcja, int resources, int resused, int reslimit, int reseval, int reswymiar, int planowane, short flagi4, int reswymzal, int resvalzal) {
                DEF_ZDARZENRow rowDEF_ZDARZENRow = ((DEF_ZDARZENRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        nazwa,
                        opis,
                        skrot,
                        flagi1,
                        flagi2,
                        flagi3,
                        length,
                        ikona,
                        offset,
                        czas1,
                        czas2,
                        czas3,
                        autor,
                        transakcja,
                        resources,
                        resused,
                        reslimit,
                        reseval,
                        reswymiar,
                        planowane,
                        flagi4,
                        reswymzal,
                        resvalzal};
                rowDEF_ZDARZENRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDEF_ZDARZENRow);
                return rowDEF_ZDARZENRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DEF_ZDARZENRow FindByid(int id) {
                return ((DEF_ZDARZENRow)(this.Rows.Find(new object[] {
                            id})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                DEF_ZDARZENDataTable cln = ((DEF_ZDARZENDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DEF_ZDARZENDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnid = base.Columns["id"];
                this.columnnazwa = base.Columns["nazwa"];
                this.columnopis = base.Columns["opis"];
                this.columnskrot = base.Columns["skrot"];
                this.columnflagi1 = base.Columns["flagi1"];
                this.columnflagi2 = base.Columns["flagi2"];
                this.columnflagi3 = base.Columns["flagi3"];
                this.columnlength = base.Columns["length"];
                this.columnikona = base.Columns["ikona"];
                this.columnoffset = base.Columns["offset"];
                this.columnczas1 = base.Columns["czas1"];
                this.columnczas2 = base.Columns["czas2"];
                this.columnczas3 = base.Columns["czas3"];
                this.columnautor = base.Columns["autor"];
                this.columntransakcja = base.Columns["transakcja"];
                this.columnresources = base.Columns["resources"];
                this.columnresused = base.Columns["resused"];
                this.columnreslimit = base.Columns["reslimit"];
                this.columnreseval = base.Columns["reseval"];
                this.columnreswymiar = base.Columns["reswymiar"];
                this.columnplanowane = base.Columns["planowane"];
                this.columnflagi4 = base.Columns["flagi4"];
                this.columnreswymzal = base.Columns["reswymzal"];
                this.columnresvalzal = base.Columns["resvalzal"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnid = new global::System.Data.DataColumn("id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid);
                this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnazwa);
                this.columnopis = new global::System.Data.DataColumn("opis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnopis);
                this.columnskrot = new global::System.Data.DataColumn("skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnskrot);
                this.columnflagi1 = new global::System.Data.DataColumn("flagi1", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnflagi1);
                this.columnflagi2 = new global::System.Data.DataColumn("flagi2", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnflagi2);
                this.columnflagi3 = new global::System.Data.DataColumn("flagi3", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnflagi3);
                this.columnlength = new global::System.Data.DataColumn("length", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlength);
                this.columnikona = new global::System.Data.DataColumn("ikona", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnikona);
                this.columnoffset = new global::System.Data.DataColumn("offset", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnoffset);
                this.columnczas1 = new global::System.Data.DataColumn("czas1", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnczas1);
                this.columnczas2 = new global::System.Data.DataColumn("czas2", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnczas2);
                this.columnczas3 = new global::System.Data.DataColumn("czas3", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnczas3);
                this.columnautor = new global::System.Data.DataColumn("autor", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnautor);
                this.columntransakcja = new global::System.Data.DataColumn("transakcja", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntransakcja);
                this.columnresources = new global::System.Data.DataColumn("resources", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnresources);
                this.columnresused = new global::System.Data.DataColumn("resused", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnresused);
                this.columnreslimit = new global::System.Data.DataColumn("reslimit", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnreslimit);
                this.columnreseval = new global::System.Data.DataColumn("reseval", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnreseval);
                this.columnreswymiar = new global::System.Data.DataColumn("reswymiar", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnreswymiar);
                this.columnplanowane = new global::System.Data.DataColumn("planowane", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnplanowane);
                this.columnflagi4 = new global::System.Data.DataColumn("flagi4", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnflagi4);
                this.columnreswymzal = new global::System.Data.DataColumn("reswymzal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnreswymzal);
                this.columnresvalzal = new global::System.Data.DataColumn("resvalzal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnresvalzal);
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
                this.columnskrot.MaxLength = 5;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DEF_ZDARZENRow NewDEF_ZDARZENRow() {
                return ((DEF_ZDARZENRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DEF_ZDARZENRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DEF_ZDARZENRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DEF_ZDARZENRowChanged != null)) {
                    this.DEF_ZDARZENRowChanged(this, new DEF_ZDARZENRowChangeEvent(((DEF_ZDARZENRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DEF_ZDARZENRowChanging != null)) {
                    this.DEF_ZDARZENRowChanging(this, new DEF_ZDARZENRowChangeEvent(((DEF_ZDARZENRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DEF_ZDARZENRowDeleted != null)) {
                    this.DEF_ZDARZENRowDeleted(this, new DEF_ZDARZENRowChangeEvent(((DEF_ZDARZENRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DEF_ZDARZENRowDeleting != null)) {
                    this.DEF_ZDARZENRowDeleting(this, new DEF_ZDARZENRowChangeEvent(((DEF_ZDARZENRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveDEF_ZDARZENRow(DEF_ZDARZENRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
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
                attribute2.FixedValue = "DEF_ZDARZENDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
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
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::Symfonia.Common.Defs.DALExtendedPropAttribute(Owner=false, Version=1, Synchronizable=false, ProvideHistory=global::Symfonia.Common.Defs.HistoryType.Undefined, Namespace="kd", TablePrefixed=false)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class INST_ZDARZENDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnid;
            
            private global::System.Data.DataColumn columnzdarzenie;
            
            private global::System.Data.DataColumn columnkalendarz;
            
            private global::System.Data.DataColumn columntransakcja;
            
            private global::System.Data.DataColumn columnseria;
            
            private global::System.Data.DataColumn columnukryte;
            
            private global::System.Data.DataColumn columnakcja;
            
            private global::System.Data.DataColumn columnautor_utw;
            
            private global::System.Data.DataColumn columnautor_mod;
            
            private global::System.Data.DataColumn columnstatus;
            
            private global::System.Data.DataColumn columnflagi1;
            
            private global::System.Data.DataColumn columnflagi2;
            
            private global::System.Data.DataColumn columnflagi3;
            
            private global::System.Data.DataColumn columndata_poc;
            
            private global::System.Data.DataColumn columndata_kon;
            
            private global::System.Data.DataColumn columnokres;
            
            private global::System.Data.DataColumn columnczas_poc;
            
            private global::System.Data.DataColumn columnczas_kon;
            
            private global::System.Data.DataColumn columnczas_utw;
            
            private global::System.Data.DataColumn columndata_utw;
            
            private global::System.Data.DataColumn columndata_mod;
            
            private global::System.Data.DataColumn columnoffset;
            
            private global::System.Data.DataColumn columnnieobecnosc;
            
            private global::System.Data.DataColumn columnnowe;
            
            private global::System.Data.DataColumn columnrcp;
            
            private global::System.Data.DataColumn columnresources;
            
            private global::System.Data.DataColumn columnresused;
            
            private global::System.Data.DataColumn columnreslimit;
            
            private global::System.Data.DataColumn columnreseval;
            
            private global::System.Data.DataColumn columnokresrozl;
            
            private global::System.Data.DataColumn columnhrid;
            
            private global::System.Data.DataColumn columnreswymiar;
            
            private global::System.Data.DataColumn columnrescache;
            
            private global::System.Data.DataColumn columnGuid;
            
            private global::System.Data.DataColumn columnflagi4;
            
            private global::System.Data.DataColumn columnreswymzal;
            
            private global::System.Data.DataColumn columnresvalzal;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public INST_ZDARZENDataTable() {
                this.TableName = "INST_ZDARZEN";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal INST_ZDARZENDataTable(global::System.Data.DataTable table) {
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected INST_ZDARZENDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn idColumn {
                get {
                    return this.columnid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn zdarzenieColumn {
                get {
                    return this.columnzdarzenie;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn kalendarzColumn {
                get {
                    return this.columnkalendarz;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn transakcjaColumn {
                get {
                    return this.columntransakcja;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn seriaColumn {
                get {
                    return this.columnseria;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ukryteColumn {
                get {
                    return this.columnukryte;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn akcjaColumn {
                get {
                    return this.columnakcja;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn autor_utwColumn {
                get {
                    return this.columnautor_utw;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn autor_modColumn {
                get {
                    return this.columnautor_mod;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn statusColumn {
                get {
                    return this.columnstatus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn flagi1Column {
                get {
                    return this.columnflagi1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn flagi2Column {
                get {
                    return this.columnflagi2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn flagi3Column {
                get {
                    return this.columnflagi3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn data_pocColumn {
                get {
                    return this.columndata_poc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn data_konColumn {
                get {
                    return this.columndata_kon;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn okresColumn {
                get {
                    return this.columnokres;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn czas_pocColumn {
                get {
                    return this.columnczas_poc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn czas_konColumn {
                get {
                    return this.columnczas_kon;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn czas_utwColumn {
                get {
                    return this.columnczas_utw;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn data_utwColumn {
                get {
                    return this.columndata_utw;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn data_modColumn {
                get {
                    return this.columndata_mod;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn offsetColumn {
                get {
                    return this.columnoffset;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nieobecnoscColumn {
                get {
                    return this.columnnieobecnosc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn noweColumn {
                get {
                    return this.columnnowe;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn rcpColumn {
                get {
                    return this.columnrcp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn resourcesColumn {
                get {
                    return this.columnresources;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn resusedColumn {
                get {
                    return this.columnresused;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn reslimitColumn {
                get {
                    return this.columnreslimit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn resevalColumn {
                get {
                    return this.columnreseval;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn okresrozlColumn {
                get {
                    return this.columnokresrozl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn hridColumn {
                get {
                    return this.columnhrid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn reswymiarColumn {
                get {
                    return this.columnreswymiar;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn rescacheColumn {
                get {
                    return this.columnrescache;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GuidColumn {
                get {
                    return this.columnGuid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn flagi4Column {
                get {
                    return this.columnflagi4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn reswymzalColumn {
                get {
                    return this.columnreswymzal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn resvalzalColumn {
                get {
                    return this.columnresvalzal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public INST_ZDARZENRow this[int index] {
                get {
                    return ((INST_ZDARZENRow)(this.Rows[index]));
                }
            }
            
            public event INST_ZDARZENRowChangeEventHandler INST_ZDARZENRowChanging;
            
            public event INST_ZDARZENRowChangeEventHandler INST_ZDARZENRowChanged;
            
            public event INST_ZDARZENRowChangeEventHandler INST_ZDARZENRowDeleting;
            
            public event INST_ZDARZENRowChangeEventHandler INST_ZDARZENRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddINST_ZDARZENRow(INST_ZDARZENRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public INST_ZDARZENRow AddINST_ZDARZENRow(int zdarzenie, int kalendarz, int transakcja, int seria, int ukryte, int akcja, int autor_utw, int autor_mod, short status, short flagi1, short flagi2, short flagi3, System.DateTime data_poc, System.DateTime data_kon, short okres, short czas_poc, short czas_kon, System.DateTime czas_utw, System.DateTime data_utw, System.DateTime data_mod, short offset, short nieobecnosc, short nowe, int rcp, int resources, int resused, int reslimit, int reseval, int okresrozl, int hrid, int reswymiar, double rescache, string Guid, short flagi4, double reswymzal, double resvalzal) {
                INST_ZDARZENRow rowINST_ZDARZENRow = ((INST_ZDARZENRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        zdarzenie,
                        kalendarz,
                        transakcja,
                        seria,
                        ukryte,
                        akcja,
                        autor_utw,
                        autor_mod,
                        status,
                        flagi1,
                        flagi2,
                        flagi3,
                        data_poc,
                        data_kon,
                        okres,
                        czas_poc,
                        czas_kon,
                        czas_utw,
                        data_utw,
                        data_mod,
                        offset,
                        nieobecnosc,
                        nowe,
                        rcp,
                        resources,
                        resused,
                        reslimit,
                        reseval,
                        okresrozl,
                        hrid,
                        reswymiar,
                        rescache,
                        Guid,
                        flagi4,
                        reswymzal,
                        resvalzal};
                rowINST_ZDARZENRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowINST_ZDARZENRow);
                return rowINST_ZDARZENRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public INST_ZDARZENRow FindByid(int id) {
                return ((INST_ZDARZENRow)(this.Rows.Find(new object[] {
                            id})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                INST_ZDARZENDataTable cln = ((INST_ZDARZENDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new INST_ZDARZENDataTable();
            }
        }
    }
}
