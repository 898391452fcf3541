/*
 * Builds a PDF "vacation provision" listing with iTextSharp and writes it to the file named by
 * FileOut. CreateReport reads the rows of the first table of DataSource in order. It writes a unit
 * header or cost-center header whenever that name differs from the previous row, one detail line
 * for the first of each run of rows with the same worker id, and footer totals when the next row
 * changes cost center or unit. It ends with a grand total. Grouping only compares neighbouring
 * rows, so rows are expected to be ordered by unit, cost center and worker. DataSource,
 * DataSourceEmpresa, DataSourceEmpresaGeneral, FileOut and UserName are read during CreateReport,
 * and the page counters are instance fields whose values carry across calls on the same instance.
 */
using System;
using System.Data;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Remuneraciones.DataSetFT;

namespace DrateRix.Reportes
{
    public class rptListadoProvisionVacaciones
    {
        /// <summary>
        /// Page-break threshold checked once per data row in CreateReport; each group header,
        /// detail line and footer adds one to RowPrinted whatever its real height, while page
        /// header tables add nothing.
        /// </summary>
        const int MAX_ROW_PAGE = 68;

        /// <summary>
        /// Running sums for one grouping level. CreateReport keeps three of them (unit, cost
        /// center, general) and replaces the unit and cost-center ones with fresh instances right
        /// after their footer is written.
        /// </summary>
        public class Totales
        {
            private double _TotDiaDevHab = 0;
            private double _TotDiasDevInh = 0;
            private double _TotSueldo = 0;
            private double _Provision = 0;

            public Totales()
            {

            }

            public double TotDiaDevHab
            {
                get { return _TotDiaDevHab; }
                set { _TotDiaDevHab = value; }
            }

            public double TotDiasDevInh
            {
                get { return _TotDiasDevInh; }
                set { _TotDiasDevInh = value; }
            }

            public double TotSueldo
            {
                get { return _TotSueldo; }
                set { _TotSueldo = value; }
            }

            public double Provision
            {
                get { return _Provision; }
                set { _Provision = value; }
            }
        }

        /// <summary>
        /// CreateReport casts this to DSListadoProvisionVacaciones and its first table's rows to
        /// the typed row class, so any other DataSet type makes the cast throw.
        /// </summary>
        private DataSet _dataSource;
        private Remuneraciones.DataSetFT.DSEmpresa _dataSourceEmpresa;
        private Remuneraciones.DataSetFT.DSEmpresaGeneral _dataSourceEmpresaGeneral;
        private string _fileOut;

        private string _ano;
        private string _UserName;



        // Properties

        public DataSet DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        public Remuneraciones.DataSetFT.DSEmpresa DataSourceEmpresa
        {
            get { return _dataSourceEmpresa; }
            set { _dataSourceEmpresa = value; }
        }

        public Remuneraciones.DataSetFT.DSEmpresaGeneral DataSourceEmpresaGeneral
        {
            get { return _dataSourceEmpresaGeneral; }
            set { _dataSourceEmpresaGeneral = value; }
        }

        public string FileOut
        {
            get { return _fileOut; }
            set { _fileOut = value; }
        }

        public string Ano
        {
            get { return _ano; }
            set { _ano = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        // Fonts

        private iTextSharp.text.Font fntTblDetail = FontFactory.GetFont(FontFactory.HELVETICA, 7, iTextSharp.text.Font.NORMAL);
        private iTextSharp.text.Font fntTblFooter = FontFactory.GetFont(FontFactory.HELVETICA, 7, iTextSharp.text.Font.BOLD);
        private iTextSharp.text.Font fntTblHeader = FontFactory.GetFont(FontFactory.HELVETICA, 7, iTextSharp.text.Font.BOLD);
        private iTextSharp.text.Font fntTitle = FontFactory.GetFont(FontFactory.HELVETICA, 6, iTextSharp.text.Font.BOLD);
        private iTextSharp.text.Font fntTitleTbl = FontFactory.GetFont(FontFactory.HELVETICA, 6, iTextSharp.text.Font.BOLD);
        private iTextSharp.text.Font font_title = FontFactory.GetFont(FontFactory.HELVETICA, 10, iTextSharp.text.Font.BOLD);

        // Variable de página

        int RowPrinted = 0;
        /// <summary>
        /// Printed by PageHeader and incremented just before every PageHeader call except the
        /// first, on both unit breaks and row-count breaks.
        /// </summary>
        int NumberPage = 1;

        // Constructor

        public rptListadoProvisionVacaciones()
        {
        }

        // Methods

        private void PageHeader(Document document, string Fecha)
        {

            // Only the first row of each company table is used; an empty table makes this indexing
            // throw.
            DSEmpresa.EmpresaRow vWDR = (DSEmpresa.EmpresaRow) _dataSourceEmpresa.Empresa.Rows[0];
            DSEmpresaGeneral.EmpresaGeneralRow vWDRGeneral = (DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];


            // The commune is looked up through the controller singleton using the company's Comuna
            // value, and the first row of the result is taken, so an empty result throws.
            Remuneraciones.EventsController.Controller controller = Remuneraciones.EventsController.Controller.GetInstance();

            // Busca Comuna
            DSComuna ds = controller.GetComuna(vWDR.Comuna);
            DSComuna.ComunaRow vWDRComuna = (DSComuna.ComunaRow)ds.Comuna.Rows[0];

            // Cells fill four per row: row one is the company name and three blanks, then rows two
            // to five carry the title, date, time, user and page in the last column, and row six
            // is blank spacing.
            PdfPTable table1 = new PdfPTable(4);
            table1.DefaultCell.Padding = 1;
            table1.DefaultCell.Border = PdfPCell.NO_BORDER;

            float[] widths1 = new float[] { 30f, 50f, 5f, 15f };
            table1.SetTotalWidth(widths1);
            table1.WidthPercentage = 98;

            // Empresa
            table1.AddCell(new Phrase(vWDR.RazonSocial, fntTitle));
            table1.AddCell(new Phrase(" ", fntTitle));
            table1.AddCell(new Phrase(" ", fntTitleTbl));
            table1.AddCell(new Phrase(" ", fntTitleTbl));

            // For example, a Rut of 12345678 with "##,0" gives "12,345,678" under a culture using
            // commas for grouping, followed by "-" and the check digit.
            table1.AddCell(new Phrase("Rut :" + vWDRGeneral.Rut.ToString("##,0") + "-" + vWDRGeneral.Digito,fntTitle));

            // Titulo
            table1.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            table1.AddCell(new Phrase("LISTADO PROVISION DE VACACIONES", font_title));
            table1.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            table1.AddCell(new Phrase(" ", fntTitle));
            // Date and time come from the clock at each header call, so each page shows when it
            // was rendered; the Fecha argument is used only in the column heading below.
            table1.AddCell(new Phrase("Fecha  : " + System.DateTime.Now.ToShortDateString(), fntTitle));
            table1.AddCell(new Phrase("", fntTitle));
            table1.AddCell(new Phrase(" ", fntTitle));
            table1.AddCell(new Phrase(" ", fntTitle));
            table1.AddCell(new Phrase("Hora   : " + System.DateTime.Now.ToShortTimeString(), fntTitle));
            table1.AddCell(new Phrase("", fntTitle));
            table1.AddCell(new Phrase(" ", fntTitle));
            table1.AddCell(new Phrase(" ", fntTitle));
            table1.AddCell(new Phrase("Usuario: " + _UserName, fntTitle));
            table1.AddCell(new Phrase("", fntTitle));
            table1.AddCell(new Phrase(" ", fntTitle));
            table1.AddCell(new Phrase(" ", fntTitle));
            table1.AddCell(new Phrase("Página : " + NumberPage.ToString(), fntTitle));

            table1.AddCell(new Phrase(" ", fntTitle));
            table1.AddCell(new Phrase(" ", fntTitle));
            table1.AddCell(new Phrase(" ", fntTitle));
            table1.AddCell(new Phrase(" ", fntTitle));

            document.Add(table1);

            // Uses the same eleven relative widths as MakeDetail and MakeGroupFooter so the
            // columns line up. Each label is split over two rows: the first row drops the bottom
            // border and the second drops the top one, so each pair reads as one boxed cell.
            PdfPTable table2 = new PdfPTable(11);
            table2.DefaultCell.Padding = 1;

            // Encabezado
            float[] widths2 = new float[] { 7f, 29f , 7f , 6f , 5f , 7f, 9f, 7f , 7f , 9f, 7f};
            table2.SetTotalWidth(widths2);
            table2.WidthPercentage = 98;

            table2.DefaultCell.BorderWidth = 0.5f;
            table2.DefaultCell.BorderWidthBottom = 0;
            table2.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

            table2.AddCell(new Phrase("R.U.T.".PadRight(7,char.Parse(" ")),fntTitleTbl));
            table2.AddCell(new Phrase("Nombre".PadRight(30, char.Parse(" ")), fntTitleTbl));
            table2.AddCell(new Phrase("Fecha".PadRight(3, char.Parse(" ")), fntTitleTbl));
            table2.AddCell(new Phrase(" ", fntTitleTbl));
            table2.AddCell(new Phrase(" ", fntTitleTbl));
            table2.AddCell(new Phrase("Fecha", fntTitleTbl));
            table2.AddCell(new Phrase("Días", fntTitleTbl));
            table2.AddCell(new Phrase("Días", fntTitleTbl));
            table2.AddCell(new Phrase("Total" , fntTitleTbl));
            table2.AddCell(new Phrase("Base", fntTitleTbl));
            table2.AddCell(new Phrase("Provisión", fntTitleTbl));

            table2.DefaultCell.BorderWidthBottom = 0.5f;
            table2.DefaultCell.BorderWidthTop = 0;

            table2.AddCell(new Phrase("".PadRight(7, char.Parse(" ")), fntTitleTbl));
            table2.AddCell(new Phrase("".PadRight(30, char.Parse(" ")), fntTitleTbl));
            table2.AddCell(new Phrase("Ingreso".PadRight(3, char.Parse(" ")), fntTitleTbl));
            table2.AddCell(new Phrase("Contrato", fntTitleTbl));
            table2.AddCell(new Phrase("Sueldo", fntTitleTbl));
            table2.AddCell(new Phrase("Término", fntTitleTbl));
            table2.AddCell(new Phrase("Devengados", fntTitleTbl));
            table2.AddCell(new Phrase("Inhábiles", fntTitleTbl));
            table2.AddCell(new Phrase("Devengados" , fntTitleTbl));
            table2.AddCell(new Phrase("Cálculo", fntTitleTbl));
            // The caller's Fecha becomes the second heading line of the provision column.
            table2.AddCell(new Phrase(Fecha, fntTitleTbl));

            table2.HeaderRows = 1;
            table2.DefaultCell.BorderWidth = 0;

            document.Add(table2);
        }

        /// <summary>
        /// Writes one line for a worker. The day and provision columns are summed over every row in
        /// the table whose IdTrabajador matches, through DataTable.Compute, while the Base column
        /// shows only the passed row's TotSueldo. The cast to double needs those columns to hold
        /// doubles. CreateReport passes the row's own id, so the filter matches at least that row
        /// and SUM does not come back empty.
        /// </summary>
        private void MakeDetail(Document document, DSListadoProvisionVacaciones ds, DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow wDR, string idTrabajador) {

            PdfPTable table2 = new PdfPTable(11);
            table2.DefaultCell.Padding = 1;

            float[] widths2 = new float[] { 7f, 29f, 7f, 6f, 5f, 7f, 9f, 7f, 7f, 9f, 7f };
            table2.SetTotalWidth(widths2);
            table2.WidthPercentage = 98;

            table2.DefaultCell.BorderWidth = 0.5f;
            table2.DefaultCell.BorderWidthBottom = 0;
            table2.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

            table2.DefaultCell.BorderWidthTop = 0;
            table2.DefaultCell.BorderWidthLeft = 0;
            table2.DefaultCell.BorderWidthRight = 0;
            table2.DefaultCell.BorderWidthBottom = 0;
            table2.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

            // Single quotes are doubled as DataTable filter syntax requires, and null becomes an
            // empty id; for example, O'Neil gives IdTrabajador='O''Neil'.
            string filtro = "IdTrabajador='" + (idTrabajador ?? "").Replace("'", "''") + "'";

            // R.U.T.
            table2.AddCell(new Phrase(wDR.Rut.ToString() + "-" + wDR.Digito, fntTblDetail));

            // Nombre
            String Nombre = "";
            // Names longer than 25 characters are cut to their first 25 to fit the narrow name
            // column.
            if (wDR.Nombre.Length > 25)
                Nombre = wDR.Nombre.Substring(0, 25);
            else
                Nombre = wDR.Nombre;
            
            table2.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            table2.AddCell(new Phrase(Nombre, fntTblDetail));

            // A null date or the 30/12/1899 value prints as a blank cell. DateTime.Parse reads
            // that text with the current culture, so it needs a day-first culture.
            table2.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            // Fecha Ingreso
            if (wDR.IsFechaIngNull() == false && wDR.FechaIng != System.DateTime.Parse("30/12/1899"))
                table2.AddCell(new Phrase(wDR.FechaIng.ToShortDateString(), fntTblDetail));
            else
                table2.AddCell(new Phrase(" ", fntTblDetail));

            // Tipo Contrato
            table2.AddCell(new Phrase(wDR.TipoContrato, fntTblDetail));
            
            // Cálculo Sueldo
            table2.AddCell(new Phrase(wDR.CalculoSueldo, fntTblDetail));

            // Fecha Termino
            if (wDR.IsFechaTerminoNull() == false && wDR.FechaTermino != System.DateTime.Parse("30/12/1899"))
                table2.AddCell(new Phrase(wDR.FechaTermino.ToShortDateString(), fntTblDetail));
            else
                table2.AddCell(new Phrase(" ", fntTblDetail));

            // Días Devengados
            table2.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            // Format "N" uses the culture's default decimals; for example, 15.5 days prints as
            // "15.50" under a culture with two decimals.
            table2.AddCell(new Phrase(((double)ds.Tables[0].Compute("SUM(TotDiaDevHab)", filtro)).ToString("N"), fntTblDetail));

            // Días Inhábiles
            table2.AddCell(new Phrase(((double)ds.Tables[0].Compute("SUM(TotDiasDevInh)", filtro)).ToString("N"), fntTblDetail));

            // Total Días Devengados
            table2.AddCell(new Phrase(((double)ds.Tables[0].Compute("SUM(TotDiaDevHab) + SUM(TotDiasDevInh)", filtro)).ToString("N"), fntTblDetail));

            // Base
            table2.AddCell(new Phrase(wDR.TotSueldo.ToString("##,0"), fntTblDetail));

            // Provisión
            table2.AddCell(new Phrase(((double)ds.Tables[0].Compute("SUM(TotalProvision)", filtro)).ToString("##,0"), fntTblDetail));

            // Each detail line is its own table, added straight under the previous one.
            document.Add(table2);

            // Counts as one printed line toward MAX_ROW_PAGE.
            RowPrinted++;
        }

        /// <summary>
        /// Writes a single borderless cell at 95% width; callers put leading spaces in Texto so
        /// cost-center headers are indented under unit headers.
        /// </summary>
        public void MakeGroupHeader(Document document, string Texto) {

            PdfPTable table1 = new PdfPTable(1);

            table1.DefaultCell.BorderWidthTop = 0;
            table1.DefaultCell.BorderWidthLeft = 0;
            table1.DefaultCell.BorderWidthRight = 0;
            table1.DefaultCell.BorderWidthBottom = 0;

            float[] widths = new float[] { 100 };
            table1.SetTotalWidth(widths);
            table1.WidthPercentage = 95;

            table1.AddCell(new Phrase(Texto, fntTblHeader));
            document.Add(table1);

            RowPrinted++;
        }

        /// <summary>
        /// Writes a totals line from the sums in wDRTotales rather than from Compute. An empty
        /// FieldNombre produces "TOTAL GENERAL"; otherwise the group name follows "TOTAL".
        /// </summary>
        private void MakeGroupFooter(Document document, DSListadoProvisionVacaciones ds, string FieldNombre, Totales wDRTotales) {

            PdfPTable table1 = new PdfPTable(11);

            float[] widths2 = new float[] { 7f, 29f, 7f, 6f, 5f, 7f, 9f, 7f, 7f, 9f, 7f };
            table1.SetTotalWidth(widths2);
            table1.WidthPercentage = 98;

            table1.DefaultCell.BorderWidth  = 0;
            table1.DefaultCell.BorderWidthTop  = 0.5f;
            table1.DefaultCell.BorderWidthLeft  = 0;
            table1.DefaultCell.BorderWidthRight  = 0;
            table1.DefaultCell.BorderWidthBottom = 0.5f;
            table1.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

            // The label spans the six descriptive columns, leaving five cells to line up under
            // days, non-working days, total days, base and provision.
            table1.DefaultCell.Colspan = 6;

            table1.AddCell(new Phrase("TOTAL " + (FieldNombre == "" ? "GENERAL" : FieldNombre), fntTblFooter));

            table1.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            table1.DefaultCell.Colspan = 1;

            
            // Días Devengados
            table1.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            table1.AddCell(new Phrase(wDRTotales.TotDiaDevHab.ToString("N"), fntTblFooter));

            // Días Inhábiles
            table1.AddCell(new Phrase(wDRTotales.TotDiasDevInh.ToString("N"), fntTblFooter));

            // Total Días Devengados
            table1.AddCell(new Phrase((wDRTotales.TotDiaDevHab + wDRTotales.TotDiasDevInh).ToString("N"), fntTblFooter));

            // Base
            table1.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            table1.AddCell(new Phrase(wDRTotales.TotSueldo.ToString("##,0"), fntTblFooter));

            // Provisión
            table1.AddCell(new Phrase(wDRTotales.Provision.ToString("##,0"), fntTblFooter));

            table1.DefaultCell.BorderWidthBottom = 0.5f;

            document.Add(table1);

            RowPrinted++;
        }

        /// <summary>
        /// The output file is created or overwritten with FileMode.Create. The A4 page has zero
        /// side margins, a 5-point top margin and a 20-point bottom margin.
        /// </summary>
        public void CreateReport(string Fecha){

            string OutFile=_fileOut;

            Document document = new Document(iTextSharp.text.PageSize.A4, 0, 0, 5, 20);
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(OutFile, FileMode.Create));
            document.Open();
            try
            {
                // The first page header is written before any row; later ones come from unit
                // changes or row-count breaks.
                PageHeader(document, Fecha);

                // Uni and Cen hold the current group names. CenSiguiente and UniSiguiente hold the
                // next row's names, and Cont is the index of the current row.
                string Uni = "";
                string Cen = "";
                string CenSiguiente = "";
                string UniSiguiente = "";
                string Trabajador = "";
                int Cont = 0;

                Totales wDRTotalesUni = new Totales();
                Totales wDRTotalesCenCos = new Totales();
                Totales wDRTotalesGeneral = new Totales();

                foreach (DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow wDR in this.DataSource.Tables[0].Rows) {

                    // Si cambia Unidad
                    if (wDR.NombreUni != Uni){
                        // Every unit after the first starts on a new page. Cen is cleared so the
                        // new unit's first cost center always gets a header, even when it has the
                        // same name as the previous one.
                        if (Uni != "") {
                            document.NewPage();
                            NumberPage += 1;
                            RowPrinted = 0;
                            PageHeader(document, Fecha);
                        }
                        MakeGroupHeader(document, "  U. N. :" + wDR.NombreUni);
                        Uni = wDR.NombreUni;
                        Cen = "";
                    }

                    // Si cambia Centro Costo
                    if (wDR.NombreCen != Cen){
                        MakeGroupHeader(document, "        C. C. :" + wDR.NombreCen);
                        Cen = wDR.NombreCen;
                    }

                    // Si cambia Trabajador
                    if (Trabajador != wDR.IdTrabajador) {
                        // Only the first row of consecutive rows for a worker writes a line, since
                        // MakeDetail already sums all of that worker's rows; later rows only feed
                        // the totals below.
                        MakeDetail(document, (DSListadoProvisionVacaciones)this.DataSource, wDR, wDR.IdTrabajador);
                        Trabajador = wDR.IdTrabajador;
                    }

                    // Every row, not just the first per worker, adds to all three levels of
                    // totals.
                    wDRTotalesUni.TotDiaDevHab += wDR.TotDiaDevHab;
                    wDRTotalesUni.TotDiasDevInh += wDR.TotDiasDevInh;
                    wDRTotalesUni.TotSueldo += wDR.TotSueldo;
                    wDRTotalesUni.Provision += wDR.TotalProvision;

                    wDRTotalesCenCos.TotDiaDevHab += wDR.TotDiaDevHab;
                    wDRTotalesCenCos.TotDiasDevInh += wDR.TotDiasDevInh;
                    wDRTotalesCenCos.TotSueldo += wDR.TotSueldo;
                    wDRTotalesCenCos.Provision += wDR.TotalProvision;

                    wDRTotalesGeneral.TotDiaDevHab += wDR.TotDiaDevHab;
                    wDRTotalesGeneral.TotDiasDevInh += wDR.TotDiasDevInh;
                    wDRTotalesGeneral.TotSueldo += wDR.TotSueldo;
                    wDRTotalesGeneral.Provision += wDR.TotalProvision;

                    // Looks one row ahead. On the last row the next-row names keep their earlier
                    // values, which is why both footer tests also check for the last index.
                    if (Cont < this.DataSource.Tables[0].Rows.Count - 1) {

                        CenSiguiente = ((DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow)this.DataSource.Tables[0].Rows[Cont + 1]).NombreCen;
                        UniSiguiente = ((DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow)this.DataSource.Tables[0].Rows[Cont + 1]).NombreUni;

                    }

                    // The cost-center footer is written before the unit footer so their order
                    // nests. With rows (A,x), (A,x), (A,y), (B,y), the footer for x follows row
                    // two, the footers for y and unit A follow row three, and the footers for y
                    // and unit B follow row four.
                    if (Cont == this.DataSource.Tables[0].Rows.Count - 1 || Cen != CenSiguiente || Uni != UniSiguiente) {

                        MakeGroupFooter(document, (DSListadoProvisionVacaciones)this.DataSource, wDR.NombreCen, wDRTotalesCenCos);
                        wDRTotalesCenCos = new Totales();
                    }

                    if (Cont == this.DataSource.Tables[0].Rows.Count - 1 || Uni != UniSiguiente) {

                        MakeGroupFooter(document, (DSListadoProvisionVacaciones)this.DataSource, wDR.NombreUni, wDRTotalesUni);
                        wDRTotalesUni = new Totales();
                    }

                    Cont += 1;

                    // Checked after the footers so they count too. A single row can write several
                    // lines, so the count can pass 68 before the break; for example, from 66, a
                    // unit header, a cost-center header and a detail line reach 69.
                    if (RowPrinted >= MAX_ROW_PAGE) {
                        document.NewPage();
                        NumberPage += 1;
                        RowPrinted = 0;
                        PageHeader(document, Fecha);
                    }
                }

                // Muestra Totales

                MakeGroupFooter(document, (DSListadoProvisionVacaciones)this.DataSource, "", wDRTotalesGeneral);

            }
            finally {
               // After the loop the grand total is written; with no rows, only the first page
               // header and a zero grand total appear. Closing in finally ends the document even
               // when a row throws.
               document.Close();
            }
        }
    }
}
