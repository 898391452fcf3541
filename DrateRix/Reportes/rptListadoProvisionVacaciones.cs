/*
 * Writes a PDF listing of vacation provisions, grouped by business unit and then by cost centre,
 * with one detail line per worker and totals after each group. CreateReport is the entry point: it
 * opens the output file, prints PageHeader, then walks the first table of DataSource in order. It
 * compares each row with the previous one to emit group headers and worker details, and with the
 * next one to decide when to print group footers. Running totals live in two Totales objects, and
 * the shared RowPrinted counter forces a new page with a fresh header once a page is full. The
 * DataSource, DataSourceEmpresa, DataSourceEmpresaGeneral and FileOut properties must be set
 * before CreateReport is called.
 */
using System;
using Remuneraciones.DataSetFT;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.IO;

namespace DrateRix.Reportes
{
    /// <summary>
    /// Holds the report inputs and shared page state; one instance tracks RowPrinted across every
    /// method call made during a single CreateReport run.
    /// </summary>
    public class rptListadoProvisionVacaciones
    {

        #region Constantes

        /// <summary>
        /// Row limit per page, compared against RowPrinted. Each group header, detail and footer
        /// adds one row; the page header adds none.
        /// </summary>
        private const int MAX_ROW_PAGE = 68;

        #endregion
  
        #region Declaraciones

        /// <summary>
        /// CreateReport casts this to DSListadoProvisionVacaciones and reads its first table.
        /// Grouping works by comparing consecutive rows, so rows must already be ordered by unit,
        /// cost centre and worker, or headers and footers repeat.
        /// </summary>
        private DataSet _dataSource;
        /// <summary>
        /// PageHeader reads Rows[0] of this dataset on every page, so it must contain at least one
        /// company row.
        /// </summary>
        private DSEmpresa _dataSourceEmpresa;
        private DSEmpresaGeneral _dataSourceEmpresaGeneral;
        private string _fileOut;
        private string _ano;

        public DataSet DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        public DSEmpresa DataSourceEmpresa
        {
            get { return _dataSourceEmpresa; }
            set { _dataSourceEmpresa = value; }
        }
        public DSEmpresaGeneral DataSourceEmpresaGeneral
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
        /// <summary>
        /// The fonts are created once per instance and shared by the header, detail and footer
        /// tables.
        /// </summary>
        Font fntTblDetail = FontFactory.GetFont("Helvetica", 7, Font.NORMAL);
        Font fntTblFooter = FontFactory.GetFont("Helvetica", 7, Font.BOLD);
        Font fntTblHeader = FontFactory.GetFont("Helvetica", 7, Font.BOLD);
        Font fntTitle = FontFactory.GetFont("Helvetica", 6, Font.BOLD);
        Font fntTitleTbl = FontFactory.GetFont("Helvetica", 6, Font.BOLD);
        Font font_title = FontFactory.GetFont("Helvetica", 10, Font.BOLD);
        /// <summary>
        /// Rows written on the current page. CreateReport resets it to zero on each page break.
        /// </summary>
        int RowPrinted = 0;
        #endregion


        #region Class
        /// <summary>
        /// Accumulator for one group's footer; CreateReport discards an instance by replacing it
        /// with a new one after printing its footer.
        /// </summary>
        public class Totales
        {
            
            private double _TotDiaDevHab;
            private double _TotDiasDevInh;
            private double _TotSueldo;
            private double _Provision;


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
        #endregion

        #region Funciones

        /// <summary>
        /// Adds two tables to the current page: a four-column company/title block, then the
        /// two-line column header. The column header uses the same eleven widths as MakeDetail and
        /// MakeGroupFooter, so the columns line up. Fecha becomes the second header line of the
        /// provision column.
        /// </summary>
        private void PageHeader(Document document, String Fecha)
        {
            Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow Empresa = (Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
            Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow EmpresaGeneral = (Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
            Remuneraciones.EventsController.Controller controller = Remuneraciones.EventsController.Controller.GetInstance();
                
            Remuneraciones.DataSetFT.DSComuna ds = controller.GetComuna(Empresa.Comuna);
            Remuneraciones.DataSetFT.DSComuna.ComunaRow wDR = (Remuneraciones.DataSetFT.DSComuna.ComunaRow)ds.Comuna.Rows[0];
            

            // Cells fill the four columns left to right, wrapping to a new row every four cells,
            // so the position of each label depends on the count of cells added before it.
            PdfPTable table = new PdfPTable(4);
            table.DefaultCell.Padding = 1;
            table.DefaultCell.Border = Rectangle.NO_BORDER;
            float[] widths = new float[] { 30f, 50f, 5f, 15f };
            table.SetTotalWidth(widths);

           
            table.WidthPercentage = 98;
            //Encabezado
            table.AddCell(new Phrase(Empresa.RazonSocial, fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));
            table.AddCell(new Phrase(" ", fntTitleTbl));
            table.AddCell(new Phrase(" ", fntTitleTbl));

            table.AddCell(new Phrase(EmpresaGeneral.Rut + "-" + EmpresaGeneral.Digito , fntTitle));
            // Only the report title cell is centred; the alignment returns to left right after it.
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.AddCell(new Phrase("LISTADO PROVISION DE VACACIONES", font_title));
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(new Phrase(" ", fntTitle));

            table.AddCell(new Phrase("Fecha  : " + DateTime.Now.ToShortDateString(), fntTitle));
            table.AddCell(new Phrase("", fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));

            table.AddCell(new Phrase("Hora   : " + DateTime.Now.ToShortTimeString(), fntTitle));
            table.AddCell(new Phrase("", fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));

            table.AddCell(new Phrase("Usuario: Jdoe", fntTitle));
            table.AddCell(new Phrase("", fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));

            // PageNumber comes from the document, so each header repeated after NewPage shows the
            // current page.
            table.AddCell(new Phrase("Página : " + document.PageNumber.ToString(), fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));
            table.AddCell(new Phrase(" ", fntTitle));
            document.Add(table);

            // Eleven columns whose relative widths (sum 100) are used again in MakeDetail and
            // MakeGroupFooter.
            PdfPTable table1 = new PdfPTable(11);
            table1.DefaultCell.Padding = 1;
            float[] widths1 = new float[] {7, 29, 7, 6, 5, 7, 9, 7, 9, 7, 7 };
            
            table1.SetTotalWidth(widths1);

            table1.WidthPercentage = 98;
         
            // The first header line has no bottom border and the second has no top border, so each
            // pair reads as a single boxed two-line label.
            table1.DefaultCell.BorderWidth = 0.5F;
            table1.DefaultCell.BorderWidthBottom = 0;
            table1.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

            table1.AddCell(new Phrase("R.U.T.".PadRight(7, char.Parse(" ")), fntTitleTbl));
            table1.AddCell(new Phrase("Nombre".PadRight(30, char.Parse(" ")), fntTitleTbl));
            table1.AddCell(new Phrase("Fecha".PadRight(3, char.Parse(" ")), fntTitleTbl));
            table1.AddCell(new Phrase(" ", fntTitleTbl));
            table1.AddCell(new Phrase(" ", fntTitleTbl));
            table1.AddCell(new Phrase("Fecha", fntTitleTbl));
            table1.AddCell(new Phrase("Días", fntTitleTbl));
            table1.AddCell(new Phrase("Días", fntTitleTbl));
            table1.AddCell(new Phrase("Total", fntTitleTbl));
            table1.AddCell(new Phrase("Base", fntTitleTbl));
            table1.AddCell(new Phrase("Provisión", fntTitleTbl));

            table1.DefaultCell.BorderWidthBottom = 0.5F;
            table1.DefaultCell.BorderWidthTop = 0;

            table1.AddCell(new Phrase("".PadRight(7, char.Parse(" ")), fntTitleTbl));
            table1.AddCell(new Phrase("".PadRight(30, char.Parse(" ")), fntTitleTbl));
            table1.AddCell(new Phrase("Ingreso".PadRight(3, char.Parse(" ")), fntTitleTbl));
            table1.AddCell(new Phrase("Contrato", fntTitleTbl));
            table1.AddCell(new Phrase("Sueldo", fntTitleTbl));
            table1.AddCell(new Phrase("Término", fntTitleTbl));
            table1.AddCell(new Phrase("Devengados", fntTitleTbl));
            table1.AddCell(new Phrase("Inhábiles", fntTitleTbl));
            table1.AddCell(new Phrase("Devengados", fntTitleTbl));
            table1.AddCell(new Phrase("Cálculo", fntTitleTbl));
            table1.AddCell(new Phrase(Fecha, fntTitleTbl));
            table1.HeaderRows = 1;


            table1.DefaultCell.BorderWidth = 0;
            document.Add(table1);
        }
        /// <summary>
        /// Prints one line for a worker. The day and provision figures come from DataTable.Compute
        /// over every row in the table with that IdTrabajador, not only the row passed in. RUT,
        /// name, dates and sueldo come from wDR alone.
        /// </summary>
        private void MakeDetail(Document document, DSListadoProvisionVacaciones ds, DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow wDR, string idTrabajador)
        {
            PdfPTable table = new PdfPTable(11);
            table.DefaultCell.Padding = 1;
            float[] widths = new float[] { 7, 29, 7, 6, 5, 7, 9, 7, 9, 7, 7 };
            table.SetTotalWidth(widths);
            table.WidthPercentage = 98;
            table.DefaultCell.BorderWidth = 0.5F;
            table.DefaultCell.BorderWidthBottom = 0;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.DefaultCell.BorderWidthTop = 0;
            table.DefaultCell.BorderWidthLeft = 0;
            table.DefaultCell.BorderWidthRight = 0;
            table.DefaultCell.BorderWidthBottom = 0;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.AddCell(new Phrase(wDR.Rut.ToString() + "-" + wDR.Digito, fntTblDetail));
            
            String Nombre = "";
            // Names longer than 25 characters are cut, e.g. a 30-character name shows only its
            // first 25.
            if (wDR.Nombre.Length > 25)
                Nombre = wDR.Nombre.Substring(0, 25);
            else
                Nombre = wDR.Nombre;
            table.AddCell(new Phrase(Nombre, fntTblDetail));
            // A null date, or one equal to the sentinel parsed here, prints as a blank cell
            // instead of a date.
            if (!wDR.IsFechaIngNull() && wDR.FechaIng !=  DateTime.Parse("30/12/1899") )
                table.AddCell(new Phrase(wDR.FechaIng.ToShortDateString(), fntTblDetail));
            else
                table.AddCell(new Phrase(" ", fntTblDetail));
            table.AddCell(new Phrase(wDR.TipoContrato, fntTblDetail));
            table.AddCell(new Phrase(wDR.CalculoSueldo, fntTblDetail));
            if (!wDR.IsFechaTerminoNull() && wDR.FechaTermino != DateTime.Parse("30/12/1899") )
                table.AddCell(new Phrase(wDR.FechaTermino.ToShortDateString(), fntTblDetail));
            else
                table.AddCell(new Phrase(" ", fntTblDetail));
            // Compute sums the column over the rows matching the filter, and "N" formats the
            // result with two decimals.
            table.AddCell(new Phrase(((Double)ds.Tables[0].Compute("SUM(TotDiaDevHab)", "IdTrabajador='" + idTrabajador + "'")).ToString("N"), fntTblDetail));
           
            table.AddCell(new Phrase(((Double)ds.Tables[0].Compute("SUM(TotDiasDevInh)", "IdTrabajador='" + idTrabajador + "'")).ToString("N"), fntTblDetail));
            
            // Total days is the sum of both columns for the worker, e.g. 10 working plus 4
            // non-working days prints 14.00.
            table.AddCell(new Phrase( ((Double)ds.Tables[0].Compute("SUM(TotDiaDevHab) + SUM(TotDiasDevInh)", "IdTrabajador='" + idTrabajador + "'")).ToString("N") , fntTblDetail));
            // Sueldo is shown without decimals. The next cell is the provision, sueldo / 30 times
            // total days: 600000 with 15 days gives 20000 * 15 = 300,000.
            table.AddCell(new Phrase(wDR.TotSueldo.ToString("##,0"), fntTblDetail));

            //  Base / 30 * Dias
            table.AddCell(new Phrase( ( (wDR.TotSueldo / 30) * ((Double)ds.Tables[0].Compute("SUM(TotDiaDevHab) + SUM(TotDiasDevInh)", "IdTrabajador='" + idTrabajador + "'")) ).ToString("##,0"), fntTblDetail));

            document.Add(table);
            RowPrinted++;
        }


        /// <summary>
        /// One full-width borderless line with a group label; it counts as one printed row.
        /// </summary>
        public void MakeGroupHeader(Document document, String Texto)
        {
            PdfPTable table = new PdfPTable(1);
            table.DefaultCell.BorderWidthTop = 0;
            table.DefaultCell.BorderWidthLeft = 0;
            table.DefaultCell.BorderWidthRight = 0;
            table.DefaultCell.BorderWidthBottom = 0;
            float[] widths = new float[] { 100f };
            table.SetTotalWidth(widths);

            table.WidthPercentage = 95;
            table.AddCell(new Phrase(Texto, fntTblHeader));
            document.Add(table);
            RowPrinted++;
        }
        /// <summary>
        /// Prints a totals line: a label spanning the first six columns, then five value cells, for
        /// eleven columns in all. Provision here is the sum the caller accumulated row by row, not
        /// a figure recomputed from the totals.
        /// </summary>
        private void MakeGroupFooter(Document document, DSListadoProvisionVacaciones ds, String FieldNombre, Totales wDRTotales)
        {
            PdfPTable table = new PdfPTable(11);
            float[] widths = new float[] { 7, 29, 7, 6, 5, 7, 9, 7, 9, 7, 7 };
            table.SetTotalWidth(widths);
            table.WidthPercentage = 98;
            table.DefaultCell.BorderWidth = 0;
            table.DefaultCell.BorderWidthTop = 0.5F;
            table.DefaultCell.BorderWidthLeft = 0;
            table.DefaultCell.BorderWidthRight = 0;
            table.DefaultCell.BorderWidthBottom = 0.5F;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.DefaultCell.Colspan = 6;
            table.AddCell(new Phrase("TOTAL " + FieldNombre, fntTblFooter));
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            table.DefaultCell.Colspan = 1;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            table.AddCell(new Phrase(wDRTotales.TotDiaDevHab.ToString("N"), fntTblFooter));
            table.AddCell(new Phrase(wDRTotales.TotDiasDevInh.ToString("N"), fntTblFooter));
            table.AddCell(new Phrase((wDRTotales.TotDiaDevHab + wDRTotales.TotDiasDevInh).ToString("N"), fntTblFooter));
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            table.AddCell(new Phrase(wDRTotales.TotSueldo.ToString("##,0"), fntTblFooter));
            table.AddCell(new Phrase(wDRTotales.Provision.ToString("##,0"), fntTblFooter));
            table.DefaultCell.BorderWidthBottom = 0.5F;

            document.Add(table);
            RowPrinted++;
        }

        /// <summary>
        /// Builds the whole PDF at FileOut, overwriting any existing file. An empty source table
        /// yields a single page with only the header.
        /// </summary>
        public void CreateReport(String Fecha)
        {

            string FilePDFName = _fileOut;
            // Create the document and set it's properties
            Document document = new Document(PageSize.A4, 0, 0, 5f, 20);
            // Create a writer that listens to this doucment and writes to the output stream
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(FilePDFName, FileMode.Create));
            // Open the document for editing
            document.Open();

            //add the header
            PageHeader(document, Fecha);
            // Actual details
            String GrupoAntUni = "";
            // The next row's cost centre and unit are looked ahead to decide whether the current
            // group ends after this row.
            String GrupoAntCentroCosto = "";
            String GrupoSigCC = "";
            String GrupoSigUn = "";
            
            // Starts empty, so the first row always prints a detail line.
            String IdTrabajadorAnt = "";
            // Index of the current row, kept in step with the foreach so that Rows[J + 1] is the
            // next row.
            int J = 0;
 
            // Unit and cost-centre totals are accumulated in parallel and reset on their own.
            Totales TotUnidad = new Totales();
            Totales TotCentroCosto = new Totales();

            foreach (DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow wDR in this._dataSource.Tables[0].Rows)
            {
             

                // A unit that differs from the previous one starts a new page, except for the
                // first unit, which follows the initial header.
                if (wDR.NombreUni != GrupoAntUni)
                {
                    if (GrupoAntUni != "")
                    {
                        // Nueva Pagina
                        document.NewPage();
                        RowPrinted = 0;
                        PageHeader(document, Fecha);
 
                    }
                    MakeGroupHeader(document, "  U. N. :" + wDR.NombreUni);
                    GrupoAntUni = wDR.NombreUni;
                    // Clearing the previous cost centre makes the next check print a cost-centre
                    // header under the new unit, even when the name matches the last one.
                    GrupoAntCentroCosto = "";
                
                }


                if (wDR.NombreCen != GrupoAntCentroCosto)
                {
                    MakeGroupHeader(document, "        C. C. :" + wDR.NombreCen);
                    GrupoAntCentroCosto = wDR.NombreCen;
                   
                }


                // Consecutive rows of the same worker print a single detail line, since MakeDetail
                // already sums all of that worker's rows.
                if (IdTrabajadorAnt != wDR.IdTrabajador)
                {
                    MakeDetail(document, (DSListadoProvisionVacaciones)this._dataSource, wDR, wDR.IdTrabajador);
                    IdTrabajadorAnt = wDR.IdTrabajador;
                }


                // Totals add every row, so a worker with several rows adds each row's sueldo and
                // provision to the group totals.
                TotUnidad.TotDiaDevHab = TotUnidad.TotDiaDevHab + wDR.TotDiaDevHab;
                TotUnidad.TotDiasDevInh = TotUnidad.TotDiasDevInh + wDR.TotDiasDevInh;
                TotUnidad.TotSueldo = TotUnidad.TotSueldo + wDR.TotSueldo;
                // The provision per row uses the same formula as MakeDetail: sueldo / 30 times
                // working plus non-working days.
                TotUnidad.Provision = TotUnidad.Provision + ((wDR.TotSueldo / 30) * (wDR.TotDiaDevHab + wDR.TotDiasDevInh));


                TotCentroCosto.TotDiaDevHab = TotCentroCosto.TotDiaDevHab + wDR.TotDiaDevHab;
                TotCentroCosto.TotDiasDevInh = TotCentroCosto.TotDiasDevInh + wDR.TotDiasDevInh;
                TotCentroCosto.TotSueldo = TotCentroCosto.TotSueldo + wDR.TotSueldo;
                TotCentroCosto.Provision = TotCentroCosto.Provision + ((wDR.TotSueldo / 30) * (wDR.TotDiaDevHab + wDR.TotDiasDevInh));


                // Infotmacion siguiente
                if (J < ((DSListadoProvisionVacaciones)this._dataSource).Tables[0].Rows.Count - 1)
                {
                    // On the last row these keep the values from the previous pass; the J checks
                    // below cover that case.
                    GrupoSigCC = ((DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow)this._dataSource.Tables[0].Rows[J + 1]).NombreCen;
                    GrupoSigUn = ((DSListadoProvisionVacaciones.ListadoProvisionVacacionesRow)this._dataSource.Tables[0].Rows[J + 1]).NombreUni;
                }
                // Closes only the cost centre when the next row stays in the same unit but changes
                // cost centre. E.g. with rows U1/C1, U1/C2, U2/C2, the first row prints the C1
                // footer here.
                if ((J < ((DSListadoProvisionVacaciones)this._dataSource).Tables[0].Rows.Count - 1 ) && (GrupoAntUni == GrupoSigUn) && (GrupoAntCentroCosto != GrupoSigCC))
                {
                    MakeGroupFooter(document, (DSListadoProvisionVacaciones)this._dataSource, wDR.NombreCen, TotCentroCosto);
                    TotCentroCosto = new Totales();
                }

                // On the last row or when the unit changes, both the cost-centre footer and the
                // unit footer are printed and reset. In the example above, the second row prints
                // C2 and U1 footers and the third prints C2 and U2 footers.
                if ((J == ((DSListadoProvisionVacaciones)this._dataSource).Tables[0].Rows.Count - 1) || (GrupoAntUni != GrupoSigUn))
                {
                    MakeGroupFooter(document, (DSListadoProvisionVacaciones)this._dataSource, wDR.NombreCen, TotCentroCosto);
                    TotCentroCosto = new Totales();
                    MakeGroupFooter(document, (DSListadoProvisionVacaciones)this._dataSource, wDR.NombreUni, TotUnidad);
                    TotUnidad = new Totales();
                }



                J = J + 1;

                // Checked after the headers, detail and footers for this row are written, so a
                // page can hold a few rows past the limit before the break.
                if (RowPrinted >= MAX_ROW_PAGE)
                {
                    document.NewPage();
                    RowPrinted = 0;
                    PageHeader(document, Fecha);
                  
                }
            }


            // Closing the document finishes writing the PDF to the file stream.
            document.Close();
        }

         #endregion
    }
}
