using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.IO;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;

namespace DrateRix.Reportes
{
	/// <summary>
	/// Builds a PDF payroll ledger from a row set grouped by unit and cost centre, using
	/// iTextSharp. Callers set the four properties and then call CreateReport once. RowPrinted is
	/// shared by every writer method so CreateReport can decide when to start a new page.
	/// </summary>
	public class rptLibroRemuneracion
	{
		/// <summary>
		/// Read in CreateReport as its first table, and cast to DSLibroRemuneraciones for the group
		/// totals, so it must hold a DSLibroRemuneraciones whose first table is LibroRemuneracion.
		/// </summary>
		private System.Data.DataSet _dataSource;
		/// <summary>
		/// Only the first Empresa row is read, by PageHeader, for the company name, address, line
		/// of business and comuna code, so the table needs at least one row.
		/// </summary>
		private DSEmpresa _dataSourceEmpresa;
		/// <summary>
		/// Only the first EmpresaGeneral row is read, to print the tax id as "Rut-Digito" in the
		/// page header.
		/// </summary>
		private DSEmpresaGeneral _dataSourceEmpresaGeneral;
		/// <summary>
		/// Path of the PDF to create; FileMode.Create in CreateReport overwrites an existing file.
		/// </summary>
		private string _fileOut;
		/// <summary>
		/// Detail rows use 6 pt normal; footers and group headers use 7 pt bold; page-header text
		/// uses 6 pt bold, with only the report title at 10 pt.
		/// </summary>
		private Font fntTblDetail = FontFactory.GetFont("Helvetica", 6, Font.NORMAL);
		private Font fntTblFooter = FontFactory.GetFont("Helvetica", 7, Font.BOLD);
		private Font fntTblHeader = FontFactory.GetFont("Helvetica", 7, Font.BOLD);
		private Font fntTitle = FontFactory.GetFont("Helvetica", 6, Font.BOLD);
		private Font fntTitleTbl = FontFactory.GetFont("Helvetica", 6, Font.BOLD);
		private Font font_title = FontFactory.GetFont("Helvetica", 10, Font.BOLD);
		/// <summary>
		/// Page-break threshold in report lines, compared with RowPrinted after each data row is
		/// fully written.
		/// </summary>
		private const int MAX_ROW_PAGE = 68;
		/// <summary>
		/// Running line count for the current page: a group header adds 1, and a detail block or
		/// group footer adds 2. CreateReport resets it to 0 at each page break.
		/// </summary>
		private int RowPrinted = 0;
		
		public rptLibroRemuneracion()
		{
		}
		
		/// <summary>
		/// Must be set before CreateReport; the loop there casts every row of Tables[0] to
		/// LibroRemuneracionRow.
		/// </summary>
		public System.Data.DataSet DataSource
		{
			set { _dataSource = value; }
			get { return _dataSource; }
		}
		
		public DSEmpresa DataSourceEmpresa
		{
			set { _dataSourceEmpresa = value; }
			get { return _dataSourceEmpresa; }
		}
		
		public DSEmpresaGeneral DataSourceEmpresaGeneral
		{
			set { _dataSourceEmpresaGeneral = value; }
			get { return _dataSourceEmpresaGeneral; }
		}
		
		public string FileOut
		{
			set { _fileOut = value; }
			get { return _fileOut; }
		}
		
		/// <summary>
		/// Writes the page banner and the two-line column header, and is called at the start and
		/// after every page break. It does not touch RowPrinted, so its space is not counted
		/// against MAX_ROW_PAGE.
		/// </summary>
		private void PageHeader(Document document)
		{
			#region Inicio Informacion Empresa

			DSEmpresa.EmpresaRow rowEmpresa = (DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
			DSEmpresaGeneral.EmpresaGeneralRow rowEmpresaGeneral = (DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];

			Controller controller = Controller.GetInstance();
			
			// Looks up the company's comuna code through the shared Controller to print its name;
			// only the first returned row is used, so the lookup must return at least one row.
			DSComuna dsComuna = controller.GetComuna(rowEmpresa.Comuna);			
			DSComuna.ComunaRow dsComunaRow = (DSComuna.ComunaRow)dsComuna.Comuna.Rows[0];
			
			#endregion
			
			#region Table Headers Information
			
			// Four-column banner with relative widths 30/50/5/15. Cells fill left to right, so the
			// company name plus three blanks make the first row, and the tax id opens the second
			// row beside the centred title and the date.
			PdfPTable pdfTable = new PdfPTable(4);
			pdfTable.DefaultCell.Padding = 1;
			pdfTable.DefaultCell.Border = Rectangle.NO_BORDER;
			float[] widthsEnc = new float[] { 30f, 50f, 5f, 15f };
	        pdfTable.SetTotalWidth(widthsEnc);
	        pdfTable.WidthPercentage = 98f;

			pdfTable.AddCell(new Phrase(rowEmpresa.RazonSocial, fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitleTbl));
			pdfTable.AddCell(new Phrase(" ", fntTitleTbl));
			pdfTable.AddCell(new Phrase(rowEmpresaGeneral.Rut+"-"+rowEmpresaGeneral.Digito, fntTitle));
						
			pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			pdfTable.AddCell(new Phrase(" LIBRO DE REMUNERACIONES", font_title));
			pdfTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase("Fecha  : " + System.DateTime.Now.ToShortDateString(), fntTitle));

			pdfTable.AddCell(new Phrase(rowEmpresa.Direccion, fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase("Hora   : " + System.DateTime.Now.ToShortTimeString(), fntTitle));

			pdfTable.AddCell(new Phrase(dsComunaRow.NomComuna, fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase("Usuario: Demo", fntTitle));
			
			pdfTable.AddCell(new Phrase(rowEmpresa.Giro, fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			
			// The page number is read at the time this header is written, so after
			// document.NewPage it shows the new page's number.
			pdfTable.AddCell(new Phrase("Página : " + document.PageNumber.ToString(), fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			pdfTable.AddCell(new Phrase(" ", fntTitle));
			
			#endregion
			
			document.Add(pdfTable);
			
			#region Table headers datagrid
			
			// The 11 relative widths here are repeated in MakeDetail and MakeGroupFooter so that
			// header, detail and total columns line up; change all three together.
			PdfPTable pdfTableHeader = new PdfPTable(11);	// numero de columnas
			pdfTableHeader.DefaultCell.Padding = 1;
			float[] widths = new float[] { 5f, 26f, 3f, 8f, 8f, 8f, 8f, 8f, 8f, 8f, 8f };
	        pdfTableHeader.SetTotalWidth(widths);
	        pdfTableHeader.WidthPercentage = 95f;

			// The two header rows form one boxed label pair per column. The first row has no
			// bottom border, and the second row has no top border.
			pdfTableHeader.DefaultCell.BorderWidth = 0.5f;
			pdfTableHeader.DefaultCell.BorderWidthBottom = 0f;
			pdfTableHeader.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			pdfTableHeader.AddCell(new Phrase("CODIGO".PadRight(7, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("NOMBRE".PadRight(30, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("DIA".PadRight(3, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("S.BASE".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("TOT.IMPO.".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("NO IMPO.".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("TOPE IMPO.".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("DESC. AFP".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("TASA A.I.U.".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("OTROS DESC.".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("SOBREGIRO".PadRight(11, Char.Parse(" ")), fntTitleTbl));

			// Second header row: each label names the value printed in the same column on the
			// second line of a detail block.
			pdfTableHeader.DefaultCell.BorderWidthBottom = 0.5f;
			pdfTableHeader.DefaultCell.BorderWidthTop = 0f;
			pdfTableHeader.AddCell(new Phrase("".PadRight(7, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("".PadRight(7, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("TRA".PadRight(3, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("IMPONIB.".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("ASIG.FAM..".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("TOT. HAB.".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("AFEC.IMPTO.".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("DESC. SALUD".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("IMPTO. UNI.".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("TOT. DSCTO.".PadRight(11, Char.Parse(" ")), fntTitleTbl));
			pdfTableHeader.AddCell(new Phrase("T. A PAGAR".PadRight(11, Char.Parse(" ")), fntTitleTbl));
		    pdfTableHeader.HeaderRows = 1;

			pdfTableHeader.DefaultCell.BorderWidth = 0;
			
			#endregion
			
			document.Add(pdfTableHeader);
		}
		
		/// <summary>
		/// Writes one employee as a two-line, 11-column block whose columns match the two header
		/// rows, then adds 2 to RowPrinted.
		/// </summary>
		private void MakeDetail(Document document, DSLibroRemuneraciones.LibroRemuneracionRow wDR)
		{
			PdfPTable pdfTableDetail = new PdfPTable(11);	// numero de columnas
			float[] widths = new float[] { 5f, 26f, 3f, 8f, 8f, 8f, 8f, 8f, 8f, 8f, 8f };
	        pdfTableDetail.SetTotalWidth(widths);
	        pdfTableDetail.WidthPercentage = 95f;

	        pdfTableDetail.DefaultCell.BorderWidth = 0f;
			
			string wValue = "";
			pdfTableDetail.DefaultCell.BorderWidthTop = 0f;
			pdfTableDetail.DefaultCell.BorderWidthLeft = 0f;
			pdfTableDetail.DefaultCell.BorderWidthRight = 0f;

			pdfTableDetail.DefaultCell.BorderWidthBottom = 0f;
			pdfTableDetail.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			pdfTableDetail.AddCell(new Phrase(wDR.IdTrabajador.PadRight(7, Char.Parse(" ")), fntTblDetail));

			if (wDR.TNombre.Length > 38)
				wValue = wDR.TNombre.Substring(0,30);
			else
				wValue = wDR.TNombre;

			pdfTableDetail.AddCell(new Phrase(wValue, fntTblDetail));
			
			pdfTableDetail.AddCell(new Phrase(wDR.DiasTrabajados.ToString().PadRight(3, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			// The "##,0" format groups thousands with the current culture's separator, so 1234567
			// prints as "1,234,567" under an English culture. PadRight(11) then appends spaces up
			// to 11 characters.
			pdfTableDetail.AddCell(new Phrase(wDR.SueldoBase.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wDR.TotalRenta.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			// Non-taxable amount is total earnings minus taxable income: TotalHaberes 650,000
			// minus TotalRenta 500,000 prints 150,000.
			pdfTableDetail.AddCell(new Phrase((wDR.TotalHaberes - wDR.TotalRenta).ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wDR.TopeRentaInp.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wDR.CotizacionAfp.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wDR.TramoImp.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			// Other deductions are whatever remains of TotalDescuento after pension, health, both
			// taxes and the extra health premium. For example, 180,000 - 50,000 - 35,000 - 5,000 -
			// 10,000 - 0 = 80,000. MakeGroupFooter repeats this formula with SUMs.
			int TotalOtrosDescuentos = wDR.TotalDescuento - wDR.CotizacionAfp - wDR.CotizacionSalud - wDR.ImpuestoUnico - wDR.AdicionalIsapre - wDR.Impuesto;
			pdfTableDetail.AddCell(new Phrase(TotalOtrosDescuentos.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wDR.SobreGiro.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));

			// Only the second line of the block gets a bottom rule, so each employee's two lines
			// read as one boxed record.
			pdfTableDetail.DefaultCell.BorderWidthBottom = 0.5f;
			// Difference between taxable income and base salary, shown under "IMPONIB.". For
			// example, TotalRenta 500,000 minus SueldoBase 420,000 prints 80,000.
			int wTotalGratificacion = wDR.TotalRenta - wDR.SueldoBase;
			// Second-line text in the name column: the pension fund and health plan abbreviations
			// followed by the number of dependants.
			string lInfoLine2 = "Afp:" + wDR.AbreviadoAfp + "-Salud:" + wDR.AbreviadoISA + "Nº Cargas:" + wDR.Cargas;
			pdfTableDetail.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			pdfTableDetail.AddCell(new Phrase(" ".PadRight(7, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(lInfoLine2, fntTblDetail));
			pdfTableDetail.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			pdfTableDetail.AddCell(new Phrase(" ".PadRight(3, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wTotalGratificacion.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wDR.TotalCargas.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wDR.TotalHaberes.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wDR.TotalAfectaImpuesto.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			// Health column combines the base contribution with the extra premium, so 35,000 +
			// 10,000 prints 45,000.
			pdfTableDetail.AddCell(new Phrase((wDR.CotizacionSalud + wDR.AdicionalIsapre).ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase((wDR.ImpuestoUnico + wDR.Impuesto).ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wDR.TotalDescuento.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));
			pdfTableDetail.AddCell(new Phrase(wDR.Liquido.ToString("##,0").PadRight(11, Char.Parse(" ")), fntTblDetail));

			document.Add(pdfTableDetail);
			
			RowPrinted += 2;
		}

		/// <summary>
		/// Writes a single full-width bold line naming a unit or cost centre, and counts it as one
		/// line in RowPrinted.
		/// </summary>
		public void MakeGroupHeader(Document document, string Texto)
		{
			PdfPTable pdfTableGroupHeader = new PdfPTable(1);
			
			pdfTableGroupHeader.DefaultCell.BorderWidthTop = 0f;
			pdfTableGroupHeader.DefaultCell.BorderWidthLeft = 0f;
			pdfTableGroupHeader.DefaultCell.BorderWidthRight = 0f;
			pdfTableGroupHeader.DefaultCell.BorderWidthBottom = 0f;
			float[] widths = new float[] { 100f };
	        pdfTableGroupHeader.SetTotalWidth(widths);
	        pdfTableGroupHeader.WidthPercentage = 95f;
			
			pdfTableGroupHeader.AddCell(new Phrase(Texto, fntTblHeader));
			
			document.Add(pdfTableGroupHeader);
			RowPrinted++;
		}
		
		/// <summary>
		/// Writes a two-line totals block whose columns match a detail block. Every value is a
		/// DataTable.Compute over the whole LibroRemuneracion table, filtered by Field = idGroup.
		/// For example, "Idcentro" and "12" give the filter "Idcentro = 12", so a cost-centre total
		/// covers every row with that id in the table, not only the rows above it.
		/// </summary>
		private void MakeGroupFooter(Document document, DSLibroRemuneraciones ds, string Field, string FieldNombre, string idGroup)
		{
			PdfPTable pdfTableGroupFooter = new PdfPTable(11);	// numero de columnas
			float[] widths = new float[] { 5f, 26f, 3f, 8f, 8f, 8f, 8f, 8f, 8f, 8f, 8f };
	        pdfTableGroupFooter.SetTotalWidth(widths);
	        pdfTableGroupFooter.WidthPercentage = 95f;
			
			pdfTableGroupFooter.DefaultCell.BorderWidth = 0f;
			pdfTableGroupFooter.DefaultCell.BorderWidthTop = 0f;
			pdfTableGroupFooter.DefaultCell.BorderWidthLeft = 0f;
			pdfTableGroupFooter.DefaultCell.BorderWidthRight = 0f;
			pdfTableGroupFooter.DefaultCell.BorderWidthBottom = 0f;
			pdfTableGroupFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			pdfTableGroupFooter.AddCell(new Phrase(" ", fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase("TOTAL " + FieldNombre , fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase(" ", fntTblFooter));
			pdfTableGroupFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(SueldoBase)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalRenta)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			// Group non-taxable total, computed the same way as the per-row value: the earnings
			// sum minus the taxable-income sum.
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalHaberes) - SUM(TotalRenta)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TopeRentaInp)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(CotizacionAfp)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			// The "TASA A.I.U." column gets an empty cell because no total is computed for it.
			pdfTableGroupFooter.AddCell(new Phrase("", fntTblDetail));
			
			string lComputeExpresion = "SUM(TotalDescuento) - SUM(CotizacionAfp) - SUM(CotizacionSalud) - SUM(ImpuestoUnico) - SUM(AdicionalIsapre) - SUM(Impuesto)";
			// Group version of MakeDetail's other-deductions formula, built from a difference of
			// SUMs over the same filter.
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute(lComputeExpresion , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(SobreGiro)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			pdfTableGroupFooter.DefaultCell.BorderWidthBottom = 0.5f;
			
			pdfTableGroupFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			pdfTableGroupFooter.AddCell(new Phrase(" ", fntTblFooter));
			// Head count of the group, printed under the "TOTAL" label as "n Persona(s)".
			pdfTableGroupFooter.AddCell(new Phrase(((int)ds.LibroRemuneracion.Compute("Count(idTrabajador)" , Field+" = "+idGroup)).ToString("##,0") + " Persona(s)", fntTblFooter));

			pdfTableGroupFooter.AddCell(new Phrase(" ", fntTblDetail));
			pdfTableGroupFooter.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalRenta) - SUM(SueldoBase)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalCargas)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalHaberes)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalAfectaImpuesto)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(CotizacionSalud) + SUM(AdicionalIsapre)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));

			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(ImpuestoUnico) + SUM(Impuesto)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalDescuento)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));
			pdfTableGroupFooter.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(Liquido)" , Field+" = "+idGroup)).ToString("##,0"), fntTblFooter));

			document.Add(pdfTableGroupFooter);
			
			RowPrinted += 2;
		}

		/// <summary>
		/// Opens the output file, writes a page header, and then streams rows in table order. A
		/// change in idUnidad or Idcentro from the previous row starts a new group, so rows must
		/// already be sorted by unit and then by cost centre for each group to print once. Totals
		/// are emitted by looking ahead one row, and the last open groups are closed after the
		/// loop.
		/// </summary>
		public void CreateReport()
		{
			string PdfReportFullPath = _fileOut;
			
			// A4 page with left and right margins of 0 and top and bottom margins of 5 and 20
			// points. The writer must be attached before Open so that content is captured.
			iTextSharp.text.Document document = new Document(PageSize.A4, 0, 0, 5, 20);
			
			PdfWriter.GetInstance(document, new FileStream(PdfReportFullPath , FileMode.Create));
			document.Open();
						
			// create header columns
			PageHeader(document);

			// create datatable rows
			string lDCenGroup = "";
			string lIdCenGroup = "";
			string lUNIGroup = "";
			string lIdUNIGroup = "";
			
			int cont = 0;
			
			string wUNIDataValue = "";
			string wCenDataValue = "";
			foreach (DSLibroRemuneraciones.LibroRemuneracionRow dr in DataSource.Tables[0].Rows)
			{	
				// A new unit also clears the current cost centre, so its first centre gets a
				// header even if its id matches the last centre of the previous unit.
				if (dr.idUnidad != lIdUNIGroup)
				{
					MakeGroupHeader(document, "  U. N. :" + dr.idUnidad + "     " + dr.UniNombre);
					lIdUNIGroup = dr.idUnidad;
					lUNIGroup = dr.UniNombre;
					lIdCenGroup = "";
					lDCenGroup = "";
				}
				if (dr.Idcentro != lIdCenGroup)
				{
					MakeGroupHeader(document, "        C. C. :" + dr.Idcentro + "     " + dr.CenNombre);
					lIdCenGroup = dr.Idcentro;
					lDCenGroup = dr.CenNombre;
				}
				
				MakeDetail(document, dr);
				
				// Looks ahead to the next row's centre and unit to decide whether this row ends a
				// group. On the last row nothing is read, and the values from the previous pass
				// already equal this row's ids, so no footer fires here. The footers after the
				// loop close the final groups.
				if (cont < DataSource.Tables[0].Rows.Count - 1)
				{
					wCenDataValue = ((DSLibroRemuneraciones.LibroRemuneracionRow)this.DataSource.Tables[0].Rows[cont + 1]).Idcentro;
					wUNIDataValue = ((DSLibroRemuneraciones.LibroRemuneracionRow)this.DataSource.Tables[0].Rows[cont + 1]).idUnidad;
				}
				// The cost-centre total is written when the next row changes centre but stays in
				// the same unit.
				if (cont == DataSource.Tables[0].Rows.Count || (lIdCenGroup != wCenDataValue && wCenDataValue != "" && lIdUNIGroup == wUNIDataValue))
					MakeGroupFooter(document, (DSLibroRemuneraciones)DataSource, "Idcentro", dr.CenNombre, dr.Idcentro);
				// When the next row starts a new unit, the cost-centre total is written first and
				// then the unit total.
				if (cont == DataSource.Tables[0].Rows.Count || (lIdUNIGroup != wUNIDataValue && wUNIDataValue != ""))
				{
					MakeGroupFooter(document, (DSLibroRemuneraciones)DataSource, "Idcentro", dr.CenNombre, dr.Idcentro);
					MakeGroupFooter(document, (DSLibroRemuneraciones)DataSource, "idUnidad", dr.UniNombre, dr.idUnidad);
				}
				cont++;
				
				// The page break is checked only after a row's headers, detail and any footers are
				// all written. A page can therefore end slightly past 68 lines, and a group is
				// never split mid-block.
				if(RowPrinted >= MAX_ROW_PAGE)
				{
					document.NewPage();
					RowPrinted = 0;
					PageHeader(document);
				}
				
			}
			
			// Closes the last cost centre and unit, whose totals the lookahead never emits. For an
			// empty table both ids stay "" and no footer is written.
			if (lIdCenGroup != "")
				MakeGroupFooter(document, (DSLibroRemuneraciones)DataSource, "Idcentro", lDCenGroup, lIdCenGroup);
			if (lIdUNIGroup != "")
				MakeGroupFooter(document, (DSLibroRemuneraciones)DataSource, "idUnidad", lUNIGroup, lIdUNIGroup);

			// Finishes the PDF; until Close runs the output file is incomplete.
			document.Close();
		}
	}
}
