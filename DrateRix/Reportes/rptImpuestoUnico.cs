using System;
using System.IO;
using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Remuneraciones.EventsController;

using Remuneraciones.DataSetFT;

namespace DrateRix.Reportes
{
	/// <summary>
	/// Builds a PDF report at FileOut. It has a company header, a two-level column title, one
	/// detail table for each row in the first table of DataSource, and a totals footer.
	/// DataSourceEmpresa, DataSourceEmpresaGeneral and DataSource must all be set before
	/// CreateReport is called, because the header reads row 0 of both company datasets and the body
	/// reads DataSource.Tables[0].
	/// </summary>
	public class rptImpuestoUnico
	{
        #region Propiedades
        private const int MAX_ROW_PAGE = 68;
        /// <summary>
        /// Every row in the first table must be a ListadoImpuestoUnicoRow, because CreateReport
        /// casts each row to that type in its foreach loop.
        /// </summary>
        private System.Data.DataSet _dataSource;
        public System.Data.DataSet DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// PageHeader reads only row 0 of Empresa, so an empty Empresa table makes the header throw
        /// before any content is written.
        /// </summary>
        Remuneraciones.DataSetFT.DSEmpresa _dataSourceEmpresa;

        public Remuneraciones.DataSetFT.DSEmpresa DataSourceEmpresa
        {
            get { return _dataSourceEmpresa; }
            set { _dataSourceEmpresa = value; }
        }

        /// <summary>
        /// Only row 0 is read, for the Rut and Digito shown in the header, so this table must not
        /// be empty either.
        /// </summary>
        Remuneraciones.DataSetFT.DSEmpresaGeneral _dataSourceEmpresaGeneral;

        public Remuneraciones.DataSetFT.DSEmpresaGeneral DataSourceEmpresaGeneral
        {
            get { return _dataSourceEmpresaGeneral; }
            set { _dataSourceEmpresaGeneral = value; }
        }

        /// <summary>
        /// CreateReport opens this path with FileMode.Create, so an existing file at this path is
        /// overwritten.
        /// </summary>
        private string _fileOut;

        public string FileOut
        {
            get { return _fileOut; }
            set { _fileOut = value; }
        }
        #endregion
        // END Propiedades

        public rptImpuestoUnico()
        {
        }

        /// <summary>
        /// All fonts are Helvetica. fntTblDetail is 8pt normal, font_title is 12pt bold, and the
        /// others are 8pt bold. Each report instance gets its own set of fonts.
        /// </summary>
        private iTextSharp.text.Font 
            fntTblDetail = iTextSharp.text.FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.Font.NORMAL),
            fntTblFooter = iTextSharp.text.FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.Font.BOLD),
            fntTblHeader = iTextSharp.text.FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.Font.BOLD),
            fntTitle = iTextSharp.text.FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.Font.BOLD),
            fntTitleTbl = iTextSharp.text.FontFactory.GetFont(FontFactory.HELVETICA, 8f, iTextSharp.text.Font.BOLD),
            font_title = iTextSharp.text.FontFactory.GetFont(FontFactory.HELVETICA, 12f, iTextSharp.text.Font.BOLD);


        /// <summary>
        /// MakeDetail increments this once per detail row. Nothing resets it, so the count carries
        /// over if CreateReport is called again on the same instance.
        /// </summary>
        private int RowPrinted = 0;


        /// <summary>
        /// Writes three tables in order: the company block, the "historic / updated" band, and the
        /// two-line column titles. CreateReport calls it once right after Open, so the page number
        /// it prints is the page current at that moment.
        /// </summary>
        private void PageHeader(iTextSharp.text.Document document)
        {
            Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow wEmpresaRow = (Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
            Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow wEmpresaGeneralRow = (Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
            Remuneraciones.EventsController.Controller controller = Controller.GetInstance();
            // The commune code on the company row is resolved through the shared controller
            // instance. Only row 0 of the result is used, so an unknown code that returns no rows
            // throws here.
            Remuneraciones.DataSetFT.DSComuna dsComuna = controller.GetComuna(wEmpresaRow.Comuna);
            Remuneraciones.DataSetFT.DSComuna.ComunaRow wComunaRow = (Remuneraciones.DataSetFT.DSComuna.ComunaRow)dsComuna.Comuna.Rows[0];
            //Tabla con info de la empresa
            iTextSharp.text.pdf.PdfPTable tbl_Empresa = new iTextSharp.text.pdf.PdfPTable(4);
            tbl_Empresa.DefaultCell.Padding = 1;
            tbl_Empresa.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            // Locked width is left off, so the table spans 98% of the page width and these values
            // act as proportions, 30:50:5:15.
            float[] width = new float[] { 30f, 50f, 5f, 15f };
            tbl_Empresa.SetTotalWidth(width);
            tbl_Empresa.WidthPercentage = 98;

            // Cells fill the table left to right in rows of four. There are 24 cells, making 6
            // rows. Row 2 reads Rut, title, blank, date. Row 5 ends with the page number. Adding
            // or removing one cell shifts every later cell into a different column.
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(wEmpresaRow.RazonSocial, fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitleTbl));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitleTbl));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(wEmpresaGeneralRow.Rut + "-" + wEmpresaGeneralRow.Digito, fntTitle));

            // Centering is switched on only for the title cell and reset to left right after it,
            // so the other cells stay left-aligned.
            tbl_Empresa.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" RESUMEN ANUAL IMPUESTO UNICO", font_title));
            tbl_Empresa.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));

            // The date and time come from the local clock when the header is built, formatted with
            // the current culture's short patterns.
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase("Fecha  : " + DateTime.Now.ToShortDateString(), fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(wEmpresaRow.Direccion, fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase("Hora   : " + DateTime.Now.ToShortTimeString(), fntTitle));

            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(wComunaRow.NomComuna, fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase("Usuario: jperez", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(wEmpresaRow.Giro, fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase("Página : " + document.PageNumber.ToString(), fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));
            tbl_Empresa.AddCell(new iTextSharp.text.Phrase(" ", fntTitle));

            document.Add(tbl_Empresa);


            // * Encabezado de la tabla
            iTextSharp.text.pdf.PdfPTable tblTitle = new iTextSharp.text.pdf.PdfPTable(2);
            tblTitle.DefaultCell.Padding = 1;
            // Two equal halves. Each half lines up with four columns of the 8-column title and
            // detail tables, because 8+14+13+15 = 50 on each side.
            float[] width5 = new float[] { 50f,50f };
            tblTitle.SetTotalWidth(width5);
            tblTitle.WidthPercentage = 98;
            // The bottom border is zero so this band joins the title rows below without a double
            // line.
            tblTitle.DefaultCell.BorderWidth = 0.5f;
            tblTitle.DefaultCell.BorderWidthBottom = 0;

            tblTitle.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            tblTitle.AddCell(new iTextSharp.text.Phrase("DATOS HISTORICOS", fntTitleTbl));
            tblTitle.AddCell(new iTextSharp.text.Phrase("DATOS ACTUALIZADOS", fntTitleTbl));
            document.Add(tblTitle);

            
            // Titulos
            iTextSharp.text.pdf.PdfPTable tbl = new iTextSharp.text.pdf.PdfPTable(8);
            tbl.DefaultCell.Padding = 1;
            // These widths are repeated in MakeDetail and MakeGroupFooter. All three must match,
            // or the detail and total columns will not sit under their titles.
            float[] width2 = new float[] { 8f, 14f, 13f, 15f, 8f, 14f, 13f, 15f };
            tbl.SetTotalWidth(width2);
            tbl.WidthPercentage = 98;

            tbl.DefaultCell.BorderWidth = 0.5f;
            // The first title line has no bottom border, and the second line (after BorderWidthTop
            // is set to 0) has no top border. Together, each column's two lines look like one
            // boxed title.
            tbl.DefaultCell.BorderWidthBottom = 0;
            tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            tbl.AddCell(new iTextSharp.text.Phrase("MES", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("RENTA NETA", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("IMPTO. UNICO", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("RENTA IMPONIBLE", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("FACTOR", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("RENTA NETA", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("IMPTO. UNICO", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("RENTA IMPONIBLE", fntTitleTbl));

            tbl.DefaultCell.BorderWidthBottom = 0.5f;
            tbl.DefaultCell.BorderWidthTop = 0;
            tbl.AddCell(new iTextSharp.text.Phrase("", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("AFECTA IMPUESTO", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("RETENIDO", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("(CON TOPE)", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("AFECTA IMPUESTO", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("RETENIDO", fntTitleTbl));
            tbl.AddCell(new iTextSharp.text.Phrase("(CON TOPE)", fntTitleTbl));
            
            tbl.HeaderRows = 1; //Cabecera de tabla, esto repite estos datos en una nueva página
            tbl.DefaultCell.BorderWidth = 0; //Sin borde
            document.Add(tbl);
        }

        /// <summary>
        /// Adds one detail row as its own 8-column table. The left half prints the stored values.
        /// The right half prints the same values multiplied by Factor; for example, Afecto 500000
        /// with Factor 1.02 prints 510,000.
        /// </summary>
        private void MakeDetail(iTextSharp.text.Document document, Remuneraciones.DataSetFT.DSListadoImpuestoUnico.ListadoImpuestoUnicoRow wDR)
        {
            iTextSharp.text.pdf.PdfPTable tbl = new iTextSharp.text.pdf.PdfPTable(8);
            tbl.DefaultCell.Padding = 1;
            float[] width2 = new float[] { 8f, 14f, 13f, 15f, 8f, 14f, 13f, 15f };
            tbl.SetTotalWidth(width2);
            tbl.WidthPercentage = 98;

            // Every border width set here is set to zero a few lines below, so detail cells end up
            // with no borders.
            tbl.DefaultCell.BorderWidth = 0.5f;
            tbl.DefaultCell.BorderWidthBottom = 0;
            tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

            tbl.DefaultCell.BorderWidthTop = 0;
            tbl.DefaultCell.BorderWidthLeft = 0;
            tbl.DefaultCell.BorderWidthRight = 0;
            tbl.DefaultCell.BorderWidthBottom = 0;

            tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            tbl.AddCell(new iTextSharp.text.Phrase(wDR.Meses, fntTblDetail));
            // "##,0" groups thousands with the culture's separator and rounds to a whole number,
            // so 1234567.6 prints as 1,234,568.
            tbl.AddCell(new iTextSharp.text.Phrase(wDR.Afecto.ToString("##,0"), fntTblDetail));
            tbl.AddCell(new iTextSharp.text.Phrase(wDR.Impuesto.ToString("##,0"), fntTblDetail));
            tbl.AddCell(new iTextSharp.text.Phrase(wDR.Impo.ToString("##,0"), fntTblDetail));
            // "N" uses the current culture's default number of decimals, so the factor shows its
            // fraction, unlike the amount columns.
            tbl.AddCell(new iTextSharp.text.Phrase(wDR.Factor.ToString("N"), fntTblDetail));
            // CreateReport computes the same products for the totals. Because rounding happens per
            // cell here but only once on the total, two rows of 0.4 each print 0, yet their total
            // prints 1.
            tbl.AddCell(new iTextSharp.text.Phrase((wDR.Afecto * wDR.Factor).ToString("##,0"), fntTblDetail));
            tbl.AddCell(new iTextSharp.text.Phrase((wDR.Impuesto * wDR.Factor).ToString("##,0"), fntTblDetail));
            tbl.AddCell(new iTextSharp.text.Phrase((wDR.Impo * wDR.Factor).ToString("##,0"), fntTblDetail));
            
            document.Add(tbl);
            RowPrinted++;
        }

        /// <summary>
        /// Writes two rows. The first has eight blank cells with only a bottom line, which draws a
        /// rule under the details. The second has the six totals between top and bottom lines, with
        /// the MES and FACTOR columns left blank.
        /// </summary>
        private void MakeGroupFooter(iTextSharp.text.Document document, Totales wTotales)
        {
            iTextSharp.text.pdf.PdfPTable tbl = new iTextSharp.text.pdf.PdfPTable(8);            
            float[] width2 = new float[] { 8f, 14f, 13f, 15f, 8f, 14f, 13f, 15f };
            tbl.SetTotalWidth(width2);
            tbl.WidthPercentage = 95;

            // Only the bottom border stays on, so the blank row draws just the rule.
            tbl.DefaultCell.BorderWidth = 0;
            tbl.DefaultCell.BorderWidthTop = 0;
            tbl.DefaultCell.BorderWidthLeft = 0;
            tbl.DefaultCell.BorderWidthRight = 0;
            tbl.DefaultCell.BorderWidthBottom = 0.5f;

            tbl.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
            
            tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            // The totals row gets a line above and below it.
            tbl.DefaultCell.BorderWidthTop = 0.5f;
            tbl.DefaultCell.BorderWidthLeft = 0;
            tbl.DefaultCell.BorderWidthRight = 0;
            tbl.DefaultCell.BorderWidthBottom = 0.5f;
            
            tbl.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(wTotales.Afecto.ToString("##,0"), fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(wTotales.Impuesto.ToString("##,0"), fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(wTotales.Impo.ToString("##,0"), fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(wTotales.AfectoAct.ToString("##,0"), fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(wTotales.ImpuestoAct.ToString("##,0"), fntTblFooter));
            tbl.AddCell(new iTextSharp.text.Phrase(wTotales.ImpoAct.ToString("##,0"), fntTblFooter));


            document.Add(tbl);
        }

        /// <summary>
        /// Runs the whole report in a fixed order: open, header, details and accumulation, footer,
        /// close. The footer needs the totals filled by the loop, and Close writes out the finished
        /// document. If DataSource.Tables[0] is empty, the report shows only the header and a
        /// footer of zeros.
        /// </summary>
        public void CreateReport()
        {
            string fileOut = _fileOut;

            // A4 page with no left or right margin, a 5pt top margin and a 20pt bottom margin.
            iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 0f, 0f, 5f, 20f);
            // The writer must be bound to the document before Open so that content added
            // afterwards is written to the file.
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(fileOut, FileMode.Create));

            document.Open();


            PageHeader(document);

            double valResumen = 0;

            // All six totals start at zero.
            Totales wTotales = new Totales();

            // Each row is cast as it is read, so a row of any other type throws
            // InvalidCastException partway through the report.
            foreach (Remuneraciones.DataSetFT.DSListadoImpuestoUnico.ListadoImpuestoUnicoRow wDR in DataSource.Tables[0].Rows)
            {
                MakeDetail(document, wDR);
                // The historic totals are plain sums of the stored values shown in the left half.
                wTotales.Afecto += wDR.Afecto;
                wTotales.Impuesto += wDR.Impuesto;
                wTotales.Impo += wDR.Impo;

                // The updated totals sum each row's own product, because Factor differs per row.
                // For example, Afecto 100 at 1.10 and Afecto 200 at 1.00 give 310, not 300 times
                // one factor.
                wTotales.AfectoAct += wDR.Afecto*wDR.Factor;
                wTotales.ImpuestoAct += wDR.Impuesto*wDR.Factor;
                wTotales.ImpoAct += wDR.Impo*wDR.Factor;
            }
            MakeGroupFooter(document, wTotales);

            document.Close();
            
        }
	}

    /// <summary>
    /// Holds the running sums CreateReport passes to MakeGroupFooter. Afecto, Impuesto and Impo are
    /// the raw sums. The three Act properties are sums of the same values each multiplied by that
    /// row's Factor. They are doubles, so fractional products are kept until the footer formats
    /// them.
    /// </summary>
    public class Totales
    {
        private double _Afecto;

        public double Afecto
        {
            get { return _Afecto; }
            set { _Afecto = value; }
        }
        private double _Impuesto;

        public double Impuesto
        {
            get { return _Impuesto; }
            set { _Impuesto = value; }
        }
        private double _Impo;

        public double Impo
        {
            get { return _Impo; }
            set { _Impo = value; }
        }
        private double _AfectoAct;

        public double AfectoAct
        {
            get { return _AfectoAct; }
            set { _AfectoAct = value; }
        }
        private double _ImpuestoAct;

        public double ImpuestoAct
        {
            get { return _ImpuestoAct; }
            set { _ImpuestoAct = value; }
        }
        private double _ImpoAct;

        public double ImpoAct
        {
            get { return _ImpoAct; }
            set { _ImpoAct = value; }
        }
    }
}
