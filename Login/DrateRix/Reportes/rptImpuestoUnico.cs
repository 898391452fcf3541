/*
 * Writes a PDF report with iTextSharp that summarises one year of monthly amounts for a company.
 * The caller sets DataSource, DataSourceEmpresa, DataSourceEmpresaGeneral, FileOut, Ano and
 * UserName, then calls CreateReport. CreateReport adds the header from PageHeader, then one detail
 * table per data row from MakeDetail, then a totals table from MakeGroupFooter. Each row is shown
 * twice: first as stored, then multiplied by its Factor. A Totales object sums both versions while
 * the rows are written.
 */
using System;
using System.IO;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Remuneraciones.EventsController ;
using Remuneraciones.DataSetFT ;

namespace DrateRix.Reportes
{
	public class rptImpuestoUnico
	{
		/// <summary>
		/// Fonts shared by all the table builders. All are Helvetica 8 except the two 12-point
		/// title fonts.
		/// </summary>
		Font fntTblDetail = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.NORMAL);
		Font fntTblFooter = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.BOLD);
		Font fntTitle = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.NORMAL);
		Font fntTitleTbl = FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.BOLD);
		Font font_title = FontFactory.GetFont(FontFactory.HELVETICA, 12, Font.BOLD);
		Font font_title_Ano = FontFactory.GetFont(FontFactory.HELVETICA, 12, Font.NORMAL);
		/// <summary>
		/// Incremented once per detail row by MakeDetail.
		/// </summary>
		int RowPrinted = 0;
		/// <summary>
		/// Rows of Tables[0] are cast to DSListadoImpuestoUnico.ListadoImpuestoUnicoRow in
		/// CreateReport, so the first table must be that typed table.
		/// </summary>
		private DataSet _dataSource;

		public DataSet DataSource
		{
			get { return _dataSource;  }
			set { _dataSource = value; }
		}
		/// <summary>
		/// PageHeader reads Rows[0] of this set, so it must hold at least one company row before
		/// CreateReport runs.
		/// </summary>
		private DSEmpresa _dataSourceEmpresa;
		public DSEmpresa DataSourceEmpresa
		{
			get { return _dataSourceEmpresa; }
			set { _dataSourceEmpresa = value; }
		}

		private DSEmpresaGeneral _dataSourceEmpresaGeneral;
		public DSEmpresaGeneral DataSourceEmpresaGeneral
		{
			get { return _dataSourceEmpresaGeneral; }
			set { _dataSourceEmpresaGeneral = value; }
		}


		/// <summary>
		/// Output path. CreateReport opens it with FileMode.Create, which overwrites any existing
		/// file.
		/// </summary>
		private string _fileOut;
		public string FileOut
		{
			get { return _fileOut;	}
			set { _fileOut = value;	}
		}

		/// <summary>
		/// Printed on its own line under the report title.
		/// </summary>
		private int _Ano;
		public int Ano
		{
			get { return _Ano;	}
			set { _Ano = value;	}
		}

		private string _UserName;
		public string UserName
		{
			get { return _UserName;	}
			set { _UserName = value; }
		}

		public rptImpuestoUnico()
		{
			
		}

		/// <summary>
		/// Adds the company block, the title and the two-line column headings once, at the top of
		/// the document. The page text is the fixed literal "Página : 1". The city is looked up
		/// only when the comuna lookup returned a row, and the first row of the GetCiudad result is
		/// then read directly.
		/// </summary>
		private void PageHeader(iTextSharp.text.Document document)
		{
			DSEmpresa.EmpresaRow wEmpresaRow=(DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
			DSEmpresaGeneral.EmpresaGeneralRow wEmpresaGeneralRow=(DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
			Controller wController =Controller.GetInstance();
			DSComuna wDSComuna =wController.GetComuna(wEmpresaRow.Comuna);
			// When the comuna lookup is empty, COMUNA prints blank and wCiudad keeps its empty
			// value.
			DSComuna.ComunaRow wComunaRow =wDSComuna.Comuna.Rows.Count >0 ? (DSComuna.ComunaRow)wDSComuna.Comuna.Rows[0] : null;
			string wCiudad="";
			if (wDSComuna.Comuna.Rows.Count >0 )
				wCiudad =((Remuneraciones.DataSetFT.DSCiudad.CiudadRow)wController.GetCiudad(((DSComuna.ComunaRow)wDSComuna.Comuna.Rows[0]).Cod_Ciudad).Tables[0].Rows[0]).NomCiudad;

			// Column weights 60:20:5:15 across 98% of the page width. Each row takes four cells,
			// so the blank cells decide which column later text lands in. Fecha, Hora and Usuario
			// each fall in the fourth column of the DIRECCION, COMUNA and CIUDAD rows.
			PdfPTable wHeaderTable1 = new PdfPTable(4);
			wHeaderTable1.DefaultCell.Padding = 1;
			wHeaderTable1.DefaultCell.Border = Rectangle.NO_BORDER;
			float[] headerwidths;
			headerwidths = new float[] { 60f, 20f, 5f, 15f };
			wHeaderTable1.SetTotalWidth(headerwidths);
			wHeaderTable1.WidthPercentage = 98;

			wHeaderTable1.AddCell(new Phrase("EMPRESA   : " + wEmpresaRow.RazonSocial,fntTitle));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));
			
			wHeaderTable1.AddCell(new Phrase("RUT              : " + wEmpresaGeneralRow.Rut + "-" +wEmpresaGeneralRow.Digito,fntTitle));
			wHeaderTable1.DefaultCell.HorizontalAlignment =Element.ALIGN_LEFT;  
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitle));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));

			// Numero and Oficina are appended only when non-null and non-empty. For example,
			// Direccion "Centro", Numero "120" and Oficina "" give "DIRECCION : Centro Nº 120".
			string wDireccion="DIRECCION : " + wEmpresaRow.Direccion;
			if (wEmpresaRow.Numero !="" && wEmpresaRow.Numero != null )
				wDireccion+=" Nº " + wEmpresaRow.Numero;
			if (wEmpresaRow.Oficina !="" && wEmpresaRow.Oficina != null )
				wDireccion+=" Of: " + wEmpresaRow.Oficina;
			wHeaderTable1.AddCell(new Phrase(wDireccion,fntTitle));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));

			wHeaderTable1.AddCell(new Phrase("Fecha    : " +System.DateTime.Now.ToShortDateString(),fntTitle));
			wHeaderTable1.AddCell(new Phrase("COMUNA     : " +(wComunaRow == null ? "" : wComunaRow.NomComuna),fntTitle));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));
			wHeaderTable1.AddCell(new Phrase("Hora      : " +System.DateTime.Now.ToShortTimeString(),fntTitle));			
			wHeaderTable1.AddCell(new Phrase("CIUDAD       : " + wCiudad ,fntTitle));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));
			wHeaderTable1.AddCell(new Phrase("Usuario: " +_UserName,fntTitle));
			
			// Giro spans the first two columns. Colspan must go back to 1 afterwards, or the
			// following cells would span too.
			wHeaderTable1.DefaultCell.Colspan=2;
			wHeaderTable1.AddCell(new Phrase("Giro              : "+wEmpresaRow.Giro,fntTitle));
			wHeaderTable1.DefaultCell.Colspan=1;
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));

			wHeaderTable1.AddCell(new Phrase("Página : 1 ",fntTitle));
			// With colspan 4, each of the next three cells fills a whole row: the title, the year,
			// and a blank spacer.
			wHeaderTable1.DefaultCell.HorizontalAlignment =Element.ALIGN_CENTER;  
			wHeaderTable1.DefaultCell.Colspan=4;
			wHeaderTable1.AddCell(new Phrase(" RESUMEN ANUAL IMPUESTO UNICO " ,font_title ));
			wHeaderTable1.AddCell(new Phrase(_Ano.ToString() ,font_title_Ano ));
			wHeaderTable1.AddCell(new Phrase(" ",fntTitleTbl));
		
			document.Add(wHeaderTable1);

			// The two halves are 50:50. This matches the eight columns below, where 8+14+13+15 =
			// 50 per side, so each label sits over its four columns.
			PdfPTable wTableTitleGroup = new PdfPTable(2);
			wTableTitleGroup.DefaultCell.Padding = 1;
			float[] widthsTitleGroup;
			widthsTitleGroup = new float[] { 50f,50f};
			wTableTitleGroup.SetTotalWidth(widthsTitleGroup);
			wTableTitleGroup.WidthPercentage = 98;
			// Leading is a fixed 2 plus 1.5 times the font size.
			wTableTitleGroup.DefaultCell.SetLeading(2, 1.5f);
			wTableTitleGroup.DefaultCell.BorderWidth = 0.5f;	
			wTableTitleGroup.DefaultCell.BorderWidthBottom= 0f;
			wTableTitleGroup.DefaultCell.HorizontalAlignment= Element.ALIGN_CENTER;
			wTableTitleGroup.AddCell(new Phrase("DATOS HISTORICOS",fntTitleTbl));
			wTableTitleGroup.AddCell(new Phrase("DATOS ACTUALIZADOS",fntTitleTbl));
			document.Add(wTableTitleGroup);

			// Two rows of headings. The first row has no bottom border and the second no top
			// border, so each column reads as one boxed two-line heading.
			PdfPTable wTableHeader = new PdfPTable(8);
			wTableHeader.DefaultCell.Padding = 1;
			float[] widthsHeader;
			widthsHeader = new float[] { 8f,14f, 13f, 15f,8f,14f, 13f, 15f};
			wTableHeader.SetTotalWidth(widthsHeader);
			wTableHeader.WidthPercentage = 98;
			wTableHeader.DefaultCell.BorderWidth = 0.5f;	
			wTableHeader.DefaultCell.BorderWidthBottom= 0f;
			wTableHeader.DefaultCell.HorizontalAlignment= Element.ALIGN_CENTER;
			wTableHeader.AddCell(new Phrase("MES",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("RENTA NETA",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("IMPTO. UNICO",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("RENTA IMPONIBLE",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("FACTOR",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("RENTA NETA",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("IMPTO. UNICO",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("RENTA IMPONIBLE",fntTitleTbl));

			wTableHeader.DefaultCell.BorderWidthBottom = 0.5f;	
			wTableHeader.DefaultCell.BorderWidthTop= 0f;
			wTableHeader.AddCell(new Phrase("",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("AFECTA IMPUESTO",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("RETENIDO",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("(CON TOPE)",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("AFECTA IMPUESTO",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("RETENIDO",fntTitleTbl));
			wTableHeader.AddCell(new Phrase("(CON TOPE)",fntTitleTbl));

			// Marks the first row as a header row, which iTextSharp repeats if this table splits
			// across pages.
			wTableHeader.HeaderRows =1;
			wTableHeader.DefaultCell.BorderWidth = 0f;	
			document.Add(wTableHeader);
		}

		/// <summary>
		/// Each data row becomes its own eight-column table. It uses the same weights as the
		/// heading table so the columns line up, and all its borders are zero. The right half
		/// multiplies each amount by Factor. For example, Afecto 500000 with Factor 1.025 prints
		/// 512,500. "##,0" groups thousands and rounds to a whole number, while "#0.000" keeps
		/// three decimals. Separators follow the current culture.
		/// </summary>
		private void MakeDetail(iTextSharp.text.Document document, DSListadoImpuestoUnico.ListadoImpuestoUnicoRow wDR)
		{
			PdfPTable wDetailTable = new PdfPTable(8);
			wDetailTable.DefaultCell.Padding = 1;
			float[] headerwidths;
			headerwidths = new float[] { 8f,14f, 13f, 15f,8f,14f, 13f, 15f};
			wDetailTable.SetTotalWidth(headerwidths);
			wDetailTable.WidthPercentage = 98;
			wDetailTable.DefaultCell.SetLeading(2, 1.5f);
			wDetailTable.DefaultCell.BorderWidth = 0.5f;	
			wDetailTable.DefaultCell.BorderWidthBottom= 0f;
			wDetailTable.DefaultCell.HorizontalAlignment= Element.ALIGN_CENTER;
			wDetailTable.DefaultCell.BorderWidthTop= 0f;
			wDetailTable.DefaultCell.BorderWidthLeft=0f;
			wDetailTable.DefaultCell.BorderWidthRight=0f;
			wDetailTable.DefaultCell.BorderWidthBottom= 0f;
			// Replaces the centre alignment set above. The month is left-aligned, and the numeric
			// cells after it are right-aligned.
			wDetailTable.DefaultCell.HorizontalAlignment= Element.ALIGN_LEFT;

			wDetailTable.AddCell(new Phrase(wDR.Meses,fntTblDetail));
			wDetailTable.DefaultCell.HorizontalAlignment= Element.ALIGN_RIGHT;
			wDetailTable.AddCell(new Phrase(wDR.Afecto.ToString("##,0"),fntTblDetail));
			wDetailTable.AddCell(new Phrase(wDR.Impuesto.ToString("##,0"),fntTblDetail));
			wDetailTable.AddCell(new Phrase(wDR.Impo.ToString("##,0"),fntTblDetail));
			wDetailTable.AddCell(new Phrase(wDR.Factor.ToString("#0.000"),fntTblDetail));
			wDetailTable.AddCell(new Phrase((wDR.Afecto * wDR.Factor).ToString("##,0"),fntTblDetail));
			wDetailTable.AddCell(new Phrase((wDR.Impuesto * wDR.Factor).ToString("##,0"),fntTblDetail));
			wDetailTable.AddCell(new Phrase((wDR.Impo * wDR.Factor).ToString("##,0"),fntTblDetail));

			document.Add(wDetailTable);
			RowPrinted++;
		}
		
		
		/// <summary>
		/// The first row of eight blank cells, with only a bottom border, draws a rule under the
		/// details. The second row has top and bottom borders and holds the sums. The fifth column
		/// stays blank because factors are not totalled.
		/// </summary>
		private void MakeGroupFooter(iTextSharp.text.Document document, Totales wTotales)
		{
			PdfPTable wGroupFooterTable = new PdfPTable(8);
			float[] wGroupFooterTablewidths;
			wGroupFooterTablewidths = new float[] { 8f,14f, 13f, 15f,8f,14f, 13f, 15f};
			wGroupFooterTable.SetTotalWidth(wGroupFooterTablewidths);
			wGroupFooterTable.WidthPercentage = 98;
			wGroupFooterTable.DefaultCell.SetLeading(2, 1.5f);
			wGroupFooterTable.DefaultCell.BorderWidth = 0f;	
			wGroupFooterTable.DefaultCell.BorderWidthTop= 0f;
			wGroupFooterTable.DefaultCell.BorderWidthLeft=0f;
			wGroupFooterTable.DefaultCell.BorderWidthRight=0f;
			wGroupFooterTable.DefaultCell.BorderWidthBottom= 0.5f;
			wGroupFooterTable.AddCell(new Phrase(" ",fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(" ",fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(" ",fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(" ",fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(" ",fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(" ",fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(" ",fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(" ",fntTblFooter));

			wGroupFooterTable.DefaultCell.BorderWidthTop= 0.5f;
			wGroupFooterTable.DefaultCell.BorderWidthLeft=0f;
			wGroupFooterTable.DefaultCell.BorderWidthRight=0f;
			wGroupFooterTable.DefaultCell.BorderWidthBottom= 0.5f;

			wGroupFooterTable.DefaultCell.HorizontalAlignment= Element.ALIGN_LEFT;
			wGroupFooterTable.AddCell(new Phrase("Totales ",fntTblFooter));
			wGroupFooterTable.DefaultCell.HorizontalAlignment= Element.ALIGN_RIGHT;
			wGroupFooterTable.AddCell(new Phrase(wTotales.Afecto.ToString("##,0"),fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(wTotales.Impuesto.ToString("##,0"),fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(wTotales.Impo.ToString("##,0"),fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(" ",fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(wTotales.AfectoAct.ToString("##,0"),fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(wTotales.ImpuestoAct.ToString("##,0"),fntTblFooter));
			wGroupFooterTable.AddCell(new Phrase(wTotales.ImpoAct.ToString("##,0"),fntTblFooter));

			document.Add(wGroupFooterTable);
		}
		/// <summary>
		/// The order matters: open, header, details, then footer, because iTextSharp lays content
		/// out in the order it is added. The finally block closes the document even when a step
		/// throws. The margins are 0 left, 0 right, 5 top and 20 bottom.
		/// </summary>
		public void CreateReport()
		{
			String fileName = _fileOut;
			iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.A4, 0, 0, 5, 20);
			PdfWriter wPDF = PdfWriter.GetInstance(document, new FileStream(fileName, System.IO.FileMode.Create)); 
			
			try
			{
				document.Open();
				PageHeader(document);
				// The adjusted totals are sums of per-row products, not the historical total times
				// one factor, because Factor can differ by row. For example, 100×1.1 plus 100×1.0
				// gives 210.
				Totales wTotales= new Totales();
				// Rows are written in table order. An empty table still produces the header and a
				// totals row of zeros.
				foreach(DSListadoImpuestoUnico.ListadoImpuestoUnicoRow wDR in this.DataSource.Tables[0].Rows )
				{
					MakeDetail(document,wDR);
					wTotales.Afecto +=wDR.Afecto;
					wTotales.Impuesto +=wDR.Impuesto;
					wTotales.Impo +=wDR.Impo;
					wTotales.AfectoAct +=wDR.Afecto * wDR.Factor;
					wTotales.ImpuestoAct +=wDR.Impuesto * wDR.Factor;
					wTotales.ImpoAct +=wDR.Impo * wDR.Factor;
				}
				MakeGroupFooter(document,wTotales);
			}

			finally
			{
				document.Close();
			}

		}
	}
	/// <summary>
	/// Running sums filled by CreateReport, all starting at 0. Afecto, Impuesto and Impo hold the
	/// stored amounts, and the Act properties hold the same amounts multiplied by each row's
	/// Factor.
	/// </summary>
	public class  Totales
	{
		public Totales()
		{

		}
		private double _Afecto;
		public double Afecto
		{
			get{return _Afecto;}
			set{_Afecto =value;}
		}
		private double _Impuesto;
		public double Impuesto
		{
			get{return _Impuesto;}
			set{_Impuesto =value;}
		}
		private double _Impo;
		public double Impo
		{
			get{return _Impo;}
			set{_Impo =value;}
		}
		private double _AfectoAct;
		public double AfectoAct
		{
			get{return _AfectoAct;}
			set{_AfectoAct =value;}
		}
		private double _ImpuestoAct;
		public double ImpuestoAct
		{
			get{return _ImpuestoAct;}
			set{_ImpuestoAct =value;}
		}
		private double _ImpoAct;
		public double ImpoAct
		{
			get{return _ImpoAct;}
			set{_ImpoAct =value;}
		}
	}
}
