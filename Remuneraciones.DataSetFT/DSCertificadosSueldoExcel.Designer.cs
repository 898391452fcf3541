#pragma warning disable 1591

namespace Remuneraciones.DataSetFT {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSCertificadosSueldoExcel")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class DSCertificadosSueldoExcel : global::System.Data.DataSet {
        
        private CertificadosDataTable tableCertificados;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DSCertificadosSueldoExcel() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected DSCertificadosSueldoExcel(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
                if ((ds.Tables["Certificados"] != null)) {
                    base.Tables.Add(new CertificadosDataTable(ds.Tables["Certificados"]));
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CertificadosDataTable Certificados {
            get {
                return this.tableCertificados;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            DSCertificadosSueldoExcel cln = ((DSCertificadosSueldoExcel)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["Certificados"] != null)) {
                    base.Tables.Add(new CertificadosDataTable(ds.Tables["Certificados"]));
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

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableCertificados = ((CertificadosDataTable)(base.Tables["Certificados"]));
            if ((initTable == true)) {
                if ((this.tableCertificados != null)) {
                    this.tableCertificados.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DSCertificadosSueldoExcel";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSCertificadosSueldoExcel.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableCertificados = new CertificadosDataTable();
            base.Tables.Add(this.tableCertificados);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeCertificados() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            DSCertificadosSueldoExcel ds = new DSCertificadosSueldoExcel();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CertificadosDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnNombreMes;
            
            private global::System.Data.DataColumn columnrut;
            
            private global::System.Data.DataColumn columnmes;
            
            private global::System.Data.DataColumn columnDigito;
            
            private global::System.Data.DataColumn columnNombre;
            
            private global::System.Data.DataColumn columnRutt;
            
            private global::System.Data.DataColumn columnDigito1;
            
            private global::System.Data.DataColumn columnIdNumero;
            
            private global::System.Data.DataColumn columnMes1;
            
            private global::System.Data.DataColumn columnIdTrabajador;
            
            private global::System.Data.DataColumn columnDiasTrabajados;
            
            private global::System.Data.DataColumn columnSueldoBaseBruto;
            
            private global::System.Data.DataColumn columnSueldoBase;
            
            private global::System.Data.DataColumn columnMovilizacion;
            
            private global::System.Data.DataColumn columnColacion;
            
            private global::System.Data.DataColumn columnGratificacion;
            
            private global::System.Data.DataColumn columnHoras_Extras;
            
            private global::System.Data.DataColumn columnTopeRenta;
            
            private global::System.Data.DataColumn columnTotalRenta;
            
            private global::System.Data.DataColumn columnTotalAfectaImpuesto;
            
            private global::System.Data.DataColumn columnTotalCargas;
            
            private global::System.Data.DataColumn columnTotalInvalidez;
            
            private global::System.Data.DataColumn columnTotalMaternales;
            
            private global::System.Data.DataColumn columnTotalRetroactivas;
            
            private global::System.Data.DataColumn columnTotalHaberes;
            
            private global::System.Data.DataColumn columnCotizacionAfp;
            
            private global::System.Data.DataColumn columnCotizacionApv;
            
            private global::System.Data.DataColumn columnTotalApv;
            
            private global::System.Data.DataColumn columnCuentaAhorro;
            
            private global::System.Data.DataColumn columnLey19404AfpT;
            
            private global::System.Data.DataColumn columnLey19404AfpE;
            
            private global::System.Data.DataColumn columnSeguroIndemnizacion;
            
            private global::System.Data.DataColumn columnCotizacionSalud;
            
            private global::System.Data.DataColumn columnAdicionalIsapre;
            
            private global::System.Data.DataColumn columnLey18566;
            
            private global::System.Data.DataColumn columnTramoImp;
            
            private global::System.Data.DataColumn columnImpuestoUnico;
            
            private global::System.Data.DataColumn columnTotalLeyes;
            
            private global::System.Data.DataColumn columnTotalPrevision;
            
            private global::System.Data.DataColumn columnSeguroCesantiaT;
            
            private global::System.Data.DataColumn columnSeguroCesantiaE;
            
            private global::System.Data.DataColumn columnImpoSeguroC;
            
            private global::System.Data.DataColumn columnServicioIsapre;
            
            private global::System.Data.DataColumn columnDescuentoCcaf;
            
            private global::System.Data.DataColumn columnTotalDescuento;
            
            private global::System.Data.DataColumn columnLiquido;
            
            private global::System.Data.DataColumn columnSobreGiro;
            
            private global::System.Data.DataColumn columnIdUser;
            
            private global::System.Data.DataColumn columnTopeRentaInp;
            
            private global::System.Data.DataColumn columnidTrabajador1;
            
            private global::System.Data.DataColumn columnTNombre;
            
            private global::System.Data.DataColumn columnTRut;
            
            private global::System.Data.DataColumn columnMes2;
            
            private global::System.Data.DataColumn columnFactorIPC;
            
            private global::System.Data.DataColumn columnImptUHaber;
            
            private global::System.Data.DataColumn columnRenAfeImptoAct;
            
            private global::System.Data.DataColumn columnImptoUniAct;
            
            private global::System.Data.DataColumn columnImpTotal;
            
            private global::System.Data.DataColumn columnTopeRentaAct;
            
            private global::System.Data.DataColumn columnColumnaCertificado7;
            
            private global::System.Data.DataColumn columnColumnaCertificado8;
            
            private global::System.Data.DataColumn columnSexo;
            
            private global::System.Data.DataColumn columnColumnaCertificado2;
            
            private global::System.Data.DataColumn columnColumnaCertificado3;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CertificadosDataTable() {
                this.TableName = "Certificados";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CertificadosDataTable(global::System.Data.DataTable table) {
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
            protected CertificadosDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NombreMesColumn {
                get {
                    return this.columnNombreMes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn rutColumn {
                get {
                    return this.columnrut;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn mesColumn {
                get {
                    return this.columnmes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DigitoColumn {
                get {
                    return this.columnDigito;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NombreColumn {
                get {
                    return this.columnNombre;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RuttColumn {
                get {
                    return this.columnRutt;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Digito1Column {
                get {
                    return this.columnDigito1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdNumeroColumn {
                get {
                    return this.columnIdNumero;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Mes1Column {
                get {
                    return this.columnMes1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdTrabajadorColumn {
                get {
                    return this.columnIdTrabajador;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DiasTrabajadosColumn {
                get {
                    return this.columnDiasTrabajados;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SueldoBaseBrutoColumn {
                get {
                    return this.columnSueldoBaseBruto;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SueldoBaseColumn {
                get {
                    return this.columnSueldoBase;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MovilizacionColumn {
                get {
                    return this.columnMovilizacion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColacionColumn {
                get {
                    return this.columnColacion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GratificacionColumn {
                get {
                    return this.columnGratificacion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Horas_ExtrasColumn {
                get {
                    return this.columnHoras_Extras;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TopeRentaColumn {
                get {
                    return this.columnTopeRenta;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalRentaColumn {
                get {
                    return this.columnTotalRenta;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalAfectaImpuestoColumn {
                get {
                    return this.columnTotalAfectaImpuesto;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalCargasColumn {
                get {
                    return this.columnTotalCargas;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalInvalidezColumn {
                get {
                    return this.columnTotalInvalidez;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalMaternalesColumn {
                get {
                    return this.columnTotalMaternales;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalRetroactivasColumn {
                get {
                    return this.columnTotalRetroactivas;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalHaberesColumn {
                get {
                    return this.columnTotalHaberes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CotizacionAfpColumn {
                get {
                    return this.columnCotizacionAfp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CotizacionApvColumn {
                get {
                    return this.columnCotizacionApv;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalApvColumn {
                get {
                    return this.columnTotalApv;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CuentaAhorroColumn {
                get {
                    return this.columnCuentaAhorro;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Ley19404AfpTColumn {
                get {
                    return this.columnLey19404AfpT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Ley19404AfpEColumn {
                get {
                    return this.columnLey19404AfpE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SeguroIndemnizacionColumn {
                get {
                    return this.columnSeguroIndemnizacion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CotizacionSaludColumn {
                get {
                    return this.columnCotizacionSalud;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AdicionalIsapreColumn {
                get {
                    return this.columnAdicionalIsapre;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Ley18566Column {
                get {
                    return this.columnLey18566;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TramoImpColumn {
                get {
                    return this.columnTramoImp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ImpuestoUnicoColumn {
                get {
                    return this.columnImpuestoUnico;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalLeyesColumn {
                get {
                    return this.columnTotalLeyes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalPrevisionColumn {
                get {
                    return this.columnTotalPrevision;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SeguroCesantiaTColumn {
                get {
                    return this.columnSeguroCesantiaT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SeguroCesantiaEColumn {
                get {
                    return this.columnSeguroCesantiaE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ImpoSeguroCColumn {
                get {
                    return this.columnImpoSeguroC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ServicioIsapreColumn {
                get {
                    return this.columnServicioIsapre;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescuentoCcafColumn {
                get {
                    return this.columnDescuentoCcaf;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalDescuentoColumn {
                get {
                    return this.columnTotalDescuento;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LiquidoColumn {
                get {
                    return this.columnLiquido;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SobreGiroColumn {
                get {
                    return this.columnSobreGiro;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdUserColumn {
                get {
                    return this.columnIdUser;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TopeRentaInpColumn {
                get {
                    return this.columnTopeRentaInp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn idTrabajador1Column {
                get {
                    return this.columnidTrabajador1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TNombreColumn {
                get {
                    return this.columnTNombre;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TRutColumn {
                get {
                    return this.columnTRut;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Mes2Column {
                get {
                    return this.columnMes2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FactorIPCColumn {
                get {
                    return this.columnFactorIPC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ImptUHaberColumn {
                get {
                    return this.columnImptUHaber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RenAfeImptoActColumn {
                get {
                    return this.columnRenAfeImptoAct;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ImptoUniActColumn {
                get {
                    return this.columnImptoUniAct;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ImpTotalColumn {
                get {
                    return this.columnImpTotal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TopeRentaActColumn {
                get {
                    return this.columnTopeRentaAct;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColumnaCertificado7Column {
                get {
                    return this.columnColumnaCertificado7;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColumnaCertificado8Column {
                get {
                    return this.columnColumnaCertificado8;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SexoColumn {
                get {
                    return this.columnSexo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColumnaCertificado2Column {
                get {
                    return this.columnColumnaCertificado2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColumnaCertificado3Column {
                get {
                    return this.columnColumnaCertificado3;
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
            public CertificadosRow this[int index] {
                get {
                    return ((CertificadosRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event CertificadosRowChangeEventHandler CertificadosRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event CertificadosRowChangeEventHandler CertificadosRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event CertificadosRowChangeEventHandler CertificadosRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event CertificadosRowChangeEventHandler CertificadosRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCertificadosRow(CertificadosRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CertificadosRow AddCertificadosRow(string NombreMes, int rut, int mes, string Digito, string Nombre, int Rutt, string Digito1, string IdNumero, short Mes1, string IdTrabajador, short DiasTrabajados, int SueldoBaseBruto, int SueldoBase, int Movilizacion, int Colacion, int Gratificacion, int Horas_Extras, int TopeRenta, int TotalRenta, int TotalAfectaImpuesto, int TotalCargas, int TotalInvalidez, int TotalMaternales, int TotalRetroactivas, int TotalHaberes, int CotizacionAfp, int CotizacionApv, int TotalApv, int CuentaAhorro, int Ley19404AfpT, int Ley19404AfpE, int SeguroIndemnizacion, int CotizacionSalud, int AdicionalIsapre, int Ley18566, double TramoImp, int ImpuestoUnico, int TotalLeyes, int TotalPrevision, int SeguroCesantiaT, int SeguroCesantiaE, int ImpoSeguroC, int ServicioIsapre, int DescuentoCcaf, int TotalDescuento, int Liquido, int SobreGiro, string IdUser, int TopeRentaInp, string idTrabajador1, string TNombre, string TRut, short Mes2, double FactorIPC, int ImptUHaber, double RenAfeImptoAct, double ImptoUniAct, int ImpTotal, double TopeRentaAct, double ColumnaCertificado7, double ColumnaCertificado8, bool Sexo, int ColumnaCertificado2, int ColumnaCertificado3) {
                CertificadosRow rowCertificadosRow = ((CertificadosRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        NombreMes,
                        rut,
                        mes,
                        Digito,
                        Nombre,
                        Rutt,
                        Digito1,
                        IdNumero,
                        Mes1,
                        IdTrabajador,
                        DiasTrabajados,
                        SueldoBaseBruto,
                        SueldoBase,
                        Movilizacion,
                        Colacion,
                        Gratificacion,
                        Horas_Extras,
                        TopeRenta,
                        TotalRenta,
                        TotalAfectaImpuesto,
                        TotalCargas,
                        TotalInvalidez,
                        TotalMaternales,
                        TotalRetroactivas,
                        TotalHaberes,
                        CotizacionAfp,
                        CotizacionApv,
                        TotalApv,
                        CuentaAhorro,
                        Ley19404AfpT,
                        Ley19404AfpE,
                        SeguroIndemnizacion,
                        CotizacionSalud,
                        AdicionalIsapre,
                        Ley18566,
                        TramoImp,
                        ImpuestoUnico,
                        TotalLeyes,
                        TotalPrevision,
                        SeguroCesantiaT,
                        SeguroCesantiaE,
                        ImpoSeguroC,
                        ServicioIsapre,
                        DescuentoCcaf,
                        TotalDescuento,
                        Liquido,
                        SobreGiro,
                        IdUser,
                        TopeRentaInp,
                        idTrabajador1,
                        TNombre,
                        TRut,
                        Mes2,
                        FactorIPC,
                        ImptUHaber,
                        RenAfeImptoAct,
                        ImptoUniAct,
                        ImpTotal,
                        TopeRentaAct,
                        ColumnaCertificado7,
                        ColumnaCertificado8,
                        Sexo,
                        ColumnaCertificado2,
                        ColumnaCertificado3};
                rowCertificadosRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCertificadosRow);
                return rowCertificadosRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CertificadosDataTable cln = ((CertificadosDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CertificadosDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnNombreMes = base.Columns["NombreMes"];
                this.columnrut = base.Columns["rut"];
                this.columnmes = base.Columns["mes"];
                this.columnDigito = base.Columns["Digito"];
                this.columnNombre = base.Columns["Nombre"];
                this.columnRutt = base.Columns["Rutt"];
                this.columnDigito1 = base.Columns["Digito1"];
                this.columnIdNumero = base.Columns["IdNumero"];
                this.columnMes1 = base.Columns["Mes1"];
                this.columnIdTrabajador = base.Columns["IdTrabajador"];
                this.columnDiasTrabajados = base.Columns["DiasTrabajados"];
                this.columnSueldoBaseBruto = base.Columns["SueldoBaseBruto"];
                this.columnSueldoBase = base.Columns["SueldoBase"];
                this.columnMovilizacion = base.Columns["Movilizacion"];
                this.columnColacion = base.Columns["Colacion"];
                this.columnGratificacion = base.Columns["Gratificacion"];
                this.columnHoras_Extras = base.Columns["Horas_Extras"];
                this.columnTopeRenta = base.Columns["TopeRenta"];
                this.columnTotalRenta = base.Columns["TotalRenta"];
                this.columnTotalAfectaImpuesto = base.Columns["TotalAfectaImpuesto"];
                this.columnTotalCargas = base.Columns["TotalCargas"];
                this.columnTotalInvalidez = base.Columns["TotalInvalidez"];
                this.columnTotalMaternales = base.Columns["TotalMaternales"];
                this.columnTotalRetroactivas = base.Columns["TotalRetroactivas"];
                this.columnTotalHaberes = base.Columns["TotalHaberes"];
                this.columnCotizacionAfp = base.Columns["CotizacionAfp"];
                this.columnCotizacionApv = base.Columns["CotizacionApv"];
                this.columnTotalApv = base.Columns["TotalApv"];
                this.columnCuentaAhorro = base.Columns["CuentaAhorro"];
                this.columnLey19404AfpT = base.Columns["Ley19404AfpT"];
                this.columnLey19404AfpE = base.Columns["Ley19404AfpE"];
                this.columnSeguroIndemnizacion = base.Columns["SeguroIndemnizacion"];
                this.columnCotizacionSalud = base.Columns["CotizacionSalud"];
                this.columnAdicionalIsapre = base.Columns["AdicionalIsapre"];
                this.columnLey18566 = base.Columns["Ley18566"];
                this.columnTramoImp = base.Columns["TramoImp"];
                this.columnImpuestoUnico = base.Columns["ImpuestoUnico"];
                this.columnTotalLeyes = base.Columns["TotalLeyes"];
                this.columnTotalPrevision = base.Columns["TotalPrevision"];
                this.columnSeguroCesantiaT = base.Columns["SeguroCesantiaT"];
                this.columnSeguroCesantiaE = base.Columns["SeguroCesantiaE"];
                this.columnImpoSeguroC = base.Columns["ImpoSeguroC"];
                this.columnServicioIsapre = base.Columns["ServicioIsapre"];
                this.columnDescuentoCcaf = base.Columns["DescuentoCcaf"];
                this.columnTotalDescuento = base.Columns["TotalDescuento"];
                this.columnLiquido = base.Columns["Liquido"];
                this.columnSobreGiro = base.Columns["SobreGiro"];
                this.columnIdUser = base.Columns["IdUser"];
                this.columnTopeRentaInp = base.Columns["TopeRentaInp"];
                this.columnidTrabajador1 = base.Columns["idTrabajador1"];
                this.columnTNombre = base.Columns["TNombre"];
                this.columnTRut = base.Columns["TRut"];
                this.columnMes2 = base.Columns["Mes2"];
                this.columnFactorIPC = base.Columns["FactorIPC"];
                this.columnImptUHaber = base.Columns["ImptUHaber"];
                this.columnRenAfeImptoAct = base.Columns["RenAfeImptoAct"];
                this.columnImptoUniAct = base.Columns["ImptoUniAct"];
                this.columnImpTotal = base.Columns["ImpTotal"];
                this.columnTopeRentaAct = base.Columns["TopeRentaAct"];
                this.columnColumnaCertificado7 = base.Columns["ColumnaCertificado7"];
                this.columnColumnaCertificado8 = base.Columns["ColumnaCertificado8"];
                this.columnSexo = base.Columns["Sexo"];
                this.columnColumnaCertificado2 = base.Columns["ColumnaCertificado2"];
                this.columnColumnaCertificado3 = base.Columns["ColumnaCertificado3"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnNombreMes = new global::System.Data.DataColumn("NombreMes", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNombreMes);
                this.columnrut = new global::System.Data.DataColumn("rut", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrut);
                this.columnmes = new global::System.Data.DataColumn("mes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmes);
                this.columnDigito = new global::System.Data.DataColumn("Digito", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDigito);
                this.columnNombre = new global::System.Data.DataColumn("Nombre", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNombre);
                this.columnRutt = new global::System.Data.DataColumn("Rutt", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRutt);
                this.columnDigito1 = new global::System.Data.DataColumn("Digito1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDigito1);
                this.columnIdNumero = new global::System.Data.DataColumn("IdNumero", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdNumero);
                this.columnMes1 = new global::System.Data.DataColumn("Mes1", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMes1);
                this.columnIdTrabajador = new global::System.Data.DataColumn("IdTrabajador", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdTrabajador);
                this.columnDiasTrabajados = new global::System.Data.DataColumn("DiasTrabajados", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiasTrabajados);
                this.columnSueldoBaseBruto = new global::System.Data.DataColumn("SueldoBaseBruto", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSueldoBaseBruto);
                this.columnSueldoBase = new global::System.Data.DataColumn("SueldoBase", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSueldoBase);
                this.columnMovilizacion = new global::System.Data.DataColumn("Movilizacion", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMovilizacion);
                this.columnColacion = new global::System.Data.DataColumn("Colacion", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColacion);
                this.columnGratificacion = new global::System.Data.DataColumn("Gratificacion", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGratificacion);
                this.columnHoras_Extras = new global::System.Data.DataColumn("Horas_Extras", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHoras_Extras);
                this.columnTopeRenta = new global::System.Data.DataColumn("TopeRenta", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTopeRenta);
                this.columnTotalRenta = new global::System.Data.DataColumn("TotalRenta", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalRenta);
                this.columnTotalAfectaImpuesto = new global::System.Data.DataColumn("TotalAfectaImpuesto", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalAfectaImpuesto);
                this.columnTotalCargas = new global::System.Data.DataColumn("TotalCargas", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalCargas);
                this.columnTotalInvalidez = new global::System.Data.DataColumn("TotalInvalidez", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalInvalidez);
                this.columnTotalMaternales = new global::System.Data.DataColumn("TotalMaternales", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalMaternales);
                this.columnTotalRetroactivas = new global::System.Data.DataColumn("TotalRetroactivas", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalRetroactivas);
                this.columnTotalHaberes = new global::System.Data.DataColumn("TotalHaberes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalHaberes);
                this.columnCotizacionAfp = new global::System.Data.DataColumn("CotizacionAfp", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCotizacionAfp);
                this.columnCotizacionApv = new global::System.Data.DataColumn("CotizacionApv", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCotizacionApv);
                this.columnTotalApv = new global::System.Data.DataColumn("TotalApv", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalApv);
                this.columnCuentaAhorro = new global::System.Data.DataColumn("CuentaAhorro", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCuentaAhorro);
                this.columnLey19404AfpT = new global::System.Data.DataColumn("Ley19404AfpT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLey19404AfpT);
                this.columnLey19404AfpE = new global::System.Data.DataColumn("Ley19404AfpE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLey19404AfpE);
                this.columnSeguroIndemnizacion = new global::System.Data.DataColumn("SeguroIndemnizacion", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSeguroIndemnizacion);
                this.columnCotizacionSalud = new global::System.Data.DataColumn("CotizacionSalud", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCotizacionSalud);
                this.columnAdicionalIsapre = new global::System.Data.DataColumn("AdicionalIsapre", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdicionalIsapre);
                this.columnLey18566 = new global::System.Data.DataColumn("Ley18566", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLey18566);
                this.columnTramoImp = new global::System.Data.DataColumn("TramoImp", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTramoImp);
                this.columnImpuestoUnico = new global::System.Data.DataColumn("ImpuestoUnico", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpuestoUnico);
                this.columnTotalLeyes = new global::System.Data.DataColumn("TotalLeyes", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalLeyes);
                this.columnTotalPrevision = new global::System.Data.DataColumn("TotalPrevision", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalPrevision);
                this.columnSeguroCesantiaT = new global::System.Data.DataColumn("SeguroCesantiaT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSeguroCesantiaT);
                this.columnSeguroCesantiaE = new global::System.Data.DataColumn("SeguroCesantiaE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSeguroCesantiaE);
                this.columnImpoSeguroC = new global::System.Data.DataColumn("ImpoSeguroC", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpoSeguroC);
                this.columnServicioIsapre = new global::System.Data.DataColumn("ServicioIsapre", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServicioIsapre);
                this.columnDescuentoCcaf = new global::System.Data.DataColumn("DescuentoCcaf", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescuentoCcaf);
                this.columnTotalDescuento = new global::System.Data.DataColumn("TotalDescuento", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalDescuento);
                this.columnLiquido = new global::System.Data.DataColumn("Liquido", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLiquido);
                this.columnSobreGiro = new global::System.Data.DataColumn("SobreGiro", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSobreGiro);
                this.columnIdUser = new global::System.Data.DataColumn("IdUser", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdUser);
                this.columnTopeRentaInp = new global::System.Data.DataColumn("TopeRentaInp", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTopeRentaInp);
                this.columnidTrabajador1 = new global::System.Data.DataColumn("idTrabajador1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnidTrabajador1);
                this.columnTNombre = new global::System.Data.DataColumn("TNombre", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTNombre);
                this.columnTRut = new global::System.Data.DataColumn("TRut", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRut);
                this.columnMes2 = new global::System.Data.DataColumn("Mes2", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMes2);
                this.columnFactorIPC = new global::System.Data.DataColumn("FactorIPC", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFactorIPC);
                this.columnImptUHaber = new global::System.Data.DataColumn("ImptUHaber", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImptUHaber);
                this.columnRenAfeImptoAct = new global::System.Data.DataColumn("RenAfeImptoAct", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRenAfeImptoAct);
                this.columnImptoUniAct = new global::System.Data.DataColumn("ImptoUniAct", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImptoUniAct);
                this.columnImpTotal = new global::System.Data.DataColumn("ImpTotal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnImpTotal);
                this.columnTopeRentaAct = new global::System.Data.DataColumn("TopeRentaAct", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTopeRentaAct);
                this.columnColumnaCertificado7 = new global::System.Data.DataColumn("ColumnaCertificado7", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColumnaCertificado7);
                this.columnColumnaCertificado8 = new global::System.Data.DataColumn("ColumnaCertificado8", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColumnaCertificado8);
                this.columnSexo = new global::System.Data.DataColumn("Sexo", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSexo);
                this.columnColumnaCertificado2 = new global::System.Data.DataColumn("ColumnaCertificado2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColumnaCertificado2);
                this.columnColumnaCertificado3 = new global::System.Data.DataColumn("ColumnaCertificado3", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColumnaCertificado3);
                this.columnNombreMes.ReadOnly = true;
                this.columnrut.ReadOnly = true;
                this.columnmes.ReadOnly = true;
                this.columnDigito.ReadOnly = true;
                this.columnNombre.ReadOnly = true;
                this.columnRutt.ReadOnly = true;
                this.columnDigito1.ReadOnly = true;
                this.columnIdNumero.ReadOnly = true;
                this.columnMes1.ReadOnly = true;
                this.columnIdTrabajador.ReadOnly = true;
                this.columnDiasTrabajados.ReadOnly = true;
                this.columnSueldoBaseBruto.ReadOnly = true;
                this.columnSueldoBase.ReadOnly = true;
                this.columnMovilizacion.ReadOnly = true;
                this.columnColacion.ReadOnly = true;
                this.columnGratificacion.ReadOnly = true;
                this.columnHoras_Extras.ReadOnly = true;
                this.columnTopeRenta.ReadOnly = true;
                this.columnTotalRenta.ReadOnly = true;
                this.columnTotalAfectaImpuesto.ReadOnly = true;
                this.columnTotalCargas.ReadOnly = true;
                this.columnTotalInvalidez.ReadOnly = true;
                this.columnTotalMaternales.ReadOnly = true;
                this.columnTotalRetroactivas.ReadOnly = true;
                this.columnTotalHaberes.ReadOnly = true;
                this.columnCotizacionAfp.ReadOnly = true;
                this.columnCotizacionApv.ReadOnly = true;
                this.columnTotalApv.ReadOnly = true;
                this.columnCuentaAhorro.ReadOnly = true;
                this.columnLey19404AfpT.ReadOnly = true;
                this.columnLey19404AfpE.ReadOnly = true;
                this.columnSeguroIndemnizacion.ReadOnly = true;
                this.columnCotizacionSalud.ReadOnly = true;
                this.columnAdicionalIsapre.ReadOnly = true;
                this.columnLey18566.ReadOnly = true;
                this.columnTramoImp.ReadOnly = true;
                this.columnImpuestoUnico.ReadOnly = true;
                this.columnTotalLeyes.ReadOnly = true;
                this.columnTotalPrevision.ReadOnly = true;
                this.columnSeguroCesantiaT.ReadOnly = true;
                this.columnSeguroCesantiaE.ReadOnly = true;
                this.columnImpoSeguroC.ReadOnly = true;
                this.columnServicioIsapre.ReadOnly = true;
                this.columnDescuentoCcaf.ReadOnly = true;
                this.columnTotalDescuento.ReadOnly = true;
                this.columnLiquido.ReadOnly = true;
                this.columnSobreGiro.ReadOnly = true;
                this.columnIdUser.ReadOnly = true;
                this.columnTopeRentaInp.ReadOnly = true;
                this.columnidTrabajador1.ReadOnly = true;
                this.columnTNombre.ReadOnly = true;
                this.columnTRut.ReadOnly = true;
                this.columnMes2.ReadOnly = true;
                this.columnFactorIPC.ReadOnly = true;
                this.columnImptUHaber.ReadOnly = true;
                this.columnRenAfeImptoAct.ReadOnly = true;
                this.columnImptoUniAct.ReadOnly = true;
                this.columnImpTotal.ReadOnly = true;
                this.columnTopeRentaAct.ReadOnly = true;
                this.columnColumnaCertificado7.ReadOnly = true;
                this.columnColumnaCertificado8.ReadOnly = true;
                this.columnSexo.ReadOnly = true;
                this.columnColumnaCertificado2.ReadOnly = true;
                this.columnColumnaCertificado3.ReadOnly = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CertificadosRow NewCertificadosRow() {
                return ((CertificadosRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CertificadosRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CertificadosRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CertificadosRowChanged != null)) {
                    this.CertificadosRowChanged(this, new CertificadosRowChangeEvent(((CertificadosRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CertificadosRowChanging != null)) {
                    this.CertificadosRowChanging(this, new CertificadosRowChangeEvent(((CertificadosRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CertificadosRowDeleted != null)) {
                    this.CertificadosRowDeleted(this, new CertificadosRowChangeEvent(((CertificadosRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CertificadosRowDeleting != null)) {
                    this.CertificadosRowDeleting(this, new CertificadosRowChangeEvent(((CertificadosRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCertificadosRow(CertificadosRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSCertificadosSueldoExcel ds = new DSCertificadosSueldoExcel();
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
                attribute2.FixedValue = "CertificadosDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CertificadosRow : global::System.Data.DataRow {
            private CertificadosDataTable tableCertificados;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CertificadosRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCertificados = ((CertificadosDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NombreMes {
                get {
                    try {
                        return ((string)(this[this.tableCertificados.NombreMesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'NombreMes\' de la tabla \'Certificados\' es DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableCertificados.NombreMesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int rut {
                get {
                    try {
                        return ((int)(this[this.tableCertificados.rutColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'rut\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.rutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int mes {
                get {
                    try {
                        return ((int)(this[this.tableCertificados.mesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'mes\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.mesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Digito {
                get {
                    try {
                        return ((string)(this[this.tableCertificados.DigitoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Digito\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.DigitoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Nombre {
                get {
                    try {
                        return ((string)(this[this.tableCertificados.NombreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Nombre\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.NombreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Rutt {
                get {
                    if ((this.IsRuttNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.RuttColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.RuttColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Digito1 {
                get {
                    try {
                        return ((string)(this[this.tableCertificados.Digito1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Digito1\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.Digito1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IdNumero {
                get {
                    if ((this.IsIdNumeroNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableCertificados.IdNumeroColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.IdNumeroColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short Mes1 {
                get {
                    try {
                        return ((short)(this[this.tableCertificados.Mes1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Mes1\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.Mes1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IdTrabajador {
                get {
                    try {
                        return ((string)(this[this.tableCertificados.IdTrabajadorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'IdTrabajador\' de la tabla \'Certificados\' es DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableCertificados.IdTrabajadorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DiasTrabajados {
                get {
                    try {
                        return ((short)(this[this.tableCertificados.DiasTrabajadosColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'DiasTrabajados\' de la tabla \'Certificados\' es DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.DiasTrabajadosColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SueldoBaseBruto {
                get {
                    try {
                        return ((int)(this[this.tableCertificados.SueldoBaseBrutoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'SueldoBaseBruto\' de la tabla \'Certificados\' es D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.SueldoBaseBrutoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SueldoBase {
                get {
                    try {
                        return ((int)(this[this.tableCertificados.SueldoBaseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'SueldoBase\' de la tabla \'Certificados\' es DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableCertificados.SueldoBaseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Movilizacion {
                get {
                    try {
                        return ((int)(this[this.tableCertificados.MovilizacionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Movilizacion\' de la tabla \'Certificados\' es DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableCertificados.MovilizacionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Colacion {
                get {
                    try {
                        return ((int)(this[this.tableCertificados.ColacionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Colacion\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.ColacionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Gratificacion {
                get {
                    try {
                        return ((int)(this[this.tableCertificados.GratificacionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Gratificacion\' de la tabla \'Certificados\' es DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableCertificados.GratificacionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Horas_Extras {
                get {
                    try {
                        return ((int)(this[this.tableCertificados.Horas_ExtrasColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Horas_Extras\' de la tabla \'Certificados\' es DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableCertificados.Horas_ExtrasColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TopeRenta {
                get {
                    if ((this.IsTopeRentaNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TopeRentaColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TopeRentaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalRenta {
                get {
                    if ((this.IsTotalRentaNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalRentaColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalRentaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalAfectaImpuesto {
                get {
                    if ((this.IsTotalAfectaImpuestoNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalAfectaImpuestoColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalAfectaImpuestoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalCargas {
                get {
                    if ((this.IsTotalCargasNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalCargasColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalCargasColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalInvalidez {
                get {
                    if ((this.IsTotalInvalidezNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalInvalidezColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalInvalidezColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalMaternales {
                get {
                    if ((this.IsTotalMaternalesNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalMaternalesColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalMaternalesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalRetroactivas {
                get {
                    if ((this.IsTotalRetroactivasNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalRetroactivasColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalRetroactivasColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalHaberes {
                get {
                    if ((this.IsTotalHaberesNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalHaberesColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalHaberesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CotizacionAfp {
                get {
                    if ((this.IsCotizacionAfpNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.CotizacionAfpColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.CotizacionAfpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CotizacionApv {
                get {
                    if ((this.IsCotizacionApvNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.CotizacionApvColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.CotizacionApvColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalApv {
                get {
                    if ((this.IsTotalApvNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalApvColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalApvColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CuentaAhorro {
                get {
                    if ((this.IsCuentaAhorroNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.CuentaAhorroColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.CuentaAhorroColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Ley19404AfpT {
                get {
                    if ((this.IsLey19404AfpTNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.Ley19404AfpTColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.Ley19404AfpTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Ley19404AfpE {
                get {
                    if ((this.IsLey19404AfpENull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.Ley19404AfpEColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.Ley19404AfpEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SeguroIndemnizacion {
                get {
                    if ((this.IsSeguroIndemnizacionNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.SeguroIndemnizacionColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.SeguroIndemnizacionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CotizacionSalud {
                get {
                    if ((this.IsCotizacionSaludNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.CotizacionSaludColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.CotizacionSaludColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AdicionalIsapre {
                get {
                    if ((this.IsAdicionalIsapreNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.AdicionalIsapreColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.AdicionalIsapreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Ley18566 {
                get {
                    if ((this.IsLey18566Null() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.Ley18566Column]));
                    }
                }
                set {
                    this[this.tableCertificados.Ley18566Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TramoImp {
                get {
                    if ((this.IsTramoImpNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((double)(this[this.tableCertificados.TramoImpColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TramoImpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImpuestoUnico {
                get {
                    if ((this.IsImpuestoUnicoNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.ImpuestoUnicoColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.ImpuestoUnicoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalLeyes {
                get {
                    if ((this.IsTotalLeyesNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalLeyesColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalLeyesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalPrevision {
                get {
                    if ((this.IsTotalPrevisionNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalPrevisionColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalPrevisionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SeguroCesantiaT {
                get {
                    if ((this.IsSeguroCesantiaTNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.SeguroCesantiaTColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.SeguroCesantiaTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SeguroCesantiaE {
                get {
                    if ((this.IsSeguroCesantiaENull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.SeguroCesantiaEColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.SeguroCesantiaEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImpoSeguroC {
                get {
                    if ((this.IsImpoSeguroCNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.ImpoSeguroCColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.ImpoSeguroCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServicioIsapre {
                get {
                    if ((this.IsServicioIsapreNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.ServicioIsapreColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.ServicioIsapreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DescuentoCcaf {
                get {
                    if ((this.IsDescuentoCcafNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.DescuentoCcafColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.DescuentoCcafColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalDescuento {
                get {
                    if ((this.IsTotalDescuentoNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TotalDescuentoColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TotalDescuentoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Liquido {
                get {
                    if ((this.IsLiquidoNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.LiquidoColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.LiquidoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SobreGiro {
                get {
                    if ((this.IsSobreGiroNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.SobreGiroColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.SobreGiroColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IdUser {
                get {
                    try {
                        return ((string)(this[this.tableCertificados.IdUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'IdUser\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.IdUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TopeRentaInp {
                get {
                    if ((this.IsTopeRentaInpNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.TopeRentaInpColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TopeRentaInpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string idTrabajador1 {
                get {
                    try {
                        return ((string)(this[this.tableCertificados.idTrabajador1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'idTrabajador1\' de la tabla \'Certificados\' es DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableCertificados.idTrabajador1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TNombre {
                get {
                    try {
                        return ((string)(this[this.tableCertificados.TNombreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'TNombre\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.TNombreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TRut {
                get {
                    try {
                        return ((string)(this[this.tableCertificados.TRutColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'TRut\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.TRutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short Mes2 {
                get {
                    try {
                        return ((short)(this[this.tableCertificados.Mes2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Mes2\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.Mes2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FactorIPC {
                get {
                    if ((this.IsFactorIPCNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((double)(this[this.tableCertificados.FactorIPCColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.FactorIPCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImptUHaber {
                get {
                    if ((this.IsImptUHaberNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.ImptUHaberColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.ImptUHaberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RenAfeImptoAct {
                get {
                    if ((this.IsRenAfeImptoActNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((double)(this[this.tableCertificados.RenAfeImptoActColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.RenAfeImptoActColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ImptoUniAct {
                get {
                    if ((this.IsImptoUniActNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((double)(this[this.tableCertificados.ImptoUniActColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.ImptoUniActColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ImpTotal {
                get {
                    if ((this.IsImpTotalNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.ImpTotalColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.ImpTotalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TopeRentaAct {
                get {
                    if ((this.IsTopeRentaActNull() == true)) {
                        return 0;
                    }
                    else {
                        return ((double)(this[this.tableCertificados.TopeRentaActColumn]));
                    }
                }
                set {
                    this[this.tableCertificados.TopeRentaActColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ColumnaCertificado7 {
                get {
                    if ((this.IsColumnaCertificado7Null() == true)) {
                        return 0;
                    }
                    else {
                        return ((double)(this[this.tableCertificados.ColumnaCertificado7Column]));
                    }
                }
                set {
                    this[this.tableCertificados.ColumnaCertificado7Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ColumnaCertificado8 {
                get {
                    if ((this.IsColumnaCertificado8Null() == true)) {
                        return 0;
                    }
                    else {
                        return ((double)(this[this.tableCertificados.ColumnaCertificado8Column]));
                    }
                }
                set {
                    this[this.tableCertificados.ColumnaCertificado8Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Sexo {
                get {
                    try {
                        return ((bool)(this[this.tableCertificados.SexoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("El valor de la columna \'Sexo\' de la tabla \'Certificados\' es DBNull.", e);
                    }
                }
                set {
                    this[this.tableCertificados.SexoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ColumnaCertificado2 {
                get {
                    if ((this.IsColumnaCertificado2Null() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.ColumnaCertificado2Column]));
                    }
                }
                set {
                    this[this.tableCertificados.ColumnaCertificado2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ColumnaCertificado3 {
                get {
                    if ((this.IsColumnaCertificado3Null() == true)) {
                        return 0;
                    }
                    else {
                        return ((int)(this[this.tableCertificados.ColumnaCertificado3Column]));
                    }
                }
                set {
                    this[this.tableCertificados.ColumnaCertificado3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNombreMesNull() {
                return this.IsNull(this.tableCertificados.NombreMesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNombreMesNull() {
                this[this.tableCertificados.NombreMesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsrutNull() {
                return this.IsNull(this.tableCertificados.rutColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetrutNull() {
                this[this.tableCertificados.rutColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmesNull() {
                return this.IsNull(this.tableCertificados.mesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmesNull() {
                this[this.tableCertificados.mesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDigitoNull() {
                return this.IsNull(this.tableCertificados.DigitoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDigitoNull() {
                this[this.tableCertificados.DigitoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNombreNull() {
                return this.IsNull(this.tableCertificados.NombreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNombreNull() {
                this[this.tableCertificados.NombreColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRuttNull() {
                return this.IsNull(this.tableCertificados.RuttColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRuttNull() {
                this[this.tableCertificados.RuttColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDigito1Null() {
                return this.IsNull(this.tableCertificados.Digito1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDigito1Null() {
                this[this.tableCertificados.Digito1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdNumeroNull() {
                return this.IsNull(this.tableCertificados.IdNumeroColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdNumeroNull() {
                this[this.tableCertificados.IdNumeroColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMes1Null() {
                return this.IsNull(this.tableCertificados.Mes1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMes1Null() {
                this[this.tableCertificados.Mes1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdTrabajadorNull() {
                return this.IsNull(this.tableCertificados.IdTrabajadorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdTrabajadorNull() {
                this[this.tableCertificados.IdTrabajadorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiasTrabajadosNull() {
                return this.IsNull(this.tableCertificados.DiasTrabajadosColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDiasTrabajadosNull() {
                this[this.tableCertificados.DiasTrabajadosColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSueldoBaseBrutoNull() {
                return this.IsNull(this.tableCertificados.SueldoBaseBrutoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSueldoBaseBrutoNull() {
                this[this.tableCertificados.SueldoBaseBrutoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSueldoBaseNull() {
                return this.IsNull(this.tableCertificados.SueldoBaseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSueldoBaseNull() {
                this[this.tableCertificados.SueldoBaseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMovilizacionNull() {
                return this.IsNull(this.tableCertificados.MovilizacionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMovilizacionNull() {
                this[this.tableCertificados.MovilizacionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsColacionNull() {
                return this.IsNull(this.tableCertificados.ColacionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetColacionNull() {
                this[this.tableCertificados.ColacionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGratificacionNull() {
                return this.IsNull(this.tableCertificados.GratificacionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGratificacionNull() {
                this[this.tableCertificados.GratificacionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoras_ExtrasNull() {
                return this.IsNull(this.tableCertificados.Horas_ExtrasColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoras_ExtrasNull() {
                this[this.tableCertificados.Horas_ExtrasColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTopeRentaNull() {
                return this.IsNull(this.tableCertificados.TopeRentaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTopeRentaNull() {
                this[this.tableCertificados.TopeRentaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalRentaNull() {
                return this.IsNull(this.tableCertificados.TotalRentaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalRentaNull() {
                this[this.tableCertificados.TotalRentaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalAfectaImpuestoNull() {
                return this.IsNull(this.tableCertificados.TotalAfectaImpuestoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalAfectaImpuestoNull() {
                this[this.tableCertificados.TotalAfectaImpuestoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalCargasNull() {
                return this.IsNull(this.tableCertificados.TotalCargasColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalCargasNull() {
                this[this.tableCertificados.TotalCargasColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalInvalidezNull() {
                return this.IsNull(this.tableCertificados.TotalInvalidezColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalInvalidezNull() {
                this[this.tableCertificados.TotalInvalidezColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalMaternalesNull() {
                return this.IsNull(this.tableCertificados.TotalMaternalesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalMaternalesNull() {
                this[this.tableCertificados.TotalMaternalesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalRetroactivasNull() {
                return this.IsNull(this.tableCertificados.TotalRetroactivasColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalRetroactivasNull() {
                this[this.tableCertificados.TotalRetroactivasColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalHaberesNull() {
                return this.IsNull(this.tableCertificados.TotalHaberesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalHaberesNull() {
                this[this.tableCertificados.TotalHaberesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCotizacionAfpNull() {
                return this.IsNull(this.tableCertificados.CotizacionAfpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCotizacionAfpNull() {
                this[this.tableCertificados.CotizacionAfpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCotizacionApvNull() {
                return this.IsNull(this.tableCertificados.CotizacionApvColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCotizacionApvNull() {
                this[this.tableCertificados.CotizacionApvColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalApvNull() {
                return this.IsNull(this.tableCertificados.TotalApvColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalApvNull() {
                this[this.tableCertificados.TotalApvColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCuentaAhorroNull() {
                return this.IsNull(this.tableCertificados.CuentaAhorroColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCuentaAhorroNull() {
                this[this.tableCertificados.CuentaAhorroColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLey19404AfpTNull() {
                return this.IsNull(this.tableCertificados.Ley19404AfpTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLey19404AfpTNull() {
                this[this.tableCertificados.Ley19404AfpTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLey19404AfpENull() {
                return this.IsNull(this.tableCertificados.Ley19404AfpEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLey19404AfpENull() {
                this[this.tableCertificados.Ley19404AfpEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSeguroIndemnizacionNull() {
                return this.IsNull(this.tableCertificados.SeguroIndemnizacionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSeguroIndemnizacionNull() {
                this[this.tableCertificados.SeguroIndemnizacionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCotizacionSaludNull() {
                return this.IsNull(this.tableCertificados.CotizacionSaludColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCotizacionSaludNull() {
                this[this.tableCertificados.CotizacionSaludColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAdicionalIsapreNull() {
                return this.IsNull(this.tableCertificados.AdicionalIsapreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAdicionalIsapreNull() {
                this[this.tableCertificados.AdicionalIsapreColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLey18566Null() {
                return this.IsNull(this.tableCertificados.Ley18566Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLey18566Null() {
                this[this.tableCertificados.Ley18566Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTramoImpNull() {
                return this.IsNull(this.tableCertificados.TramoImpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTramoImpNull() {
                this[this.tableCertificados.TramoImpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImpuestoUnicoNull() {
                return this.IsNull(this.tableCertificados.ImpuestoUnicoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImpuestoUnicoNull() {
                this[this.tableCertificados.ImpuestoUnicoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalLeyesNull() {
                return this.IsNull(this.tableCertificados.TotalLeyesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalLeyesNull() {
                this[this.tableCertificados.TotalLeyesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalPrevisionNull() {
                return this.IsNull(this.tableCertificados.TotalPrevisionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalPrevisionNull() {
                this[this.tableCertificados.TotalPrevisionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSeguroCesantiaTNull() {
                return this.IsNull(this.tableCertificados.SeguroCesantiaTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSeguroCesantiaTNull() {
                this[this.tableCertificados.SeguroCesantiaTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSeguroCesantiaENull() {
                return this.IsNull(this.tableCertificados.SeguroCesantiaEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSeguroCesantiaENull() {
                this[this.tableCertificados.SeguroCesantiaEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImpoSeguroCNull() {
                return this.IsNull(this.tableCertificados.ImpoSeguroCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImpoSeguroCNull() {
                this[this.tableCertificados.ImpoSeguroCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsServicioIsapreNull() {
                return this.IsNull(this.tableCertificados.ServicioIsapreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetServicioIsapreNull() {
                this[this.tableCertificados.ServicioIsapreColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescuentoCcafNull() {
                return this.IsNull(this.tableCertificados.DescuentoCcafColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescuentoCcafNull() {
                this[this.tableCertificados.DescuentoCcafColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalDescuentoNull() {
                return this.IsNull(this.tableCertificados.TotalDescuentoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalDescuentoNull() {
                this[this.tableCertificados.TotalDescuentoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLiquidoNull() {
                return this.IsNull(this.tableCertificados.LiquidoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLiquidoNull() {
                this[this.tableCertificados.LiquidoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSobreGiroNull() {
                return this.IsNull(this.tableCertificados.SobreGiroColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSobreGiroNull() {
                this[this.tableCertificados.SobreGiroColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdUserNull() {
                return this.IsNull(this.tableCertificados.IdUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdUserNull() {
                this[this.tableCertificados.IdUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTopeRentaInpNull() {
                return this.IsNull(this.tableCertificados.TopeRentaInpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTopeRentaInpNull() {
                this[this.tableCertificados.TopeRentaInpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsidTrabajador1Null() {
                return this.IsNull(this.tableCertificados.idTrabajador1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetidTrabajador1Null() {
                this[this.tableCertificados.idTrabajador1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTNombreNull() {
                return this.IsNull(this.tableCertificados.TNombreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTNombreNull() {
                this[this.tableCertificados.TNombreColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRutNull() {
                return this.IsNull(this.tableCertificados.TRutColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRutNull() {
                this[this.tableCertificados.TRutColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMes2Null() {
                return this.IsNull(this.tableCertificados.Mes2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMes2Null() {
                this[this.tableCertificados.Mes2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFactorIPCNull() {
                return this.IsNull(this.tableCertificados.FactorIPCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFactorIPCNull() {
                this[this.tableCertificados.FactorIPCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImptUHaberNull() {
                return this.IsNull(this.tableCertificados.ImptUHaberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImptUHaberNull() {
                this[this.tableCertificados.ImptUHaberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRenAfeImptoActNull() {
                return this.IsNull(this.tableCertificados.RenAfeImptoActColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRenAfeImptoActNull() {
                this[this.tableCertificados.RenAfeImptoActColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImptoUniActNull() {
                return this.IsNull(this.tableCertificados.ImptoUniActColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImptoUniActNull() {
                this[this.tableCertificados.ImptoUniActColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImpTotalNull() {
                return this.IsNull(this.tableCertificados.ImpTotalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImpTotalNull() {
                this[this.tableCertificados.ImpTotalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTopeRentaActNull() {
                return this.IsNull(this.tableCertificados.TopeRentaActColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTopeRentaActNull() {
                this[this.tableCertificados.TopeRentaActColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsColumnaCertificado7Null() {
                return this.IsNull(this.tableCertificados.ColumnaCertificado7Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetColumnaCertificado7Null() {
                this[this.tableCertificados.ColumnaCertificado7Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsColumnaCertificado8Null() {
                return this.IsNull(this.tableCertificados.ColumnaCertificado8Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetColumnaCertificado8Null() {
                this[this.tableCertificados.ColumnaCertificado8Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSexoNull() {
                return this.IsNull(this.tableCertificados.SexoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSexoNull() {
                this[this.tableCertificados.SexoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsColumnaCertificado2Null() {
                return this.IsNull(this.tableCertificados.ColumnaCertificado2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetColumnaCertificado2Null() {
                this[this.tableCertificados.ColumnaCertificado2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsColumnaCertificado3Null() {
                return this.IsNull(this.tableCertificados.ColumnaCertificado3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetColumnaCertificado3Null() {
                this[this.tableCertificados.ColumnaCertificado3Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CertificadosRowChangeEvent : global::System.EventArgs {
            
            private CertificadosRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CertificadosRowChangeEvent(CertificadosRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CertificadosRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void CertificadosRowChangeEventHandler(object sender, CertificadosRowChangeEvent e);
    }
}

#pragma warning restore 1591
