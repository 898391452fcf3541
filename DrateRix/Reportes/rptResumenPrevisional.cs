/*
 * Builds a PDF summary report with iTextSharp from a DataSet whose first table holds rows grouped
 * by a numeric Tipo. CreateReport opens the output file and writes one company header block. It
 * then walks the rows in table order: each change of Tipo closes the previous group with a footer
 * of column sums and opens a new group with a column-label row for the new Tipo, and every row
 * gets its own detail line. DataSource, DataSourceEmpresa, DataSourceEmpresaGeneral and FileOut
 * must all be set before CreateReport is called.
 */
using System;
using System.Data;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;

namespace DrateRix.Reportes
{
	public class rptResumenPrevisional
	{
		#region Construccion
		private const int MAX_ROW_PAGE = 68;

		public rptResumenPrevisional() {}
		#endregion

		#region Fuentes
		/// <summary>
		/// All fonts are Helvetica 8, bold or normal, except font_title, which is 13 bold and is
		/// used only for the report title cell.
		/// </summary>
		private Font fntTblDetail = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.NORMAL);
		private Font fntTblFooter = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.BOLD);
		private Font fntTblHeader = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.BOLD);
		private Font fntTitle = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.BOLD);
		private Font fntTitleTbl = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.BOLD);
		private Font font_title = FontFactory.GetFont(FontFactory.HELVETICA, 13, Font.BOLD);
		#endregion

		#region Propiedades
		private int RowPrinted = 0;

		/// <summary>
		/// CreateReport casts this to DSResumenPrevisional and each row of Tables[0] to
		/// ResumenPrevisionalRow, so any other DataSet type fails at those casts.
		/// </summary>
		private DataSet _dataSource;
		public DataSet DataSource
		{
			get { return this._dataSource; }
			set	{ this._dataSource = value;	}
		}

		/// <summary>
		/// PageHeader reads only the first row of the Empresa table, so the table must hold at
		/// least one row.
		/// </summary>
		private DSEmpresa _dataSourceEmpresa;
		public DSEmpresa DataSourceEmpresa
		{
			get { return this._dataSourceEmpresa; }
			set	{ this._dataSourceEmpresa = value; }
		}

		/// <summary>
		/// Only the first row is read, for the Rut and Digito shown in the header.
		/// </summary>
		private DSEmpresaGeneral _dataSourceEmpresaGeneral;
		public DSEmpresaGeneral DataSourceEmpresaGeneral
		{
			get { return this._dataSourceEmpresaGeneral; }
			set	{ this._dataSourceEmpresaGeneral = value; }
		}

		/// <summary>
		/// The path is opened with FileMode.Create, so an existing file at this path is
		/// overwritten.
		/// </summary>
		private string _fileOut;
		public string FileOut
		{
			get { return this._fileOut; }
			set	{ this._fileOut = value; }
		}
		#endregion

		#region Metodos
		/// <summary>
		/// Writes the company block as a borderless four-column table. Cells fill left to right,
		/// four per row, so the count and order of the AddCell calls decide where each value lands,
		/// and adding or removing one call shifts every later cell.
		/// </summary>
		private void PageHeader(Document document)
		{
			DSEmpresa.EmpresaRow		wERow	= (DSEmpresa.EmpresaRow)this._dataSourceEmpresa.Empresa.Rows[0];
			DSEmpresaGeneral.EmpresaGeneralRow	wEGRow	= (DSEmpresaGeneral.EmpresaGeneralRow)this._dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
			Controller					wController					= Controller.GetInstance();

			// The commune name comes from a lookup on the company's Comuna code through the
			// Controller singleton, and the first row of the result is used.
			DSComuna					wDSComuna					= wController.GetComuna(wERow.Comuna);
			DSComuna.ComunaRow			wRowComuna					= (DSComuna.ComunaRow)wDSComuna.Comuna.Rows[0];

			PdfPTable					wTableOut					= new PdfPTable(4);

			wTableOut.DefaultCell.Padding = 1;
			wTableOut.DefaultCell.Border = Rectangle.NO_BORDER;
			float[] widths = new float[] {30, 50, 5, 15};
			wTableOut.SetTotalWidth(widths);
			wTableOut.WidthPercentage = 98;

			wTableOut.AddCell(new Phrase(wERow.RazonSocial, this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitleTbl));
			wTableOut.AddCell(new Phrase(" ", this.fntTitleTbl));
			
			wTableOut.AddCell(new Phrase(wEGRow.Rut + "-" + wEGRow.Digito, this.fntTitle));
			// DefaultCell settings apply only to cells added after them, so alignment is switched
			// to center for the title and back to left right after it.
			wTableOut.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			wTableOut.AddCell(new Phrase(" RESUMEN PREVISIONAL ", this.font_title));
			wTableOut.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));
	
			wTableOut.AddCell(new Phrase("Fecha  : " + DateTime.Now.ToShortDateString(), this.fntTitle));
			wTableOut.AddCell(new Phrase(wERow.Direccion, this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));

			wTableOut.AddCell(new Phrase("Hora   : " + DateTime.Now.ToShortTimeString(), this.fntTitle));
			wTableOut.AddCell(new Phrase(wRowComuna.NomComuna, this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));

			
			wTableOut.AddCell(new Phrase("Usuario: Mrojas", this.fntTitle));
			wTableOut.AddCell(new Phrase(wERow.Giro, this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));

			// PageHeader is called only once from CreateReport, right after Open, so this shows
			// the page number current at that moment.
			wTableOut.AddCell(new Phrase("Página : " + document.PageNumber.ToString(), this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));
			wTableOut.AddCell(new Phrase(" ", this.fntTitle));

			document.Add(wTableOut);
		}

		/// <summary>
		/// Writes one data row as its own borderless nine-column table. The relative widths match
		/// the group header and footer so their columns line up.
		/// </summary>
		private void MakeDetail(Document document, DSResumenPrevisional.ResumenPrevisionalRow wDR)
		{
			PdfPTable wTable = new PdfPTable(9);
			float[] widths	 = new float[] {23, 5, 7, 10,12, 11, 11, 9, 12};
			wTable.SetTotalWidth(widths);
			wTable.WidthPercentage = 95;

			// Borde de celda
			wTable.DefaultCell.BorderWidth = 0;
			wTable.DefaultCell.BorderWidthTop = 0;
			wTable.DefaultCell.BorderWidthLeft = 0;
			wTable.DefaultCell.BorderWidthRight = 0;
			wTable.DefaultCell.BorderWidthBottom = 0;

			// Alinea a la izquierda
			wTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

			wTable.AddCell(new Phrase(wDR.Concepto, this.fntTblDetail));

			// "##,0" prints an integer with group separators and at least one digit, so 1234567
			// becomes "1,234,567" under a culture that uses commas, and 0 prints as "0".
			wTable.AddCell(new Phrase(wDR.Cantidad.ToString("##,0"), this.fntTblDetail));
			wTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			// "N" uses the culture's default number of decimals, so a rate of 7.5 prints as "7.50"
			// under a culture that uses two.
			wTable.AddCell(new Phrase(wDR.Tasa.ToString("N"), this.fntTblDetail));
			wTable.AddCell(new Phrase(wDR.TopeRenta.ToString("##,0"), this.fntTblDetail));
			wTable.AddCell(new Phrase(wDR.Total.ToString("##,0"), this.fntTblDetail));
			wTable.AddCell(new Phrase(wDR.Adicional.ToString("##,0"), this.fntTblDetail));
			wTable.AddCell(new Phrase(wDR.SeguroT.ToString("##,0"), this.fntTblDetail));
			// A SeguroE of -1 prints as an empty cell. The group footer also leaves these -1
			// values out of its SeguroE sum.
			wTable.AddCell(new Phrase(wDR.SeguroE == -1 ? "" : wDR.SeguroE.ToString("##,0"), this.fntTblDetail));
			wTable.AddCell(new Phrase(wDR.TotalE.ToString("##,0"), this.fntTblDetail));
			
			document.Add(wTable);

			this.RowPrinted += 2;
		}

		/// <summary>
		/// Imprime Cabecera de Grupo 
		/// </summary>
		public void MakeGroupHeader(Document document, DSResumenPrevisional.ResumenPrevisionalRow wDR)
		{
			// Writes a bordered row of nine column labels chosen by the row's Tipo. Only Tipo 1,
			// 2, 3, 5, 6, 7 and 8 have labels. For any other value, such as 4, no cells are added
			// before the table is written.
			PdfPTable wTable = new PdfPTable(9);

			// Imprime bordes de celda
			wTable.DefaultCell.BorderWidthTop = 1; 
			wTable.DefaultCell.BorderWidthLeft = 1; 
			wTable.DefaultCell.BorderWidthRight = 1; 
			wTable.DefaultCell.BorderWidthBottom = 1; 
			float[] widths	 = new float[] {23, 5, 7, 10,12, 11, 11, 9, 12};
			wTable.SetTotalWidth(widths);
			wTable.WidthPercentage = 98;

			if (wDR.Tipo == 1)
			{
				wTable.AddCell(new Phrase("NOMBRE A.F.P" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("AFIL." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TASA %" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. RENTA" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("COT. OBLIGAT." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("CTA. AHORRO" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("SEG. CESANT." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. A PAGAR" ,this.fntTitleTbl));
			}
			else if (wDR.Tipo == 2)
			{
				wTable.AddCell(new Phrase("NOMBRE ISAPRE" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("AFIL." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TASA %" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. RENTA" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("COT. OBLIGAT." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("ADIC. ISAPRE" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("SERV. ISAPRE" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("LEY 18.566" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. A PAGAR" ,this.fntTitleTbl));
			}
			else if (wDR.Tipo == 3)
			{
				wTable.AddCell(new Phrase("NOMBRE APV" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("AFIL." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. RENTA" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("COT. VOLUNT." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("LEY 19.904" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. A PAGAR" ,this.fntTitleTbl));
			}
			else if (wDR.Tipo == 5)
			{
				wTable.AddCell(new Phrase("I.N.P." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("AFIL." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TASA %" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. RENTA" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("CANT. CARGAS" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. CARGAS" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. A PAGAR" ,this.fntTitleTbl));
			}
			else if (wDR.Tipo == 6)
			{
				wTable.AddCell(new Phrase("C.C.A.F." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("AFIL." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TASA %" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. RENTA" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("CANT. CARGAS" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. CARGAS" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. A PAGAR" ,this.fntTitleTbl));
			}
			else if (wDR.Tipo == 7)
			{
				wTable.AddCell(new Phrase("MUTUAL" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("AFIL." ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TASA %" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. RENTA" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase("TOT. A PAGAR" ,this.fntTitleTbl));
			}
			else if (wDR.Tipo == 8)
			{
				// The TOTALES group shows only its name, and the other eight label cells are left
				// blank.
				wTable.AddCell(new Phrase("TOTALES" ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
				wTable.AddCell(new Phrase(" " ,this.fntTitleTbl));
			}

			document.Add(wTable);

			this.RowPrinted ++;
		}

		/// <summary>
		/// Imprime Pie de Grupo
		/// </summary>
		private void MakeGroupFooter(int Tipo, Document document, DSResumenPrevisional ds)
		{
			// Writes the totals row for one Tipo. Each sum is recomputed over the whole table,
			// filtered by Tipo, and not accumulated while rows are printed.
			PdfPTable wTable = new PdfPTable(9);

			float[] widths	 = new float[] {23, 5, 7, 10, 12, 11, 11, 9, 12};
			wTable.SetTotalWidth(widths);
			wTable.WidthPercentage = 95;
			// Borde de celda
			wTable.DefaultCell.BorderWidth = 0; 
			wTable.DefaultCell.BorderWidthTop = 0; 
			wTable.DefaultCell.BorderWidthLeft = 0; 
			wTable.DefaultCell.BorderWidthRight = 0; 
			wTable.DefaultCell.BorderWidthBottom = 0; 

			// Alinea a la izquierda
			wTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

			// For a Tipo with no label here, no first cell is added, so each following sum moves
			// one column to the left.
			if (Tipo == 1)
				wTable.AddCell(new Phrase("TOTAL A.F.P.", this.fntTblFooter));
			else if (Tipo == 2)
				wTable.AddCell(new Phrase("TOTAL ISAPRE", this.fntTblFooter));
			else if (Tipo == 3)
				wTable.AddCell(new Phrase("TOTAL A.P.V.", this.fntTblFooter));
			else if (Tipo == 5)
				wTable.AddCell(new Phrase("TOTAL I.N.P.", this.fntTblFooter));
			else if (Tipo == 6)
				wTable.AddCell(new Phrase("TOTAL C.C.A.F", this.fntTblFooter));
			else if (Tipo == 7)
				wTable.AddCell(new Phrase("TOTAL MUTUAL", this.fntTblFooter));
			else if (Tipo == 8)
				wTable.AddCell(new Phrase("TOTAL PREVISION", this.fntTblFooter));

			// Alinea al Centro
			wTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

			// The filter text for Tipo 2 is "Tipo = 2". The footer is called only for a Tipo that
			// has just had at least one row, so SUM has something to add. The unboxing cast to
			// long needs Compute to return a boxed long.
			wTable.AddCell(new Phrase(((long)ds.ResumenPrevisional.Compute("SUM(Cantidad)", "Tipo = "+Tipo)).ToString("##,0"), this.fntTblFooter));

			// Alinea a la derecha
			wTable.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;

			wTable.AddCell(new Phrase(" ", this.fntTblFooter));

			wTable.AddCell(new Phrase(((long)ds.ResumenPrevisional.Compute("SUM(TopeRenta)", "Tipo = "+Tipo)).ToString("##,0"), this.fntTblFooter));
			wTable.AddCell(new Phrase(((long)ds.ResumenPrevisional.Compute("SUM(Total)", "Tipo = "+Tipo)).ToString("##,0"), this.fntTblFooter));
			wTable.AddCell(new Phrase(((long)ds.ResumenPrevisional.Compute("SUM(Adicional)", "Tipo = "+Tipo)).ToString("##,0"), this.fntTblFooter));
			wTable.AddCell(new Phrase(((long)ds.ResumenPrevisional.Compute("SUM(SeguroT)", "Tipo = "+Tipo)).ToString("##,0"), this.fntTblFooter));
			long wLSeguroE = 0;
			// SeguroE rows holding -1 are left out of the sum. If every row of the group is -1, no
			// row matches, Compute returns DBNull, whose ToString is empty, so wLSeguroE stays 0.
			// The same Compute call is run twice, once for the check and once to parse the value.
			if(ds.ResumenPrevisional.Compute("SUM(SeguroE)", "Tipo = "+Tipo+" AND SeguroE <> -1").ToString()!="")
				wLSeguroE = long.Parse(ds.ResumenPrevisional.Compute("SUM(SeguroE)", "Tipo = "+Tipo+" AND SeguroE <> -1").ToString());
			wTable.AddCell(new Phrase(wLSeguroE.ToString("##,0"), this.fntTblFooter));
			wTable.AddCell(new Phrase(((long)ds.ResumenPrevisional.Compute("SUM(TotalE)", "Tipo = "+Tipo)).ToString("##,0"), this.fntTblFooter));

			document.Add(wTable);
		}

		public void CreateReport()
		{
			string					wStrOut	= this._fileOut;
			// A4 page with left and right margins of 0, a top margin of 5 and a bottom margin of
			// 20.
			Document				document	= new Document(PageSize.A4, 0, 0, 5, 20);

			// Creamos el objeto PDFwriter asociándolo al archivo de salida
			PdfWriter.GetInstance(document, new FileStream(wStrOut, FileMode.Create));
		
			// Abrimos el documento
			document.Open();
			
			// Creamos caluga inicial
			PageHeader(document);			

			// wLng counts the detail rows printed so far, and wTipo holds the Tipo of the open
			// group. Because wTipo starts at 0, the first row opens a group unless its own Tipo is
			// 0.
			int wLng = 0;
			int wTipo = 0;
			foreach (DSResumenPrevisional.ResumenPrevisionalRow wDR in this.DataSource.Tables[0].Rows)
			{
				// Trace for rows with Tipo 1, 1, 2: the first row writes header 1 and its detail.
				// The second row writes only its detail. The third row writes footer 1, header 2
				// and its detail. After the loop, footer 2 is written.
				if(wDR.Tipo != wTipo)
				{
					// The check on wLng stops a footer from being written before the first group
					// has any rows.
					if (wLng > 0)
						MakeGroupFooter(wTipo, document, (DSResumenPrevisional)this.DataSource);

					MakeGroupHeader(document, wDR);

					// wTipo is updated only after the footer call, because the footer must sum the
					// group that is ending.
					wTipo = wDR.Tipo;
				}
			
				MakeDetail(document, wDR);

				wLng++;
			}

			// Closes the last group. An empty table produces no headers and no footers, so the PDF
			// holds only the company block.
			if (wLng > 0)
				MakeGroupFooter(wTipo, document, (DSResumenPrevisional)this.DataSource);

			// Close finishes the PDF so the output file can be read.
			document.Close();
	
		}
		#endregion
	}
}
