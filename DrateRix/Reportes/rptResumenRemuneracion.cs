/*
 * Writes a payroll summary PDF with iTextSharp. The caller sets DataSource, DataSourceEmpresa,
 * DataSourceEmpresaGeneral and FileOut, then calls CreateReport. CreateReport writes a company
 * header, a gray column header, and one four-column row per row of the first DataSource table.
 * When the RowPrinted counter reaches MAX_ROW_PAGE it starts a new page and repeats both headers,
 * and at the end it adds a bordered footer line. RowPrinted is per-instance state that the Make*
 * methods increment, and CreateReport does not reset it first, so a reused instance starts
 * counting from its previous total.
 */
namespace DrateRix.Reportes
{
	#region Using
	using System;
	using System.Web;
	using System.IO;
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using Municipalidad.Utils;
    using System.Data;
    using Remuneraciones.EventsController;
    using Remuneraciones.DataSetFT;
	#endregion
	
	public class rptResumenRemuneracion
	{
		#region Constants

		/// <summary>
		/// Page capacity counted in added table rows, not in height; PageHeader adds nothing to the
		/// count.
		/// </summary>
		private const int MAX_ROW_PAGE = 58;
		/// <summary>
		/// Rows of the first table are cast to ResumenRemuneracionRow in CreateReport, so any other
		/// row type throws InvalidCastException.
		/// </summary>
		private DataSet _dataSource;
		private Remuneraciones.DataSetFT.DSEmpresa _dataSourceEmpresa;
		private Remuneraciones.DataSetFT.DSEmpresaGeneral _dataSourceEmpresaGeneral;
		private string _fileOut;
		#endregion

		#region Properties

		public DataSet DataSource
		{
			get
			{
				return this._dataSource;
			}
			set
			{
				this._dataSource = value;
			}
		}

		#endregion

		#region Constructors and Destructors
		public Remuneraciones.DataSetFT.DSEmpresa DataSourceEmpresa
		{
			get
			{
				return _dataSourceEmpresa;
			}
			set
			{
				this._dataSourceEmpresa = value;
			}
		}
		public Remuneraciones.DataSetFT.DSEmpresaGeneral DataSourceEmpresaGeneral
		{
			get
			{
				return _dataSourceEmpresaGeneral;
			}
			set
			{
				this._dataSourceEmpresaGeneral = value;
			}
		}
		public string FileOut
		{
			get
			{
				return _fileOut;
			}
			set
			{
				this._fileOut = value;
			}
		}
		#endregion
		/// <summary>
		/// All fonts are 10 pt Helvetica except font_title, which is 14 pt bold and is used for the
		/// report title.
		/// </summary>
		iTextSharp.text.Font fntTblDetail	 = FontFactory.GetFont(FontFactory.HELVETICA, 10, Font.NORMAL);
		iTextSharp.text.Font fntTblDetailBold = FontFactory.GetFont(FontFactory.HELVETICA, 10, Font.BOLD);
		iTextSharp.text.Font fntTblFooter	 = FontFactory.GetFont(FontFactory.HELVETICA, 10, Font.BOLD);
		iTextSharp.text.Font fntTblHeader	 = FontFactory.GetFont(FontFactory.HELVETICA, 10, Font.NORMAL);
		iTextSharp.text.Font fntTitle		 = FontFactory.GetFont(FontFactory.HELVETICA, 10, Font.BOLD);
		iTextSharp.text.Font fntTitleTbl	 = FontFactory.GetFont(FontFactory.HELVETICA, 10, Font.BOLD);
		iTextSharp.text.Font font_title	     = FontFactory.GetFont(FontFactory.HELVETICA, 14, Font.BOLD);
		private int RowPrinted               = 0;

		public rptResumenRemuneracion()
		{			
		}

		private void PageHeader(Document document)
		{
            // PageHeader needs one row in each company dataset, plus a matching row from the
            // comuna lookup made with the company's Comuna value; any empty result throws
            // IndexOutOfRangeException.
            Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow wDRE = (Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
            Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow wDREG = (Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
            Remuneraciones.EventsController.Controller ms_Controller = Remuneraciones.EventsController.Controller.GetInstance();
            Remuneraciones.DataSetFT.DSComuna VarComuna = ms_Controller.GetComuna(wDRE.Comuna);
            Remuneraciones.DataSetFT.DSComuna.ComunaRow wDRComuna = (Remuneraciones.DataSetFT.DSComuna.ComunaRow)VarComuna.Comuna.Rows[0];
           
               
			// Two borderless cells with relative widths 70:10 put the company name on the left.
			PdfPTable tblHeader = new PdfPTable(2);tblHeader.DefaultCell.Padding=1;tblHeader.DefaultCell.Border = Rectangle.NO_BORDER;	
			float[] larg = new float[] { 70, 10}; tblHeader.SetTotalWidth(larg); tblHeader.WidthPercentage = 98;
          
            tblHeader.AddCell(new Phrase(wDRE.RazonSocial, fntTitle));
            tblHeader.AddCell(new Phrase(" ", fntTitleTbl));
            document.Add(tblHeader);

            tblHeader = new PdfPTable(3);
            tblHeader.DefaultCell.Padding = 1; tblHeader.DefaultCell.Border = Rectangle.NO_BORDER;
            tblHeader.WidthPercentage = 98;
            larg = new float[] { 20, 60, 20 };
            tblHeader.SetTotalWidth(larg);

            // The RUT and its check digit are joined with a hyphen.
            tblHeader.AddCell(new Phrase(wDREG.Rut+"-"+wDREG.Digito, fntTitle)); 
            // DefaultCell settings apply only to cells added after them, so alignment is switched
            // before each cell. The nine cells fill three rows: RUT, blank, date; address, blank,
            // blank; blank, centered title, blank.
            tblHeader.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_CENTER;
            tblHeader.AddCell(new Phrase(" ", font_title)); 
            tblHeader.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_LEFT;
            // The date uses the server's current culture short date format.
            tblHeader.AddCell(new Phrase("Fecha  : "+System.DateTime.Now.ToShortDateString(), fntTitle));
            tblHeader.AddCell(new Phrase(wDRE.Direccion, fntTitle));
            tblHeader.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_CENTER;
            tblHeader.AddCell(new Phrase(" ", font_title));
            tblHeader.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_LEFT;
            tblHeader.AddCell(new Phrase(" ", fntTitle));
            tblHeader.AddCell(new Phrase(" ", fntTitle));
            tblHeader.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_CENTER;
            tblHeader.AddCell(new Phrase(" RESUMEN REMUNERACIONES ", font_title));
            tblHeader.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_LEFT;
            tblHeader.AddCell(new Phrase(" ", fntTitle));

            document.Add(tblHeader);

            PdfPTable tblDetail = new  PdfPTable(11);tblDetail.DefaultCell.Padding=1;
            larg = new float[] { 5, 26,3, 8, 8, 8, 8 ,8,8,8,8}; tblDetail.SetTotalWidth(larg); tblDetail.WidthPercentage = 95;
            tblDetail.DefaultCell.BorderWidth=(float)0.5;tblDetail.DefaultCell.BorderWidthBottom=0;
            tblDetail.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_CENTER;
           
            document.Add(tblDetail);
		}
		
		/// <summary>
		/// Adds one detail line as its own four-column table, with widths matching the column
		/// header, and counts it in RowPrinted.
		/// </summary>
		private void MakeDetail(Document document,Remuneraciones.DataSetFT.DSResumenRemuneracion.ResumenRemuneracionRow wDR)
		{
            PdfPTable wTblcontenido = new PdfPTable(4);
            float[] colsWidth2 = new float[] { 12, 40, 24, 24 }; wTblcontenido.SetTotalWidth(colsWidth2); wTblcontenido.WidthPercentage = 95;
            wTblcontenido.DefaultCell.BorderWidth = 0; wTblcontenido.DefaultCell.BorderWidthTop = 0; wTblcontenido.DefaultCell.BorderWidthLeft = 0;
            wTblcontenido.DefaultCell.BorderWidthRight = 0; wTblcontenido.DefaultCell.BorderWidthBottom = 0; wTblcontenido.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_CENTER;

            // Cantidad shows only when it is not null and not -1, -2 or 0. Format N gives two
            // decimals with grouping, so 1234.5 prints as 1,234.50 under en-US. Rows with Tipo 1
            // are bold.
            if (!wDR.IsCantidadNull() && wDR.Cantidad != -1f && wDR.Cantidad != -2f && wDR.Cantidad != 0f)
                wTblcontenido.AddCell(new Phrase(wDR.Cantidad.ToString("N"), wDR.Tipo != 1 ? fntTblDetail : fntTblDetailBold));
            else
                wTblcontenido.AddCell(new Phrase("", fntTblDetail));

            wTblcontenido.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_LEFT; 
            wTblcontenido.AddCell(new Phrase(wDR.Concepto, wDR.Tipo != 1 ? fntTblDetail : fntTblDetailBold));
            wTblcontenido.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_CENTER;
            // The VALOR column is always left blank.
            wTblcontenido.AddCell(new Phrase("", fntTblDetail));

            // Total is hidden when null, 0 or -1. The format ##,0 groups digits and rounds away
            // decimals, so 1234567.8 prints as 1,234,568 under en-US.
            if (!wDR.IsTotalNull() && wDR.Total != 0 && wDR.Total != -1)
                wTblcontenido.AddCell(new Phrase(wDR.Total.ToString("##,0"), wDR.Tipo != 1 ? fntTblDetail : fntTblDetailBold));
            else
                wTblcontenido.AddCell(new Phrase("", fntTblDetail));              

            document.Add(wTblcontenido); RowPrinted += 1;
		}
		
		/// <summary>
		/// Adds the gray CANTIDAD/CONCEPTO/VALOR/TOTAL header row and counts it as one row.
		/// </summary>
		public void MakeGroupHeader(Document document)
		{
			PdfPTable tblSpace = new PdfPTable(2);
            tblSpace.DefaultCell.Padding = 1; tblSpace.DefaultCell.Border = Rectangle.NO_BORDER;
            float[] larg2 = new float[] { 60, 40 }; tblSpace.SetTotalWidth(larg2); tblSpace.WidthPercentage = 98;

            tblSpace.AddCell(new Phrase(" ", fntTblHeader));
            tblSpace.AddCell(new Phrase(" ", fntTblHeader)); 
            
            PdfPTable tblHeader = new PdfPTable(4);
			tblHeader.DefaultCell.BackgroundColor=Color.GRAY;tblHeader.DefaultCell.Padding=1;
            tblHeader.DefaultCell.BorderWidthTop = (float)0.5; tblHeader.DefaultCell.BorderWidthLeft = (float)0.5;
            tblHeader.DefaultCell.BorderWidthRight = (float)0.5; tblHeader.DefaultCell.BorderWidthBottom = (float)0.5; 
            
            float[] larg = new float[] { 12, 40, 24, 24 };tblHeader.SetTotalWidth(larg);tblHeader.WidthPercentage = 98;
            tblHeader.AddCell(new Phrase(" CANTIDAD", fntTitleTbl));tblHeader.AddCell(new Phrase(" CONCEPTO", fntTitleTbl));
            tblHeader.AddCell(new Phrase(" VALOR", fntTitleTbl));tblHeader.AddCell(new Phrase(" TOTAL", fntTitleTbl));

            document.Add(tblHeader);RowPrinted += 1;
        }

        /// <summary>
        /// Closes the listing with one full-width cell that has top and bottom borders, counted as
        /// one row.
        /// </summary>
        private void MakeGroupFooter(Document document, double Liquido)
        {
            PdfPTable tblSpace = new PdfPTable(1);
            float[] larg = new float[] { 100 }; tblSpace.SetTotalWidth(larg); tblSpace.WidthPercentage = 95;
          
            tblSpace.DefaultCell.BorderWidthTop = 1;tblSpace.DefaultCell.BorderWidthLeft = 0;tblSpace.DefaultCell.BorderWidthRight =0;
            tblSpace.DefaultCell.BorderWidthBottom = 1;
            tblSpace.DefaultCell.HorizontalAlignment = Rectangle.ALIGN_LEFT;
            tblSpace.AddCell(new Phrase(" ", fntTblFooter));
            document.Add(tblSpace); RowPrinted += 1;
        }

		public void CreateReport()
		{
            // FileMode.Create overwrites any existing file at this path.
            string wVarFileOut = _fileOut;
            // Creación del documento
            Document document = new Document(PageSize.A4, 0f, 0f, 5f, 20f);
            // The writer has to be attached before Open so that content is written to the file.
            PdfWriter.GetInstance(document, new FileStream(wVarFileOut, FileMode.Create));
            document.Open();

            int wConta = 0;
            double wVarMonto = 0;

            PageHeader(document);

            MakeGroupHeader(document);

            foreach (Remuneraciones.DataSetFT.DSResumenRemuneracion.ResumenRemuneracionRow wDR in this.DataSource.Tables[0].Rows)
            {
                // The check runs before each detail row. On a fresh instance the first header
                // leaves RowPrinted at 1, so 57 detail rows reach 58 and the next row breaks.
                // After a break the counter is set to 1 and the header makes it 2, so each later
                // page holds 56 detail rows.
                if (this.RowPrinted >= MAX_ROW_PAGE)
                {
                    document.NewPage();
                    this.RowPrinted = 1;
                    PageHeader(document);
                    MakeGroupHeader(document);
                }
                MakeDetail(document, wDR);
                wConta = wConta + 1;
            }

            MakeGroupFooter(document, wVarMonto);

            // Close writes the final PDF structures; without it the file is incomplete.
            document.Close();
        }
	}
}
