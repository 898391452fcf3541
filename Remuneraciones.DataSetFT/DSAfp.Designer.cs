namespace Remuneraciones.DataSetFT {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSAfp")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class DSAfp : global::System.Data.DataSet {
        
        private AfpDataTable tableAfp;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        public DSAfp() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        protected DSAfp(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
                if ((ds.Tables["Afp"] != null)) {
                    base.Tables.Add(new AfpDataTable(ds.Tables["Afp"]));
                }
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
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AfpDataTable Afp {
			[global::System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this.tableAfp;
            }
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Data.DataSet Clone() {
            DSAfp cln = ((DSAfp)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["Afp"] != null)) {
                    base.Tables.Add(new AfpDataTable(ds.Tables["Afp"]));
                }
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
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        internal void InitVars(bool initTable) {
            this.tableAfp = ((AfpDataTable)(base.Tables["Afp"]));
            if ((initTable == true)) {
                if ((this.tableAfp != null)) {
                    this.tableAfp.InitVars();
                }
            }
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        private void InitClass() {
            this.DataSetName = "DSAfp";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSAfp.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableAfp = new AfpDataTable();
            base.Tables.Add(this.tableAfp);
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializeAfp() {
            return false;
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
		[global::System.Diagnostics.DebuggerNonUserCode()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            DSAfp ds = new DSAfp();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        public delegate void AfpRowChangeEventHandler(object sender, AfpRowChangeEvent e);
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AfpDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnMes;
            
            private global::System.Data.DataColumn columnidAfp;
            
            private global::System.Data.DataColumn columnNombre;
            
            private global::System.Data.DataColumn columnAbreviado;
            
            private global::System.Data.DataColumn columnDependiente;
            
            private global::System.Data.DataColumn columnJubilado;
            
            private global::System.Data.DataColumn columnIndependiente;
            
            private global::System.Data.DataColumn columnTipoPrevision;
            
            private global::System.Data.DataColumn columnRut;
            
            private global::System.Data.DataColumn columnDv;
            
            private global::System.Data.DataColumn columnCodigoInternet;
            
            private global::System.Data.DataColumn columnIdUser;
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public AfpDataTable() {
                this.TableName = "Afp";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            internal AfpDataTable(global::System.Data.DataTable table) {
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
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            protected AfpDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn MesColumn {
                get {
                    return this.columnMes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn idAfpColumn {
                get {
                    return this.columnidAfp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn NombreColumn {
                get {
                    return this.columnNombre;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn AbreviadoColumn {
                get {
                    return this.columnAbreviado;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DependienteColumn {
                get {
                    return this.columnDependiente;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn JubiladoColumn {
                get {
                    return this.columnJubilado;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IndependienteColumn {
                get {
                    return this.columnIndependiente;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn TipoPrevisionColumn {
                get {
                    return this.columnTipoPrevision;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn RutColumn {
                get {
                    return this.columnRut;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DvColumn {
                get {
                    return this.columnDv;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn CodigoInternetColumn {
                get {
                    return this.columnCodigoInternet;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn IdUserColumn {
                get {
                    return this.columnIdUser;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public AfpRow this[int index] {
                get {
                    return ((AfpRow)(this.Rows[index]));
                }
            }
            
            public event AfpRowChangeEventHandler AfpRowChanging;
            
            public event AfpRowChangeEventHandler AfpRowChanged;
            
            public event AfpRowChangeEventHandler AfpRowDeleting;
            
            public event AfpRowChangeEventHandler AfpRowDeleted;
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddAfpRow(AfpRow row) {
                this.Rows.Add(row);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public AfpRow AddAfpRow(short Mes, string idAfp, string Nombre, string Abreviado, double Dependiente, double Jubilado, double Independiente, short TipoPrevision, int Rut, string Dv, string CodigoInternet, string IdUser) {
                AfpRow rowAfpRow = ((AfpRow)(this.NewRow()));
                rowAfpRow.ItemArray = new object[] {
                        Mes,
                        idAfp,
                        Nombre,
                        Abreviado,
                        Dependiente,
                        Jubilado,
                        Independiente,
                        TipoPrevision,
                        Rut,
                        Dv,
                        CodigoInternet,
                        IdUser};
                this.Rows.Add(rowAfpRow);
                return rowAfpRow;
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public AfpRow FindByMesidAfp(short Mes, string idAfp) {
                return ((AfpRow)(this.Rows.Find(new object[] {
                            Mes,
                            idAfp})));
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                AfpDataTable cln = ((AfpDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AfpDataTable();
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnMes = base.Columns["Mes"];
                this.columnidAfp = base.Columns["idAfp"];
                this.columnNombre = base.Columns["Nombre"];
                this.columnAbreviado = base.Columns["Abreviado"];
                this.columnDependiente = base.Columns["Dependiente"];
                this.columnJubilado = base.Columns["Jubilado"];
                this.columnIndependiente = base.Columns["Independiente"];
                this.columnTipoPrevision = base.Columns["TipoPrevision"];
                this.columnRut = base.Columns["Rut"];
                this.columnDv = base.Columns["Dv"];
                this.columnCodigoInternet = base.Columns["CodigoInternet"];
                this.columnIdUser = base.Columns["IdUser"];
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnMes = new global::System.Data.DataColumn("Mes", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMes);
                this.columnidAfp = new global::System.Data.DataColumn("idAfp", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnidAfp);
                this.columnNombre = new global::System.Data.DataColumn("Nombre", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNombre);
                this.columnAbreviado = new global::System.Data.DataColumn("Abreviado", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbreviado);
                this.columnDependiente = new global::System.Data.DataColumn("Dependiente", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDependiente);
                this.columnJubilado = new global::System.Data.DataColumn("Jubilado", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJubilado);
                this.columnIndependiente = new global::System.Data.DataColumn("Independiente", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndependiente);
                this.columnTipoPrevision = new global::System.Data.DataColumn("TipoPrevision", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTipoPrevision);
                this.columnRut = new global::System.Data.DataColumn("Rut", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRut);
                this.columnDv = new global::System.Data.DataColumn("Dv", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDv);
                this.columnCodigoInternet = new global::System.Data.DataColumn("CodigoInternet", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCodigoInternet);
                this.columnIdUser = new global::System.Data.DataColumn("IdUser", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdUser);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DSAfpKey1", new global::System.Data.DataColumn[] {
                                this.columnMes,
                                this.columnidAfp}, true));
                this.columnMes.AllowDBNull = false;
                this.columnidAfp.AllowDBNull = false;
                this.columnNombre.AllowDBNull = false;
                this.columnAbreviado.AllowDBNull = false;
                this.columnDependiente.AllowDBNull = false;
                this.columnTipoPrevision.AllowDBNull = false;
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public AfpRow NewAfpRow() {
                return ((AfpRow)(this.NewRow()));
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AfpRow(builder);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(AfpRow);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AfpRowChanged != null)) {
                    this.AfpRowChanged(this, new AfpRowChangeEvent(((AfpRow)(e.Row)), e.Action));
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AfpRowChanging != null)) {
                    this.AfpRowChanging(this, new AfpRowChangeEvent(((AfpRow)(e.Row)), e.Action));
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AfpRowDeleted != null)) {
                    this.AfpRowDeleted(this, new AfpRowChangeEvent(((AfpRow)(e.Row)), e.Action));
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AfpRowDeleting != null)) {
                    this.AfpRowDeleting(this, new AfpRowChangeEvent(((AfpRow)(e.Row)), e.Action));
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveAfpRow(AfpRow row) {
                this.Rows.Remove(row);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSAfp ds = new DSAfp();
                xs.Add(ds.GetSchemaSerializable());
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
                attribute2.FixedValue = "AfpDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AfpRow : global::System.Data.DataRow {
            
            private AfpDataTable tableAfp;
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            internal AfpRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAfp = ((AfpDataTable)(this.Table));
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public short Mes {
                get {
                    return ((short)(this[this.tableAfp.MesColumn]));
                }
                set {
                    this[this.tableAfp.MesColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public string idAfp {
                get {
                    return ((string)(this[this.tableAfp.idAfpColumn]));
                }
                set {
                    this[this.tableAfp.idAfpColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public string Nombre {
                get {
                    return ((string)(this[this.tableAfp.NombreColumn]));
                }
                set {
                    this[this.tableAfp.NombreColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public string Abreviado {
                get {
                    return ((string)(this[this.tableAfp.AbreviadoColumn]));
                }
                set {
                    this[this.tableAfp.AbreviadoColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public double Dependiente {
                get {
                    return ((double)(this[this.tableAfp.DependienteColumn]));
                }
                set {
                    this[this.tableAfp.DependienteColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public double Jubilado {
                get {
                    try {
                        return ((double)(this[this.tableAfp.JubiladoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Jubilado\' de la tabla \'Afp\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableAfp.JubiladoColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public double Independiente {
                get {
                    try {
                        return ((double)(this[this.tableAfp.IndependienteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Independiente\' de la tabla \'Afp\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableAfp.IndependienteColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public short TipoPrevision {
                get {
                    return ((short)(this[this.tableAfp.TipoPrevisionColumn]));
                }
                set {
                    this[this.tableAfp.TipoPrevisionColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public int Rut {
                get {
                    try {
                        return ((int)(this[this.tableAfp.RutColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Rut\' de la tabla \'Afp\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableAfp.RutColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public string Dv {
                get {
                    try {
                        return ((string)(this[this.tableAfp.DvColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Dv\' de la tabla \'Afp\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableAfp.DvColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public string CodigoInternet {
                get {
                    try {
                        return ((string)(this[this.tableAfp.CodigoInternetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'CodigoInternet\' de la tabla \'Afp\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableAfp.CodigoInternetColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public string IdUser {
                get {
                    try {
                        return ((string)(this[this.tableAfp.IdUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'IdUser\' de la tabla \'Afp\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableAfp.IdUserColumn] = value;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsJubiladoNull() {
                return this.IsNull(this.tableAfp.JubiladoColumn);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetJubiladoNull() {
                this[this.tableAfp.JubiladoColumn] = global::System.Convert.DBNull;
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsIndependienteNull() {
                return this.IsNull(this.tableAfp.IndependienteColumn);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetIndependienteNull() {
                this[this.tableAfp.IndependienteColumn] = global::System.Convert.DBNull;
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsRutNull() {
                return this.IsNull(this.tableAfp.RutColumn);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetRutNull() {
                this[this.tableAfp.RutColumn] = global::System.Convert.DBNull;
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsDvNull() {
                return this.IsNull(this.tableAfp.DvColumn);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetDvNull() {
                this[this.tableAfp.DvColumn] = global::System.Convert.DBNull;
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsCodigoInternetNull() {
                return this.IsNull(this.tableAfp.CodigoInternetColumn);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetCodigoInternetNull() {
                this[this.tableAfp.CodigoInternetColumn] = global::System.Convert.DBNull;
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsIdUserNull() {
                return this.IsNull(this.tableAfp.IdUserColumn);
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetIdUserNull() {
                this[this.tableAfp.IdUserColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AfpRowChangeEvent : global::System.EventArgs {
            
            private AfpRow eventRow;

            private global::System.Data.DataRowAction eventAction;
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public AfpRowChangeEvent(AfpRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public AfpRow Row {
                get {
                    return this.eventRow;
                }
            }
            
			[global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

#pragma warning restore 1591
