/*
 * Builds a PDF report of monthly amounts for each haber code in one year, using iTextSharp, with a
 * subtotal and an average per code and a grand total at the end. Callers set DataSource,
 * DataSourceEmpresa, DataSourceEmpresaGeneral, FileOut, Ano and UserName, then call CreateReport.
 * CreateReport walks the rows of the first table in order and starts a group whenever IdHaber
 * changes. For each group it closes the previous one with MakeGroupFooter, opens a new page,
 * prints PageHeader from the group's first row, and then MakeDetail prints one line per row. Rows
 * are expected to be grouped by IdHaber already; a code that reappears later opens another page,
 * and that footer totals every row with the code.
 */
using System;
using System.Web;

using System.Data;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Remuneraciones.EventsController;
using Remuneraciones.DataSetFT;

namespace Login.Remuneracion.Reportes
{
    public class rptListadoAnualHaberes
    {
        /// <summary>
        /// Must hold a DSListadoAnualHaberPorMes, because CreateReport casts it to that type and
        /// casts each row of Tables[0] to ListadoAnualHaberTrabajadorRow.
        /// </summary>
        DataSet _dataSource;
        /// <summary>
        /// Only Rows[0] is read, in PageHeader, so the Empresa table needs at least one row before
        /// CreateReport runs.
        /// </summary>
        DSEmpresa _dataSourceEmpresa;
        Remuneraciones.DataSetFT.DSEmpresaGeneral _dataSourceEmpresaGeneral;
        string _fileOut;
        /// <summary>
        /// Printed under the report title on every group page.
        /// </summary>
        int _Ano;
        string _Mes;
        string _UserName;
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
        public int Ano
        {
            get { return _Ano; }
            set { _Ano = value; }
        }
        public string Mes
        {
            get { return _Mes; }
            set { _Mes = value; }
        }
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        /// <summary>
        /// These fonts are shared by every table; the 7-point fntTitle keeps the company block
        /// small.
        /// </summary>
        Font fntTblDetail = FontFactory.GetFont(BaseFont.HELVETICA, 10, Font.NORMAL);
        Font fntTblFooter = FontFactory.GetFont(BaseFont.HELVETICA, 10, Font.BOLD);
        Font fntTitle = FontFactory.GetFont(BaseFont.HELVETICA, 7, Font.BOLD);
        Font fntTitleTbl = FontFactory.GetFont(BaseFont.HELVETICA, 10, Font.BOLD);
        Font font_title = FontFactory.GetFont(BaseFont.HELVETICA, 12, Font.BOLD);
        /// <summary>
        /// Goes up by one for each detail row and by two in MakeReportFooter.
        /// </summary>
        int RowPrinted = 0;

        public rptListadoAnualHaberes() { }
        private void PageHeader(Document document, DSListadoAnualHaberPorMes.ListadoAnualHaberTrabajadorRow wDR)
        {
            // Both lookups index Rows[0] directly and throw if their tables are empty.
            DSEmpresa.EmpresaRow emp = ((DSEmpresa.EmpresaRow)(_dataSourceEmpresa.Empresa).Rows[0]);
            DSEmpresaGeneral.EmpresaGeneralRow empGen = ((DSEmpresaGeneral.EmpresaGeneralRow)(_dataSourceEmpresaGeneral.EmpresaGeneral).Rows[0]);
            Controller instance = Controller.GetInstance();
            DSComuna dsComuna = instance.GetComuna(emp.Comuna);
            // If no comuna is found, the COMUNA and CIUDAD lines stay blank; if one is found, the
            // city lookup reads Rows[0] without checking the count.
            DSComuna.ComunaRow rowComuna = dsComuna.Comuna.Rows.Count > 0 ? (DSComuna.ComunaRow)(dsComuna.Comuna.Rows[0]) : null;
            string CiudadNom = "";
            if (dsComuna.Comuna.Rows.Count > 0)
                CiudadNom = ((DSCiudad.CiudadRow)(instance.GetCiudad(((DSComuna.ComunaRow)(dsComuna.Comuna.Rows[0])).Cod_Ciudad)).Tables[0].Rows[0]).NomCiudad;
            // Four columns with relative widths 30/50/5/15. Company data fills the first column,
            // date, time and user fill the last, and blank cells pad the middle columns so each
            // row totals four cells.
            PdfPTable tblHeader = new PdfPTable(4);
            tblHeader.DefaultCell.Padding = 1;
            tblHeader.DefaultCell.Border = Rectangle.NO_BORDER;
            float[] headsWEnd = { 30, 50, 5, 15 };
            tblHeader.SetTotalWidth(headsWEnd);
            tblHeader.WidthPercentage = 98.0f;
            tblHeader.AddCell(new Phrase("EMPRESA   : " + emp.RazonSocial, fntTitle));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase("RUT              : " + empGen.Rut + "-" + empGen.Digito, fntTitle));
            tblHeader.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase(" ", fntTitle));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase("DIRECCION : " + emp.Direccion, fntTitle));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase("Fecha    : " + (System.DateTime.Now).ToShortDateString(), fntTitle));
            tblHeader.AddCell(new Phrase("COMUNA     : " + (rowComuna == null ? "" : rowComuna.NomComuna), fntTitle));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase("Hora      : " + System.DateTime.Now.ToShortTimeString(), fntTitle));
            tblHeader.AddCell(new Phrase("CIUDAD       : " + CiudadNom, fntTitle));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase("Usuario: " + this.UserName, fntTitle));
            // Giro spans two columns, and colspan goes back to 1 so that two more cells complete
            // the row (2+1+1=4).
            tblHeader.DefaultCell.Colspan = 2;
            tblHeader.AddCell(new Phrase("Giro              : " + emp.Giro, fntTitle));
            tblHeader.DefaultCell.Colspan = 1;
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            tblHeader.AddCell(new Phrase(" ", fntTitle));
            tblHeader.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            // With colspan 4, each of the next three cells takes a full row: the title, the year,
            // then a blank spacer.
            tblHeader.DefaultCell.Colspan = 4;
            tblHeader.AddCell(new Phrase(" INFORME ANUAL DE HABERES POR MES ", this.font_title));
            tblHeader.AddCell(new Phrase(this._Ano.ToString(), this.font_title));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            document.Add(tblHeader);
            // A boxed two-cell row shows the code and name of the current haber, taken from the
            // group's first row.
            PdfPTable tblValoresHaber = new PdfPTable(2);
            tblValoresHaber.DefaultCell.Padding = 1;
            float[] heads = { 30, 70 };
            tblValoresHaber.SetTotalWidth(heads);
            tblValoresHaber.WidthPercentage = 98.0f;
            tblValoresHaber.DefaultCell.SetLeading(2, 1.5f);
            tblValoresHaber.DefaultCell.BorderWidth = 0.5f;
            tblValoresHaber.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            tblValoresHaber.AddCell(new Phrase("CODIGO : " + wDR.IdHaber, fntTitleTbl));
            tblValoresHaber.AddCell(new Phrase("NOMBRE : " + wDR.NombreHaber, fntTitleTbl));
            document.Add(tblValoresHaber);
        }
        private void MakeDetail(Document document, DSListadoAnualHaberPorMes.ListadoAnualHaberTrabajadorRow wDR)
        {
            // The first and last cells are empty, so month and amount sit in the middle two of the
            // 30/30/20/20 columns.
            PdfPTable tblDetail = new PdfPTable(4);
            float[] headsWDetail = { 30, 30, 20, 20 };
            tblDetail.SetTotalWidth(headsWDetail);
            tblDetail.WidthPercentage = 95f;

            tblDetail.DefaultCell.BorderWidth = 0;
            tblDetail.DefaultCell.BorderWidthTop = 0;
            tblDetail.DefaultCell.BorderWidthLeft = 0;
            tblDetail.DefaultCell.BorderWidthRight = 0;
            tblDetail.DefaultCell.BorderWidthBottom = 0;
            tblDetail.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            tblDetail.AddCell(new Phrase("", fntTblDetail));
            tblDetail.AddCell(new Phrase(wDR.Mes, fntTblDetail));
            tblDetail.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            // "##,0" groups thousands and drops decimals with rounding, so 1234567.6 prints as
            // 1,234,568 (the separator follows the current culture).
            tblDetail.AddCell(new Phrase(wDR.Monto.ToString("##,0"), fntTblDetail));
            tblDetail.AddCell(new Phrase("", fntTblDetail));

            document.Add(tblDetail);
            RowPrinted++;
        }
        private void MakeGroupFooter(Document document, DSListadoAnualHaberPorMes ds, string idHaber)
        {
            PdfPTable tblFooter = new PdfPTable(4);
            float[] headsWFtr = { 30, 30, 20, 20 };
            tblFooter.SetTotalWidth(headsWFtr);
            tblFooter.WidthPercentage = 95f;
            tblFooter.DefaultCell.BorderWidth = 0;
            tblFooter.DefaultCell.BorderWidthTop = 0;
            tblFooter.DefaultCell.BorderWidthLeft = 0;
            tblFooter.DefaultCell.BorderWidthRight = 0;
            tblFooter.DefaultCell.BorderWidthBottom = 0;
            tblFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            // The filter matches every row with this idHaber in the whole table, not only the
            // consecutive rows just printed.
            Object montoTotal = ds.ListadoAnualHaberTrabajador.Compute("SUM(Monto)", " idHaber = '" + idHaber + "'");
            // The average is the sum divided by the row count, so 12 months summing 1,200,000 give
            // 100,000.
            Object montoPromedio = ds.ListadoAnualHaberTrabajador.Compute("SUM(Monto) / COUNT(idHaber)", " idHaber = '" + idHaber + "'");
            // The footer is two rows of four cells each: spacer, label, right-aligned value,
            // spacer.
            tblFooter.AddCell(new Phrase(" ", fntTblFooter));
            tblFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            tblFooter.AddCell(new Phrase("TOTAL HABER    :", fntTblFooter));
            tblFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            tblFooter.AddCell(new Phrase(montoTotal == null ? "" : ((Double)montoTotal).ToString("##,0"), fntTblFooter));
            tblFooter.AddCell(new Phrase(" ", fntTblFooter));
            tblFooter.AddCell(new Phrase(" ", fntTblFooter));
            tblFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            tblFooter.AddCell(new Phrase("PROMEDIO HABER :", fntTblFooter));
            tblFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            tblFooter.AddCell(new Phrase(montoPromedio == null ? "" : ((Double)montoPromedio).ToString("##,0"), fntTblFooter));
            tblFooter.AddCell(new Phrase(" ", fntTblFooter));
            document.Add(tblFooter);
        }
        private void MakeReportFooter(Document document, DSListadoAnualHaberPorMes ds)
        {
            PdfPTable tblFooter = new PdfPTable(4);
            float[] headsWFtr = { 30, 30, 20, 20 };
            tblFooter.SetTotalWidth(headsWFtr);
            tblFooter.WidthPercentage = 95f;
            tblFooter.DefaultCell.BorderWidth = 0;
            // The 0.5 top border draws a rule above each cell. The first row of four blank cells
            // therefore gives a line and a gap before the grand total.
            tblFooter.DefaultCell.BorderWidthTop = 0.5f;
            tblFooter.DefaultCell.BorderWidthLeft = 0;
            tblFooter.DefaultCell.BorderWidthRight = 0;
            tblFooter.DefaultCell.BorderWidthBottom = 0;
            tblFooter.AddCell(new Phrase(" ", fntTblFooter));
            tblFooter.AddCell(new Phrase(" ", fntTblFooter));
            tblFooter.AddCell(new Phrase(" ", fntTblFooter));
            tblFooter.AddCell(new Phrase(" ", fntTblFooter));
            // An empty filter sums every row. On an empty table Compute returns DBNull.Value, and
            // the cell is left blank.
            Object montoTotal = ds.ListadoAnualHaberTrabajador.Compute("SUM(Monto)", "");
            tblFooter.AddCell(new Phrase(" ", fntTblFooter));
            tblFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            tblFooter.AddCell(new Phrase("TOTAL GENERAL", fntTblFooter));
            tblFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            tblFooter.AddCell(new Phrase(montoTotal == DBNull.Value ? "" : ((Double)montoTotal).ToString("##,0"), fntTblFooter));
            tblFooter.AddCell(new Phrase(" ", fntTblFooter));
            document.Add(tblFooter);
            RowPrinted += 2;
        }
        public void CreateReport()
        {
            string fileOut = _fileOut;
            // A4 page with margins left 0, right 0, top 5 and bottom 20.
            Document doc = new Document(PageSize.A4, 0, 0, 5, 20);
            try
            {
                // The writer binds to doc, and FileMode.Create overwrites any existing file at
                // FileOut.
                PdfWriter.GetInstance(doc, new FileStream(fileOut, FileMode.Create));
                doc.Open();

                // An empty string marks that no group has started yet, which keeps the first row
                // from emitting a footer.
                string codHaber = "";

                foreach (DSListadoAnualHaberPorMes.ListadoAnualHaberTrabajadorRow regTrab in this.DataSource.Tables[0].Rows)
                {
                    if (regTrab.IdHaber != codHaber)
                    {
                        if (codHaber != "")
                            MakeGroupFooter(doc, (DSListadoAnualHaberPorMes)DataSource, codHaber);
                        codHaber = regTrab.IdHaber;
                        // The new page puts each group on its own page; iTextSharp ignores NewPage
                        // on a page that is still empty, so the first group does not leave a blank
                        // page.
                        doc.NewPage();
                        PageHeader(doc, regTrab);
                    }
                    MakeDetail(doc, regTrab);
                }
                // The loop only closes a group when the next one starts, so the last group's
                // footer is written here.
                if (codHaber != "")
                    MakeGroupFooter(doc, (DSListadoAnualHaberPorMes)DataSource, codHaber);
                // The grand total is added even when the table has no rows, in which case it is
                // the only content.
                MakeReportFooter(doc, (DSListadoAnualHaberPorMes)DataSource);
                doc.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // On success, Close has already run and IsOpen is false. This path closes the
                // document only when an exception stopped the work partway.
                if (doc.IsOpen())
                    doc.Close();
            }

        }
    }
}
