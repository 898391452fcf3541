/*
 * Builds a PDF annual listing of haber amounts per worker from a typed DataSet and writes it with
 * iTextSharp to the path in FileOut. CreateReport reads the rows in order and groups them. A
 * change of idHaber starts a new page with the company header, and a change of IdTrabajador prints
 * a worker heading. Each row prints one month and its amount. Worker, haber and grand totals are
 * computed with DataTable.Compute over the whole table as each group closes. The caller sets
 * DataSource, DataSourceEmpresa, DataSourceEmpresaGeneral, FileOut, Ano and UserName before
 * calling CreateReport, and RowPrinted is the line counter every print method shares.
 */
using System;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.Resources;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Remuneraciones.EventsController;
using Remuneraciones.DataSetFT;

namespace Login.Remuneracion.Reportes
{
    /// <summary>
    /// Holds its inputs in properties and its page position in RowPrinted, so one instance builds
    /// one report at a time.
    /// </summary>
    public class rptListadoAnualHaberesTrabajador
    {
        /// <summary>
        /// Line budget per page in RowPrinted units. It is checked only after a detail row, so
        /// footers printed after that check can run a page past it.
        /// </summary>
        private const int MAX_ROW_PAGE = 45;

        /// <summary>
        /// Must really be a DSListadoAnualHaberTrabajador, because CreateReport casts it to that
        /// type and casts each row of its first table to ListadoAnualHaberPorTrabajadorRow.
        /// </summary>
        private DataSet _dataSource;
        /// <summary>
        /// Only the first Empresa row is read, for the name, address, comuna and giro in every page
        /// header.
        /// </summary>
        Remuneraciones.DataSetFT.DSEmpresa _dataSourceEmpresa;
        /// <summary>
        /// Only the first EmpresaGeneral row is read, for the RUT and its check digit.
        /// </summary>
        Remuneraciones.DataSetFT.DSEmpresaGeneral _dataSourceEmpresaGeneral;
        /// <summary>
        /// CreateReport opens this path with FileMode.Create, so an existing file is overwritten.
        /// </summary>
        private string _fileOut;

        /// <summary>
        /// Printed as its own full-width line under the report title.
        /// </summary>
        private int _Ano;
        private string _Mes;
        private string _UserName;

        public System.Data.DataSet DataSource
        {
            get
            {
                return this._dataSource;
            }
            set { this._dataSource = value; }
        }

        public Remuneraciones.DataSetFT.DSEmpresa DataSourceEmpresa
        {
            get
            {
                return this._dataSourceEmpresa;
            }
            set { this._dataSourceEmpresa = value; }
        }

        public Remuneraciones.DataSetFT.DSEmpresaGeneral DataSourceEmpresaGeneral
        {
            get
            {
                return this._dataSourceEmpresaGeneral;
            }
            set { this._dataSourceEmpresaGeneral = value; }
        }

        public string FileOut
        {
            get
            {
                return this._fileOut;
            }
            set { this._fileOut = value; }
        }

        public int Ano
        {
            get
            {
                return this._Ano;
            }
            set { this._Ano = value; }
        }

        public string Mes
        {
            get
            {
                return this._Mes;
            }
            set { this._Mes = value; }
        }

        /// <summary>
        /// Printed in the page header next to "Usuario".
        /// </summary>
        public string UserName
        {
            get
            {
                return this._UserName;
            }
            set { this._UserName = value; }
        }

        // Font	
        private iTextSharp.text.Font fntTblDetail = FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.NORMAL);
        private iTextSharp.text.Font fntTblFooter = FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.BOLD);
        /// <summary>
        /// The 7-point bold font is used for every company field in the page header. The 10-point
        /// fonts are used for the table text.
        /// </summary>
        private iTextSharp.text.Font fntTitle = FontFactory.GetFont("Helvetica", 7, iTextSharp.text.Font.BOLD);
        private iTextSharp.text.Font fntTitleTbl = FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.BOLD);

        private iTextSharp.text.Font font_title = FontFactory.GetFont("Helvetica", 12, iTextSharp.text.Font.BOLD);

        /// <summary>
        /// Lines used on the current page. Each new page sets it to 1 for the page header. A detail
        /// row or worker heading adds 1, each worker or haber footer adds 2, and the report footer
        /// adds 1.
        /// </summary>
        private int RowPrinted = 0;

        public rptListadoAnualHaberesTrabajador()
        {
        }

        /// <summary>
        ///  Permite imprimir encabezado de cada página..
        /// </summary>
        private void PageHeader(Document document, DSListadoAnualHaberTrabajador.ListadoAnualHaberPorTrabajadorRow wDR)
        {
            // Datos de la Empresa, tabla DatosGenerales
            DSEmpresa.EmpresaRow eWDR = (DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
            // Both company tables must hold at least one row, or indexing row 0 throws before
            // anything is drawn.
            DSEmpresaGeneral.EmpresaGeneralRow egWDR = (DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
            // Obtiene nombre Comuna y Ciudad
            Remuneraciones.EventsController.Controller controller = Remuneraciones.EventsController.Controller.GetInstance();
            // The comuna is looked up again for each page header, so every page break makes a call
            // through the controller.
            DSComuna dsComuna = controller.GetComuna(eWDR.Comuna);
            // With no comuna found, the COMUNA and CIUDAD fields print empty instead of failing.
            DSComuna.ComunaRow cWDR = dsComuna.Comuna.Rows.Count > 0 ? (DSComuna.ComunaRow)dsComuna.Comuna.Rows[0] : null;
            // The city is reached through the comuna's Cod_Ciudad and the first row of the first
            // table GetCiudad returns, so that result must hold a row whenever a comuna exists.
            string nombreCiudad = "";
            if (dsComuna.Comuna.Rows.Count > 0)
                nombreCiudad = ((DSCiudad.CiudadRow)controller.GetCiudad(((DSComuna.ComunaRow)dsComuna.Comuna.Rows[0]).Cod_Ciudad).Tables[0].Rows[0]).NomCiudad;

            // Titulo de página
            PdfPTable tblTitle = new PdfPTable(4);
            // With no borders and small padding the header reads as free text, not as a grid.
            tblTitle.DefaultCell.Padding = 1f;
            tblTitle.DefaultCell.Border = Rectangle.NO_BORDER;

            // These widths act as proportions of the 98 percent table width, because the width is
            // not locked. The second column takes half and the third only 5 parts.
            float[] wtitle = new float[] { 30, 50, 5, 15 };
            tblTitle.SetTotalWidth(wtitle);
            tblTitle.WidthPercentage = 98;
            // Cells fill left to right four per row. Company fields go in column one, and date,
            // time and user go in column four of rows three to five, with blank cells padding
            // every gap.
            tblTitle.AddCell(new Phrase("EMPRESA   : " + eWDR.RazonSocial, fntTitle));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase("RUT              : " + egWDR.Rut + "-" + egWDR.Digito, fntTitle));
            tblTitle.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT; ;
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase(" ", fntTitle));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase("DIRECCION : " + eWDR.Direccion, fntTitle));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            // Date and time come from the machine clock when the page is drawn, so continuation
            // pages can show a later time than the first page.
            tblTitle.AddCell(new Phrase("Fecha    : " + System.DateTime.Now.ToShortDateString(), fntTitle));
            tblTitle.AddCell(new Phrase("COMUNA     : " + (cWDR == null ? "" : cWDR.NomComuna), fntTitle));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase("Hora      : " + System.DateTime.Now.ToShortTimeString(), fntTitle));
            tblTitle.AddCell(new Phrase("CIUDAD       : " + nombreCiudad, fntTitle));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase("Usuario: " + UserName, fntTitle));

            // The giro cell spans two columns, so two more cells complete that row of four.
            tblTitle.DefaultCell.Colspan = 2;
            tblTitle.AddCell(new Phrase("Giro              : " + eWDR.Giro, fntTitle));
            tblTitle.DefaultCell.Colspan = 1;
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));
            tblTitle.AddCell(new Phrase(" ", fntTitle));

            tblTitle.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER; ;
            // With a span of 4, each following phrase becomes a centered full-width line: the
            // title, the year, then a blank spacer.
            tblTitle.DefaultCell.Colspan = 4;
            tblTitle.AddCell(new Phrase(" INFORME ANUAL DE HABERES POR TRABAJADOR ", font_title));
            tblTitle.AddCell(new Phrase(_Ano.ToString(), font_title));
            tblTitle.AddCell(new Phrase(" ", fntTitleTbl));

            document.Add(tblTitle);

            // Titulo de tabla
            PdfPTable tblTitleCol = new PdfPTable(2);
            tblTitleCol.DefaultCell.Padding = 1f;

            float[] tblTitleColW = new float[] { 30, 70 };
            tblTitleCol.SetTotalWidth(tblTitleColW);
            tblTitleCol.WidthPercentage = 98;
            // A fixed leading of 2 plus 1.5 times the font size gives these bordered title cells
            // more height than the body rows.
            tblTitleCol.DefaultCell.SetLeading(2f, 1.5f);
            tblTitleCol.DefaultCell.BorderWidth = 0.5F;

            tblTitleCol.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER; ;
            tblTitleCol.AddCell(new Phrase("CODIGO : " + wDR.idHaber, fntTitleTbl));
            tblTitleCol.AddCell(new Phrase("NOMBRE : " + wDR.NombreHaber, fntTitleTbl));

            document.Add(tblTitleCol);
        }

        /// <summary>
        ///  Permite imprimir detalle del reporte.
        /// </summary>
        private void MakeDetail(Document document, DSListadoAnualHaberTrabajador.ListadoAnualHaberPorTrabajadorRow wDR)
        {
            // The four columns (30, 30, 20, 20) match the footer tables, so months and amounts
            // line up with the totals below them.
            PdfPTable tblDetail = new PdfPTable(4);
            // Modifica el tamaño del ancho de las columnas
            float[] wdDetail = new float[] { 30, 30, 20, 20 };

            tblDetail.SetTotalWidth(wdDetail);
            tblDetail.WidthPercentage = 95;
            tblDetail.DefaultCell.BorderWidth = 0;
            tblDetail.DefaultCell.BorderWidthTop = 0;
            tblDetail.DefaultCell.BorderWidthLeft = 0;
            tblDetail.DefaultCell.BorderWidthRight = 0;
            tblDetail.DefaultCell.BorderWidthBottom = 0;

            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            // The empty first cell indents the month under the worker heading.
            tblDetail.AddCell(new Phrase("", fntTblDetail));

            tblDetail.AddCell(new Phrase(wDR.Mes, fntTblDetail));

            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;

            // "##,0" rounds to a whole number and groups thousands with the current culture's
            // separator. For example, 1234567.6 prints as 1,234,568 in a culture that uses commas.
            tblDetail.AddCell(new Phrase(wDR.Monto.ToString("##,0"), fntTblDetail));
            tblDetail.AddCell(new Phrase("", fntTblDetail));

            document.Add(tblDetail);
            // Counts one line for CreateReport's page break check.
            RowPrinted++;
        }

        /// <summary>
        ///  Permite imprimir detalle del reporte.
        /// </summary>
        private void MakeGroupHeader(Document document, DSListadoAnualHaberTrabajador.ListadoAnualHaberPorTrabajadorRow wDR, string idTrabajador)
        {
            // Three columns (30, 50, 20) with a bottom rule of 0.5 underline the worker's code and
            // name.
            PdfPTable tblDetail = new PdfPTable(3);
            // Modifica el tamaño del ancho de las columnas
            float[] wdDetail = new float[] { 30, 50, 20 };

            tblDetail.SetTotalWidth(wdDetail);
            tblDetail.WidthPercentage = 95;
            tblDetail.DefaultCell.BorderWidth = 0;
            tblDetail.DefaultCell.BorderWidthTop = 0;
            tblDetail.DefaultCell.BorderWidthLeft = 0;
            tblDetail.DefaultCell.BorderWidthRight = 0;
            tblDetail.DefaultCell.BorderWidthBottom = 0.5f;

            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;

            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            // The leading spaces push the worker code in from the left edge of the first column.
            tblDetail.AddCell(new Phrase("      CODIGO : " + wDR.IdTrabajador, fntTblFooter));

            tblDetail.AddCell(new Phrase("NOMBRE : " + wDR.NombreTrabajador, fntTblFooter));

            tblDetail.AddCell(new Phrase(" ", fntTblFooter));

            document.Add(tblDetail);
            // Counts the heading as one line even though CreateReport checks the limit only after
            // detail rows.
            RowPrinted++;
        }

        /// <summary>
        ///  Permite imprimir detalle del reporte.
        /// </summary>
        private void MakeGroupFooter(Document document, DSListadoAnualHaberTrabajador ds, string idTrabajador, string idHaber)
        {
            // Prints the "TOTAL TRABAJADOR" row for one worker within one haber, then a blank
            // spacer row.
            PdfPTable tblDetail = new PdfPTable(4);
            // Modifica el tamaño del ancho de las columnas
            float[] wdDetail = new float[] { 30, 30, 20, 20 };

            tblDetail.SetTotalWidth(wdDetail);
            tblDetail.WidthPercentage = 95;
            tblDetail.DefaultCell.BorderWidth = 0;
            tblDetail.DefaultCell.BorderWidthTop = 0;
            tblDetail.DefaultCell.BorderWidthLeft = 0;
            tblDetail.DefaultCell.BorderWidthRight = 0;
            tblDetail.DefaultCell.BorderWidthBottom = 0;

            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            // The sum covers every row in the table that matches both ids, not only the rows just
            // printed. It equals the group's total only when each worker and haber pair appears as
            // one unbroken run of rows.
            object montoTotal = ds.ListadoAnualHaberPorTrabajador.Compute("SUM(Monto)", " idTrabajador = '" + idTrabajador + "' AND idHaber = '" + idHaber + "'");

            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;

            tblDetail.AddCell(new Phrase("TOTAL TRABAJADOR :", fntTblFooter));

            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;

            // Compute returns DBNull when no row matches, and that case prints an empty total
            // cell.
            if (montoTotal != System.DBNull.Value)
                tblDetail.AddCell(new Phrase(montoTotal == null ? "" : ((Double)montoTotal).ToString("##,0"), fntTblFooter));
            else
                tblDetail.AddCell(new Phrase("", fntTblFooter));

            tblDetail.AddCell(new Phrase(" ", fntTblFooter));

            // These blank cells form the spacer row under the total, which is why this footer
            // counts as two lines.
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));

            document.Add(tblDetail);
            RowPrinted += 2;
        }


        /// <summary>
        ///  Permite imprimir detalle del reporte.
        /// </summary>
        private void MakeGroupFooterHaber(Document document, DSListadoAnualHaberTrabajador ds, string idHaber)
        {
            PdfPTable tblDetail = new PdfPTable(4);
            // Modifica el tamaño del ancho de las columnas
            float[] wdDetail = new float[] { 30, 30, 20, 20 };

            tblDetail.SetTotalWidth(wdDetail);
            tblDetail.WidthPercentage = 95;
            tblDetail.DefaultCell.BorderWidth = 0;
            tblDetail.DefaultCell.BorderWidthTop = 0;
            tblDetail.DefaultCell.BorderWidthLeft = 0;
            tblDetail.DefaultCell.BorderWidthRight = 0;
            tblDetail.DefaultCell.BorderWidthBottom = 0;

            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            // Totals Monto over all workers of this haber, using the same whole-table filtering as
            // the worker footer.
            object montoTotal = ds.ListadoAnualHaberPorTrabajador.Compute("SUM(Monto)", " idHaber = '" + idHaber + "'");

            // The first four blank cells make a spacer row with no border before the underlined
            // total.
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));

            // Setting the bottom border here underlines only the second row, which holds the haber
            // total.
            tblDetail.DefaultCell.BorderWidthBottom = 0.5f;
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));

            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            tblDetail.AddCell(new Phrase("TOTAL HABER :", fntTblFooter));

            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            // The sum is cast to Double, so Monto must be a double column and at least one row
            // must match. CreateReport calls this only with an idHaber it has just read from a
            // row.
            tblDetail.AddCell(new Phrase(montoTotal == null ? "" : ((Double)montoTotal).ToString("##,0"), fntTblFooter));

            tblDetail.AddCell(new Phrase(" ", fntTblFooter));

            document.Add(tblDetail);
            // Counts the spacer row and the total row.
            RowPrinted += 2;
        }

        /// <summary>
        ///  Permite imprimir detalle del reporte.
        /// </summary>
        private void MakeReportFooter(Document document, DSListadoAnualHaberTrabajador ds)
        {
            PdfPTable tblDetail = new PdfPTable(4);
            // Modifica el tamaño del ancho de las columnas
            float[] wdDetail = new float[] { 30, 30, 20, 20 };

            tblDetail.SetTotalWidth(wdDetail);
            tblDetail.WidthPercentage = 95;
            tblDetail.DefaultCell.BorderWidth = 0;
            // A 0.5 top border on every cell draws a rule above the spacer row and again above the
            // grand total row.
            tblDetail.DefaultCell.BorderWidthTop = 0.5f;
            tblDetail.DefaultCell.BorderWidthLeft = 0;
            tblDetail.DefaultCell.BorderWidthRight = 0;
            tblDetail.DefaultCell.BorderWidthBottom = 0;

            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.AddCell(new Phrase(" ", fntTblFooter));

            // An empty filter makes Compute sum Monto over the whole table.
            object montoTotal = ds.ListadoAnualHaberPorTrabajador.Compute("SUM(Monto)", "");

            tblDetail.AddCell(new Phrase(" ", fntTblFooter));
            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;

            tblDetail.AddCell(new Phrase("TOTAL GENERAL", fntTblFooter));

            tblDetail.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            tblDetail.AddCell(new Phrase(montoTotal == null ? "" : ((Double)montoTotal).ToString("##,0"), fntTblFooter));

            tblDetail.AddCell(new Phrase(" ", fntTblFooter));

            document.Add(tblDetail);

            // Counts one line, although no page check follows because the report ends here.
            RowPrinted++;
        }

        /// <summary>
        /// Builds and writes the whole PDF. Groups break only when idHaber or IdTrabajador differs
        /// from the previous row, so rows must come sorted by haber and then by worker, or a group
        /// appears more than once.
        /// </summary>
        public void CreateReport()
        {
            string fileName = _fileOut;
            // A4 with no side margins, 5 points at the top and 20 at the bottom. The tables' width
            // percentages provide the side spacing.
            Document document = new Document(PageSize.A4, 0f, 0f, 5f, 20f);
            try
            {
                // PdfWriter writes to this stream, and closing the document finishes the PDF file.
                FileStream fs = new FileStream(fileName, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(document, fs);

                document.Open();
                // Validación para los datos en el reporte
                string codHaber = "";
                string codTrab = "";

                // An empty table throws here, after the file has already been created and the
                // document opened.
                if (DataSource.Tables[0].Rows.Count == 0)
                    throw new Exception("No hay información para el informe, no se generaron páginas para el archivo");

                int rowRead = 0;
                // The foreach casts each row to the typed row class, so any other DataSet type
                // fails on the first row.
                foreach (DSListadoAnualHaberTrabajador.ListadoAnualHaberPorTrabajadorRow rWDR in DataSource.Tables[0].Rows)
                {
                    // A haber change closes the previous worker and haber groups, if any, and
                    // starts a new page. The first row, with codHaber still "", only opens the
                    // group.
                    if (rWDR.idHaber != codHaber)
                    {
                        // The previous worker's footer must come before the haber footer so the
                        // totals nest: worker, then haber.
                        if (codHaber != "")
                        {
                            MakeGroupFooter(document, (DSListadoAnualHaberTrabajador)DataSource, codTrab, codHaber);
                            MakeGroupFooterHaber(document, (DSListadoAnualHaberTrabajador)DataSource, codHaber);
                        }
                        codHaber = rWDR.idHaber;
                        // Reset to 1 for the page header that follows. On the first row, NewPage
                        // leaves the opened page in use because that page is still empty.
                        RowPrinted = 1;
                        document.NewPage();
                        PageHeader(document, rWDR);

                        // codTrab is set here so the worker check below sees no change. A first
                        // worker that also starts a new haber gets its heading only once.
                        codTrab = rWDR.IdTrabajador;
                        MakeGroupHeader(document, rWDR, codTrab);
                    }

                    // A worker change inside the same haber closes the previous worker's footer
                    // and prints the new heading. codTrab is never "" after the first row, so the
                    // footer always prints here.
                    if (rWDR.IdTrabajador != codTrab)
                    {
                        if (codTrab != "")
                            MakeGroupFooter(document, (DSListadoAnualHaberTrabajador)DataSource, codTrab, codHaber);

                        codTrab = rWDR.IdTrabajador;
                        MakeGroupHeader(document, rWDR, rWDR.IdTrabajador);
                    }

                    // Every row becomes exactly one detail line, so one month appears once for
                    // each row read.
                    MakeDetail(document, rWDR);
                    rowRead++;

                    // Permite hacer cambio de página, en caso que se superar la cantidad máxima de filas por página...
                    if (RowPrinted >= MAX_ROW_PAGE)
                    {
                        // For example, after the page header and a worker heading (RowPrinted =
                        // 2), the 43rd detail row brings the count to 45 and starts the next page.
                        RowPrinted = 1;
                        document.NewPage();

                        // The continuation page repeats the company and haber header but not the
                        // worker heading, so detail rows continue under the haber title.
                        PageHeader(document, rWDR);
                    }
                }

                // The loop closes groups only when an id changes, so the last worker, the last
                // haber and the grand total are printed here.
                MakeGroupFooter(document, (DSListadoAnualHaberTrabajador)DataSource, codTrab, codHaber);
                MakeGroupFooterHaber(document, (DSListadoAnualHaberTrabajador)DataSource, codHaber);
                MakeReportFooter(document, (DSListadoAnualHaberTrabajador)DataSource);

                // Closing here writes the finished PDF. The finally block closes the document only
                // if an exception left it open.
                document.Close();
            }
            catch (Exception objException)
            {
                throw objException;
            }
            finally
            {
                // Cierre de variables de entorno...
                if (document.IsOpen())
                    document.Close();
            }
        }
    }
}
