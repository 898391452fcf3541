/*
 * Builds a landscape A4 PDF summary of social-security contributions with iTextSharp, grouping the
 * rows of a typed dataset by their Tipo value. The caller fills the data-source and text
 * properties, then calls CreateReport. CreateReport prints one company header, then walks the rows
 * in order. Each time Tipo changes, it closes the open group with a footer of totals and opens a
 * new captioned header. Detail, header and footer tables share the same nine column proportions so
 * their columns line up. Footer totals are computed over every row of that Tipo in the table, so
 * the rows are expected to arrive already grouped by Tipo.
 */
using System;
using System.Data; 
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text; 
using Remuneraciones;

namespace DrateRix.Reportes {
	public class rptResumenPrevisional {

		private const Int32 MAX_ROW_PAGE = 68;

		/// <summary>
		/// CreateReport reads Tables[0] rows as ResumenPrevisionalRow and casts the whole set to
		/// DSResumenPrevisional for footer sums, so it must be that typed dataset.
		/// </summary>
		private DataSet _dataSource;
		/// <summary>
		/// Only the first Empresa row is read, so PageHeader needs at least one row here.
		/// </summary>
		private Remuneraciones.DataSetFT.DSEmpresa _dataSourceEmpresa;
		/// <summary>
		/// Only the first row is read, for the Rut and check digit shown in the header.
		/// </summary>
		private Remuneraciones.DataSetFT.DSEmpresaGeneral _dataSourceEmpresaGeneral;
		/// <summary>
		/// Opened with FileMode.Create, so an existing file at this path is overwritten.
		/// </summary>
		private string _fileOut;
		/// <summary>
		/// Printed as given, followed by Ano, in the header's "Mes :" cell.
		/// </summary>
		private string _Mes;
		private int _Ano;
		/// <summary>
		/// Printed in the header's "Usuario:" cell.
		/// </summary>
		private string _UserName;

		public DataSet DataSource {
			get {
				return _dataSource;
			}
			set {
				_dataSource = value;
			}
		}

		public Remuneraciones.DataSetFT.DSEmpresa DataSourceEmpresa {
			get {
				return _dataSourceEmpresa;
			}
			set {
				_dataSourceEmpresa = value;
			}
		}

		public Remuneraciones.DataSetFT.DSEmpresaGeneral DataSourceEmpresaGeneral {
			get {
				return _dataSourceEmpresaGeneral;
			}
			set {
				_dataSourceEmpresaGeneral = value;
			}
		}


		public string FileOut {
			get {
				return _fileOut;
			}
			set {
				_fileOut = value;
			}
		}

		public string Mes {
			get {
				return _Mes;
			}
			set {
				_Mes = value;
			}
		}

		public Int32 Ano {
			get {
				return _Ano;
			}
			set {
				_Ano = value;
			}
		}

		public string UserName {
			get {
				return _UserName;
			}
			set {
				_UserName = value;
			}
		}

		/* ACCESANDO A LAS FUENTES */
		private Font fntTblDetail = FontFactory.GetFont("Helvetica", 8, Font.NORMAL);
		/// <summary>
		/// Bold variant used only for group totals; detail rows use the normal 8pt font above.
		/// </summary>
		private Font fntTblFooter = FontFactory.GetFont("Helvetica", 8, Font.BOLD);
		private Font fntTitle = FontFactory.GetFont("Helvetica", 8, Font.NORMAL);
		private Font fntTitleTbl = FontFactory.GetFont("Helvetica", 8, Font.BOLD);
		/// <summary>
		/// Larger bold font used only for the report title cell in PageHeader.
		/// </summary>
		private Font font_title = FontFactory.GetFont("Helvetica", 13, Font.BOLD);

		/// <summary>
		/// Counts printed lines: MakeGroupHeader adds one and MakeDetail adds two.
		/// </summary>
		private Int32 RowPrinted = 0;
		/// <summary>
		/// Incremented once per PageHeader call.
		/// </summary>
		private Int32 _PageNumber = 0;
		public rptResumenPrevisional() { }

		/// <summary>
		/// Lays out a borderless 4-column table that fills row by row, so every four AddCell calls
		/// form one line: 24 cells give 6 lines, with company data on the left, the title in the
		/// wide second column and date, time and user on the right. Reordering or removing a cell
		/// shifts every later cell into another column.
		/// </summary>
		private void PageHeader(Document document) {

			_PageNumber++;

			Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow wRowEmpresa = (Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
			Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow wRowEmpresaGeneral = (Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
			Remuneraciones.EventsController.Controller wController = Remuneraciones.EventsController.Controller.GetInstance();
			// The commune is looked up through the controller singleton by the company's code, and
			// its first row is used, so at least one match is needed.
			Remuneraciones.DataSetFT.DSComuna wDSComuna = wController.GetComuna(wRowEmpresa.Comuna);
			Remuneraciones.DataSetFT.DSComuna.ComunaRow wRowComuna = (Remuneraciones.DataSetFT.DSComuna.ComunaRow)wDSComuna.Comuna.Rows[0];

			PdfPTable table = new PdfPTable(4);
			table.DefaultCell.Padding = 1;
			table.DefaultCell.Border = Rectangle.NO_BORDER;
			// These widths act as proportions (30:50:5:15) of a table spanning 98% of the page
			// width.
			float[] values = new float[4] { 30F, 50F,5F,15F};
			table.SetTotalWidth(values);
			table.WidthPercentage = 98;

			table.AddCell(new Phrase(wRowEmpresa.RazonSocial, fntTitle));
			table.AddCell(new Phrase(" ", fntTitle));
			table.AddCell(new Phrase(" ", fntTitleTbl));
			table.AddCell(new Phrase(" ", fntTitleTbl));
			// Rut gets group separators from the current culture, e.g. Rut 12345678 with Digito
			// "5" gives "Rut: 12,345,678-5" (or "12.345.678-5" under a culture using dots).
			table.AddCell(new Phrase("Rut: " + wRowEmpresaGeneral.Rut.ToString("##,0")  + "-" + wRowEmpresaGeneral.Digito, fntTitle));
			// Centering applies only to the title cell; it is set back to left right after so the
			// rest of the header stays left-aligned.
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			table.AddCell(new Phrase(" RESUMEN PREVISIONAL ", font_title));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(new Phrase(" ", fntTitle));

			table.AddCell(new Phrase("Mes : " + _Mes+ " " + _Ano, fntTitle));

			string wDireccion = wRowEmpresa.Direccion;
			// Number and office are appended only when present, e.g. Direccion "Av Sur", Numero
			// "10", Oficina "" gives "Av Sur Nº 10".
			if (wRowEmpresa.Numero != "" && wRowEmpresa.Numero != null) wDireccion += " Nº " + wRowEmpresa.Numero;
			if (wRowEmpresa.Oficina != "" && wRowEmpresa.Oficina != null) wDireccion += " Of: " + wRowEmpresa.Oficina;
			table.AddCell(new Phrase(wDireccion, fntTitle));

			table.AddCell(new Phrase(" ", fntTitle));
			table.AddCell(new Phrase(" ", fntTitle));
			// Date and time come from the clock when the report is built, in the current culture's
			// short formats.
			table.AddCell(new Phrase("Fecha  : " + System.DateTime.Now.ToShortDateString(), fntTitle));

			table.AddCell(new Phrase(wRowComuna.NomComuna, fntTitle));
			table.AddCell(new Phrase(" ", fntTitle));
			table.AddCell(new Phrase(" ", fntTitle));
			table.AddCell(new Phrase("Hora   : " + System.DateTime.Now.ToShortTimeString(), fntTitle));

			table.AddCell(new Phrase(wRowEmpresa.Giro, fntTitle));
			table.AddCell(new Phrase(" ", fntTitle));
			table.AddCell(new Phrase(" ", fntTitle));
			table.AddCell(new Phrase("Usuario: " + _UserName, fntTitle));
			// A last line of four blank cells leaves a gap before the first group header.
			table.AddCell(new Phrase(" ", fntTitle));
			table.AddCell(new Phrase(" ", fntTitle));
			table.AddCell(new Phrase(" ", fntTitle));
			table.AddCell(new Phrase(" ", fntTitle));
			document.Add(table);
		}

		/// <summary>
		/// Writes one data row as its own 9-column table; the cell order must match the captions
		/// MakeGroupHeader printed for the same Tipo.
		/// </summary>
		private void MakeDetail(Document document, Remuneraciones.DataSetFT.DSResumenPrevisional.ResumenPrevisionalRow wDR){

			PdfPTable table = new PdfPTable(9);
			float[] values = new float[9] { 23F, 8F, 7F, 10F, 12F, 11F, 11F, 9F, 9F };
			table.SetTotalWidth(values);
			table.WidthPercentage = 95; 

			/*-----  MANEJO DE BORDES CELDAS  ----*/
			table.DefaultCell.BorderWidth = 0; //CELDAS
			table.DefaultCell.BorderWidthTop = 0; //CELDA.SUP
			table.DefaultCell.BorderWidthLeft = 0;//CELDA.IZQ
			table.DefaultCell.BorderWidthRight = 0;//CELDA.DER
			table.DefaultCell.BorderWidthBottom = 0; //CELLDA.BASE
			/* HORIZONTAL ALIGNMENT */
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

			table.AddCell(new Phrase(wDR.Concepto, fntTblDetail));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			table.AddCell(new Phrase(wDR.Cantidad.ToString("##,0"), fntTblDetail));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			// "N" prints two decimals with group separators, e.g. 10.5 becomes "10.50".
			table.AddCell(new Phrase(wDR.Tasa.ToString("N"), fntTblDetail));

			// Positive amounts get thousands separators and negatives show in parentheses without
			// a minus, e.g. -1500 becomes "(1,500)".
			table.AddCell(new Phrase(wDR.TopeRenta.ToString("#,##0;(#,##0)"), fntTblDetail));
			table.AddCell(new Phrase(wDR.Total.ToString("#,##0;(#,##0)"), fntTblDetail));
			table.AddCell(new Phrase(wDR.Adicional.ToString("#,##0;(#,##0)"), fntTblDetail));
			table.AddCell(new Phrase(wDR.SeguroT.ToString("#,##0;(#,##0)"), fntTblDetail));
			// A SeguroE of -1 marks "no value" and prints an empty cell; MakeGroupFooter leaves
			// the same rows out of its sum.
			table.AddCell(new Phrase(wDR.SeguroE == -1 ? "" : wDR.SeguroE.ToString("#,##0;(#,##0)"), fntTblDetail));
			table.AddCell(new Phrase(wDR.TotalE.ToString("#,##0;(#,##0)"), fntTblDetail));

			document.Add(table);

			RowPrinted += 2;
		}

		/// <summary>
		/// Prints one bordered caption row chosen by Tipo; Tipo 1, 2, 3, 5, 6, 7 and 8 each have
		/// captions, and any other value adds no cells.
		/// </summary>
		public void MakeGroupHeader(Document document, Remuneraciones.DataSetFT.DSResumenPrevisional.ResumenPrevisionalRow wDR) {

			PdfPTable table = new PdfPTable(9);
			table.DefaultCell.BorderWidthTop = 1.0f;
			table.DefaultCell.BorderWidthLeft = 1.0f;
			table.DefaultCell.BorderWidthRight = 1.0f;
			table.DefaultCell.BorderWidthBottom = 1.0f;
			// Same proportions as the detail and footer tables, but this table spans 98% while
			// those span 95%, so the header is slightly wider.
			float[] values = new float[9] { 23.0F, 8.0f, 7.0f, 10.0f, 12.0f, 11.0f, 11.0f, 9.0f, 9.0f};
			table.SetTotalWidth(values);
			table.WidthPercentage = 98;

			// The first caption uses the default left alignment; the switch to center inside each
			// branch affects only the remaining eight.
			if (wDR.Tipo == 1) {
				table.AddCell(new Phrase(" Nombre A.F.P", fntTitleTbl));
				table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

				table.AddCell(new Phrase("Afiliados", fntTitleTbl));
				table.AddCell(new Phrase("Tasa %", fntTitleTbl));
				table.AddCell(new Phrase("Total Renta", fntTitleTbl));
				table.AddCell(new Phrase("Cot. Obligatoria", fntTitleTbl));
				table.AddCell(new Phrase("Cta. Ahorro", fntTitleTbl));
				table.AddCell(new Phrase("Seg. Cesantía", fntTitleTbl));
				// Blank captions mark columns this group does not use, keeping nine cells per row.
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase("Tot. a Pagar", fntTitleTbl));
			} else if (wDR.Tipo == 2) {
				table.AddCell(new Phrase("Nombre Isapre", fntTitleTbl));
				table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

				table.AddCell(new Phrase("Afiliados", fntTitleTbl));
				table.AddCell(new Phrase("Tasa %", fntTitleTbl));
				table.AddCell(new Phrase("Total Renta", fntTitleTbl));
				table.AddCell(new Phrase("Cot. Obligatoria", fntTitleTbl));
				table.AddCell(new Phrase("Adic. Isapre", fntTitleTbl));
				table.AddCell(new Phrase("Serv. Isapre", fntTitleTbl));
				table.AddCell(new Phrase("Ley 18.566", fntTitleTbl));
				table.AddCell(new Phrase("Tot. a Pagar", fntTitleTbl));
			} else if (wDR.Tipo == 3) {
				table.AddCell(new Phrase("Nombre APV", fntTitleTbl));
				table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

				table.AddCell(new Phrase("Afiliados", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase("Total Renta", fntTitleTbl));
				table.AddCell(new Phrase("Cot. Volunt.", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase("LEY 19.904", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase("Tot. a Pagar", fntTitleTbl));

			} else if (wDR.Tipo == 5) {
				table.AddCell(new Phrase("I.N.P.", fntTitleTbl));
				table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

				table.AddCell(new Phrase("Afiliados", fntTitleTbl));
				table.AddCell(new Phrase("Tasa %", fntTitleTbl));
				table.AddCell(new Phrase("Total Renta", fntTitleTbl));
				table.AddCell(new Phrase("Cant. Cargas", fntTitleTbl));
				table.AddCell(new Phrase("Tot. Cargas", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase("Tot. a Pagar", fntTitleTbl));

			} else if (wDR.Tipo == 6) {
				table.AddCell(new Phrase("C.C.A.F.", fntTitleTbl));
				table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

				table.AddCell(new Phrase("Afiliados", fntTitleTbl));
				table.AddCell(new Phrase("Tasa %", fntTitleTbl));
				table.AddCell(new Phrase("Total Renta", fntTitleTbl));
				table.AddCell(new Phrase("Cant. Cargas", fntTitleTbl));
				table.AddCell(new Phrase("Tot. Cargas", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase("Tot. a Pagar", fntTitleTbl));
			} else if (wDR.Tipo == 7) {
				table.AddCell(new Phrase("Mutual", fntTitleTbl));
				table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

				table.AddCell(new Phrase("Afiliados", fntTitleTbl));
				table.AddCell(new Phrase("Tasa %", fntTitleTbl));
				table.AddCell(new Phrase("Total Renta", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase("Tot. a Pagar", fntTitleTbl));

			} else if (wDR.Tipo == 8) {
				table.AddCell(new Phrase("Totales", fntTitleTbl));
				table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase(" ", fntTitleTbl));
				table.AddCell(new Phrase("Tot. a Pagar", fntTitleTbl));
			}

			document.Add(table); 
			
			RowPrinted++;

		}

		/// <summary>
		/// Prints the totals line for one Tipo. Each sum uses DataTable.Compute filtered by Tipo
		/// across the whole ResumenPrevisional table, not only the rows printed since the last
		/// header.
		/// </summary>
		private void MakeGroupFooter(Int32 Tipo,Document document, Remuneraciones.DataSetFT.DSResumenPrevisional ds){

			PdfPTable table = new PdfPTable(9);

			/*-----  MANEJO DE BORDES CELDAS  ----*/
			table.DefaultCell.BorderWidth = 0; //CELDAS
			table.DefaultCell.BorderWidthTop = 0; //CELDA.SUP
			table.DefaultCell.BorderWidthLeft = 0;//CELDA.IZQ
			table.DefaultCell.BorderWidthRight = 0;//CELDA.DER
			table.DefaultCell.BorderWidthBottom = 0; //CELLDA.BASE

			float[] values = new float[9] { 23F, 8F, 7F, 10F, 12F, 11F, 11F, 9F, 9F };
			table.SetTotalWidth(values);
			table.WidthPercentage = 95;
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			
			if (Tipo == 1) table.AddCell(new Phrase("TOTAL A.F.P.", fntTblFooter));
			else if (Tipo == 2) table.AddCell(new Phrase("TOTAL ISAPRE", fntTblFooter));
			else if (Tipo == 3) table.AddCell(new Phrase("TOTAL A.P.V.", fntTblFooter));
			else if (Tipo == 5) table.AddCell(new Phrase("TOTAL I.N.P.", fntTblFooter));
			else if (Tipo == 6) table.AddCell(new Phrase("TOTAL C.C.A.F", fntTblFooter));
			else if (Tipo == 7) table.AddCell(new Phrase("TOTAL MUTUAL", fntTblFooter));
			else if (Tipo == 8) table.AddCell(new Phrase("TOTAL", fntTblFooter));

			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

			// Sums affiliates for this Tipo, e.g. Cantidad values 3 and 5 print "8".
			table.AddCell(new Phrase(((Int64)ds.ResumenPrevisional.Compute("SUM(Cantidad)", "Tipo = " + Tipo)).ToString("##,0"), fntTblFooter));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			// Rates are not summed, so the Tasa column is left blank.
			table.AddCell(new Phrase(" ", fntTblFooter));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;

			table.AddCell(new Phrase(((Int64)ds.ResumenPrevisional.Compute("SUM(TopeRenta)", "Tipo = " + Tipo)).ToString("#,##0;(#,##0)"), fntTblFooter));
			table.AddCell(new Phrase(((Int64)ds.ResumenPrevisional.Compute("SUM(Total)", "Tipo = " + Tipo)).ToString("#,##0;(#,##0)"), fntTblFooter));
			table.AddCell(new Phrase(((Int64)ds.ResumenPrevisional.Compute("SUM(Adicional)", "Tipo = " + Tipo)).ToString("#,##0;(#,##0)"), fntTblFooter));
			table.AddCell(new Phrase(((Int64)ds.ResumenPrevisional.Compute("SUM(SeguroT)", "Tipo = " + Tipo)).ToString("#,##0;(#,##0)"), fntTblFooter));
			// Rows holding the -1 marker are filtered out so they do not lower the total, e.g.
			// 200, -1 and 300 give 500. When no row matches, Compute's result prints as an empty
			// string and wSeguroE stays 0.
			Int64 wSeguroE = 0;
			if (ds.ResumenPrevisional.Compute("SUM(SeguroE)", "Tipo = " + Tipo + " AND SeguroE <> -1").ToString() != "")
				wSeguroE = Int64.Parse(ds.ResumenPrevisional.Compute("SUM(SeguroE)", "Tipo = " + Tipo + " AND SeguroE <> -1").ToString());
			table.AddCell(new Phrase(wSeguroE.ToString("#,##0;(#,##0)"), fntTblFooter));
			table.AddCell(new Phrase(((Int64)ds.ResumenPrevisional.Compute("SUM(TotalE)", "Tipo = " + Tipo)).ToString("#,##0;(#,##0)"), fntTblFooter));

			document.Add(table);
		}
		/// <summary>
		/// Runs the whole report: opens the PDF, prints the header, then the grouped rows, and
		/// closes the document.
		/// </summary>
		public void CreateReport() {
			string fileName = this._fileOut;

			// Landscape A4 with no side margins, a 5-point top margin and a 20-point bottom
			// margin.
			Document myDocument = new Document(PageSize.A4.Rotate(), 0.0F, 0.0F, 5.0F, 20.0F);

			// The output file is created here, before the try, and bound to the document.
			PdfWriter.GetInstance(myDocument, new FileStream(fileName, FileMode.Create));
			try {

				myDocument.Open();

				/* AGREGAMOS EL ENCABEZADO DE PAGINA*/
				PageHeader(myDocument);
				
				// wCounter counts detail rows written. nTipo holds the open group and starts at 0,
				// so the first row opens a group unless its Tipo is 0.
				Int32 wCounter = 0;
				Int32 nTipo = 0;
				// Example with Tipo 1, 1, 2: header 1, two details, footer 1, header 2, one
				// detail, then footer 2 after the loop.
				foreach (Remuneraciones.DataSetFT.DSResumenPrevisional.ResumenPrevisionalRow wDR in DataSource.Tables[0].Rows) {
	
					if (wDR.Tipo != nTipo) {
						// Closes the previous group before opening a new one; on the first row no
						// group is open yet, so no footer is printed.
						if (wCounter > 0) MakeGroupFooter(nTipo,myDocument, (Remuneraciones.DataSetFT.DSResumenPrevisional)DataSource);
						MakeGroupHeader(myDocument, wDR);
						nTipo = wDR.Tipo;
					}
					MakeDetail(myDocument, wDR);
					wCounter++;
				}

				// Closes the last group; with no rows, only the page header is printed.
				if (wCounter > 0) MakeGroupFooter(nTipo, myDocument, (Remuneraciones.DataSetFT.DSResumenPrevisional)DataSource);
			
			} finally {
				// Runs in finally so the document is closed even when building a section throws.
				myDocument.Close();
			}
		}
	}
}
