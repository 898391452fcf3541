/*
 * Builds a PDF pay-settlement report with iTextSharp from a dataset of settlement rows grouped by
 * worker. CreateReport walks the first table of DataSource in order. Each time the worker id
 * changes, it closes the previous worker's block with a footer, starts a new page, and writes the
 * company header and the worker's header. Every row then becomes one four-column detail line, and
 * the "LIQUIDO A PAGAR" row supplies the net amount that the footer spells out in words.
 * DataSource, DataSourceEmpresa, DataSourceEmpresaGeneral and FileOut must be set before
 * CreateReport is called.
 */
using System;
using System.IO;
using System.Data;
using System.Resources;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html;
using Municipalidad.Utils;
using Remuneraciones.EventsController;
using Remuneraciones.DataSetFT;
using System.Data.SqlClient;



namespace DrateRix.Reportes
{
	public class rptLiquidacion
	{
        private const int MAX_ROW_PAGE = 68;
        /// <summary>
        /// CreateReport casts every row of Tables[0] to LiquidacionesRow, and it expects each
        /// worker's rows to be contiguous.
        /// </summary>
        public DataSet DataSource { get { return _dataSource; } set { _dataSource = value; } }
        private DataSet _dataSource;
        /// <summary>
        /// PageHeader reads only the first Empresa row, for the company name, the address and the
        /// commune lookup, so the table needs at least one row.
        /// </summary>
        public Remuneraciones.DataSetFT.DSEmpresa DataSourceEmpresa { get { return _dataSourceEmpresa; } set { _dataSourceEmpresa = value; } }
        private Remuneraciones.DataSetFT.DSEmpresa _dataSourceEmpresa;

        /// <summary>
        /// PageHeader reads only the first EmpresaGeneral row, for the company RUT and check digit.
        /// </summary>
        public Remuneraciones.DataSetFT.DSEmpresaGeneral DataSourceEmpresaGeneral { get { return _dataSourceEmpresaGeneral; } set { _dataSourceEmpresaGeneral = value; } }
        private Remuneraciones.DataSetFT.DSEmpresaGeneral _dataSourceEmpresaGeneral;

        /// <summary>
        /// The file at this path is created, or overwritten if it exists, by CreateReport.
        /// </summary>
        public string FileOut { get { return _fileOut; } set { _fileOut = value; } }
        private string _fileOut;



        /// <summary>
        /// These fonts are shared by every section; all are Helvetica 10 except font_title, which
        /// is 14 bold.
        /// </summary>
        Font fntTblDetail = FontFactory.GetFont("Helvetica", 10, Font.NORMAL);
        Font fntTblDetailBold = FontFactory.GetFont("Helvetica", 10, Font.BOLD);
        Font fntTblFooter = FontFactory.GetFont("Helvetica", 10, Font.BOLD);
        Font fntTblHeader = FontFactory.GetFont("Helvetica", 10, Font.NORMAL);
        Font fntTitle = FontFactory.GetFont("Helvetica", 10, Font.BOLD);
        Font fntTitleTbl = FontFactory.GetFont("Helvetica", 10, Font.BOLD);
        Font font_title = FontFactory.GetFont("Helvetica", 14, Font.BOLD);

        int RowPrinted = 0;

        public rptLiquidacion()
        {
        }

        private void PageHeader(Document document)
        {

            
            // Rows[0] throws if either company table is empty, which stops the report before
            // anything is written for that page.
            Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow W_DRE = (Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
            Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow W_DRG = (Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];

           
            Remuneraciones.EventsController.Controller W_Controller=Remuneraciones.EventsController.Controller.GetInstance();
            DSComuna ComunaTbl=W_Controller.GetComuna(W_DRE.Comuna);
            // The commune lookup must return at least one row, or this indexing throws.
            DSComuna.ComunaRow ComunaRw=(DSComuna.ComunaRow)ComunaTbl.Comuna.Rows[0];

            PdfPTable datos = new PdfPTable(2);
            datos.DefaultCell.Padding = 1f;
            datos.DefaultCell.Border = Rectangle.NO_BORDER;
            float[] widths;
            // With WidthPercentage set, these act as proportions, so the name takes about seven
            // eighths of 98% of the page width.
            widths = new float[] { 70f, 10f };
            datos.SetTotalWidth(widths);
            datos.WidthPercentage = 98;
            datos.AddCell(new Phrase(W_DRE.RazonSocial, fntTitle));
            datos.AddCell(new Phrase(" ", fntTitleTbl));
            document.Add(datos);


            datos = new PdfPTable(3);
            datos.DefaultCell.Padding = 1f;
            datos.DefaultCell.Border = Rectangle.NO_BORDER;
            datos.WidthPercentage = 98;
            widths = new float[] { 20f, 60f,20f };
            datos.SetTotalWidth(widths);
            datos.AddCell(new Phrase(W_DRG.Rut + "-" + W_DRG.Digito, fntTitle));
            // AddCell takes the default cell's settings at the moment it is called, so the
            // alignment is switched to centre just for the middle column and back to left
            // afterwards.
            datos.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            datos.AddCell(new Phrase(" LIQUIDACION", font_title));
            datos.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datos.AddCell(new Phrase("Fecha  : " + DateTime.Now.ToShortDateString(), fntTitle));
           
            // Cells fill left to right, so this second row reads address | REMUNERACIONES | blank
            // under rut | LIQUIDACION | date.
            datos.AddCell(new Phrase(W_DRE.Direccion, fntTitle));
            datos.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            datos.AddCell(new Phrase("REMUNERACIONES ", font_title));
            datos.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            datos.AddCell(new Phrase(" ", fntTitle));
            document.Add(datos);


            PdfPTable tbl = new PdfPTable(11);
            tbl.DefaultCell.Padding = 1f;
            widths = new float[] { 5f, 26f, 3f, 8f, 8f, 8f, 8f,8f,8f,8f,8f };
            tbl.SetTotalWidth(widths);
            tbl.WidthPercentage = 95;
            tbl.DefaultCell.BorderWidth = 0.5f;
            tbl.DefaultCell.BorderWidthBottom = 0f;
            tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            document.Add(tbl);

        }
        /// <summary>
        /// Writes one data row as a borderless four-column line of quantity, concept, value and
        /// total, using the same column proportions as the gray heading row from MakeGroupHeader.
        /// </summary>
        private void MakeDetail(Document document, DSLiquidaciones.LiquidacionesRow wDR)
        {
            PdfPTable datosDetail = new PdfPTable(4);
            float[] widths;
            widths = new float[] { 12f, 40f,24f,24f };
            datosDetail.SetTotalWidth(widths);
            datosDetail.WidthPercentage = 95;
            datosDetail.DefaultCell.BorderWidth = 0f;
            datosDetail.DefaultCell.BorderWidthTop = 0f;
            datosDetail.DefaultCell.BorderWidthLeft = 0f;
            datosDetail.DefaultCell.BorderWidthRight = 0f;
            datosDetail.DefaultCell.BorderWidthBottom = 0f;
            datosDetail.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

            // Quantity is shown only when it is set and not -1, -2 or 0. For example, Cantidad 2.5
            // with Unidad "H" prints "2.50H" under "N" formatting, with culture-dependent
            // separators. Inside this branch Cantidad is never -1, so the font is always the
            // normal one.
            if (!wDR.IsCantidadNull() && wDR.Cantidad != -1 && wDR.Cantidad != -2 && wDR.Cantidad != 0)
                datosDetail.AddCell(new Phrase(wDR.Cantidad.ToString("N") + wDR.Unidad, wDR.Cantidad != -1 ? fntTblDetail : fntTblDetailBold));
            else
                datosDetail.AddCell(new Phrase("", fntTblDetail));

            datosDetail.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            // A concept is printed bold only when Cantidad is exactly -1. The value and total
            // cells follow the same rule.
            datosDetail.AddCell(new Phrase(wDR.Concepto, wDR.IsCantidadNull() || wDR.Cantidad != -1 ? fntTblDetail :fntTblDetailBold));

            datosDetail.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            // A Valor of 0 or -1 leaves the cell blank. "##,0" groups thousands without decimals,
            // so 1234567 prints as "1,234,567" in an English culture.
            if (!wDR.IsValorNull() && wDR.Valor !=0 && wDR.Valor!=-1)
                datosDetail.AddCell(new Phrase(wDR.Valor.ToString("##,0"), wDR.IsCantidadNull() || wDR.Cantidad != -1 ? fntTblDetail : fntTblDetailBold));
            else
                datosDetail.AddCell(new Phrase("", fntTblDetail));


            if (!wDR.IsTotalNull() && wDR.Total!=0 && wDR.Total !=-1)
                datosDetail.AddCell(new Phrase(wDR.Total.ToString("##,0"), wDR.IsCantidadNull() || wDR.Cantidad != -1 ? fntTblDetail : fntTblDetailBold));
            else
                datosDetail.AddCell(new Phrase("", fntTblDetail));

            document.Add(datosDetail);
  
        }
        /// <summary>
        /// Writes the worker block: id, name, RUT, hire date, position and cost centre in a
        /// borderless two-column table. A gray, fully bordered heading row for the detail columns
        /// follows it.
        /// </summary>
        public void MakeGroupHeader(Document document, DSLiquidaciones.LiquidacionesRow wDR)
        {

            PdfPTable datos = new PdfPTable(2);
            datos.DefaultCell.Padding = 1f;
            datos.DefaultCell.Border = Rectangle.NO_BORDER;
            float[] widths;
            widths = new float[] { 60f,40f };
            datos.SetTotalWidth(widths);
            datos.WidthPercentage = 98;

            // The twelve cells fill exactly six two-column rows. Rows one and six are blank
            // spacers.
            datos.AddCell(new Phrase(" ", fntTblHeader));
            datos.AddCell(new Phrase(" ", fntTblHeader));
            datos.AddCell(new Phrase("CODIGO  : " + wDR.idTrabajador, fntTblHeader));
            datos.AddCell(new Phrase(" ", fntTblHeader));
            datos.AddCell(new Phrase("NOMBRE : " + wDR.TNombre, fntTblHeader));
            datos.AddCell(new Phrase(" ", fntTitle));
            datos.AddCell(new Phrase("R.U.T.      : " + wDR.TRut, fntTblHeader));
            datos.AddCell(new Phrase("FECHA INGRESO : " + wDR.TFechaIng.ToShortDateString(), fntTblHeader));
            datos.AddCell(new Phrase("CARGO   : " + wDR.NombreCargo, fntTblHeader));
            datos.AddCell(new Phrase("CENTRO COSTO  : " + wDR.NombreCosto, fntTblHeader));
            datos.AddCell(new Phrase(" ", fntTblHeader));
            datos.AddCell(new Phrase(" ", fntTblHeader));
            document.Add(datos);
            PdfPTable tbl = new PdfPTable(4);
            tbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.GRAY;
            tbl.DefaultCell.Padding = 1f;
            tbl.DefaultCell.BorderWidthTop = 0.5f;
            tbl.DefaultCell.BorderWidthLeft = 0.5f;
            tbl.DefaultCell.BorderWidthRight = 0.5f;
            tbl.DefaultCell.BorderWidthBottom = 0.5f;
            widths = new float[] { 12f, 40f, 24f, 24f };
            tbl.SetTotalWidth(widths);
            tbl.WidthPercentage = 98;
            tbl.AddCell(new Phrase(" CANTIDAD", fntTitleTbl));
            tbl.AddCell(new Phrase(" CONCEPTO", fntTitleTbl));
            tbl.AddCell(new Phrase(" VALOR", fntTitleTbl));
            tbl.AddCell(new Phrase(" TOTAL", fntTitleTbl));
            document.Add(tbl);
            

         }

        /// <summary>
        /// Writes a top-ruled blank line and then the net amount in words. wDR is never read, and
        /// CreateReport passes null for the last worker.
        /// </summary>
        private void MakeGroupFooter(Document document,DSLiquidaciones.LiquidacionesRow wDR,Double Liquido)
        {
           
       
           
            PdfPTable tbl = new PdfPTable(1);
            float[] widths;
            widths = new float[] { 100f};
            tbl.SetTotalWidth(widths);
            tbl.WidthPercentage = 95;
            tbl.DefaultCell.BorderWidthTop = 1f;
            tbl.DefaultCell.BorderWidthLeft = 0f;
            tbl.DefaultCell.BorderWidthRight = 0f;
            tbl.DefaultCell.BorderWidthBottom = 0f;
            tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            tbl.AddCell(new Phrase(" ", fntTblFooter));
            tbl.AddCell(new Phrase("SON :  " + UtilsTools.NumPalabra(Liquido), fntTblFooter));
            document.Add(tbl);
        }

        public void CreateReport()
        {
            String W_FileOut = _fileOut;

            //Page Setup
            Document document = new Document(PageSize.A4, 0f, 0f, 5f, 20f);
            // The writer is bound to the document here, and must be before Open so that added
            // content reaches the file.
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(W_FileOut, FileMode.Create));

            document.Open();

            // It starts empty so that the first row counts as a change of worker and gets a
            // header.
            string W_IdTrabajador = "";
            int W_RegPag = 0;
            double W_Liquido = 0;


                         
            foreach (Remuneraciones.DataSetFT.DSLiquidaciones.LiquidacionesRow W_LiquiRow in this.DataSource.Tables[0].Rows)
            {
                // Only the previous row's id is compared. A worker whose rows are interleaved with
                // another worker's would get several separate blocks.
                if (W_LiquiRow.idTrabajador != W_IdTrabajador)
                {
                    // When the first worker starts, no detail has been written yet, so no footer
                    // goes out. For later workers, the footer runs before this row is checked for
                    // "LIQUIDO A PAGAR", so it carries the previous worker's net amount.
                    if (W_RegPag > 0)
                    {
                        MakeGroupFooter(document, W_LiquiRow, W_Liquido);
                        document.NewPage();
                    }
                    //Header
                    PageHeader(document);
                    MakeGroupHeader(document, W_LiquiRow);
                   
                    W_IdTrabajador = W_LiquiRow.idTrabajador;
                    
                  
                }
                //Mete el liquido se usa al final del detalle cuando se cambia el TRabajador
                if (W_LiquiRow.Concepto == "LIQUIDO A PAGAR")
                    W_Liquido = W_LiquiRow.Total;

                //detalle
                MakeDetail(document, W_LiquiRow);
                // Counts detail rows over the whole report. It serves only as a flag that at least
                // one row has been written.
                W_RegPag++;
            }

            // Closes the last worker's block, because no later id change would trigger its footer.
            if (W_RegPag > 0)
                MakeGroupFooter(document, null, W_Liquido);
            
            // Closing finishes the PDF and writes it to FileOut.
            document.Close(); //Cerramos el documento PDF
        }
		
	}
}
