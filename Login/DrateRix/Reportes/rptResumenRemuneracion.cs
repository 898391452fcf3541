/*
 * Writes a PDF summary report with iTextSharp to the FileOut path. The PDF holds a company header
 * block, a column heading, one line per row of DataSource's first table, and a closing rule. The
 * caller sets the properties before CreateReport. PageHeader reads the first row of
 * DataSourceEmpresa and DataSourceEmpresaGeneral and looks up the Comuna through the controller,
 * so both sets need a row. RowPrinted is shared by the Make methods and CreateReport; once it
 * reaches MAX_ROW_PAGE, a new page starts with the headers repeated.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Municipalidad.Utils;

using Remuneraciones.EventsController;
using Remuneraciones.DataSetFT;
using Remuneraciones;

using sdc=System.Data.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace DrateRix.Reportes
{
	/// <summary>
	/// Descripción breve de rptResumenRemuneracion.
	/// </summary>
	public class rptResumenRemuneracion
	{
		#region Attributes
		/// <summary>
		/// Line budget per page compared against RowPrinted; CreateReport shows how many detail
		/// rows this yields.
		/// </summary>
		private const int MAX_ROW_PAGE = 58;

		/// <summary>
		/// Rows of Tables[0] are cast to DSResumenRemuneracion.ResumenRemuneracionRow, so the set's
		/// first table must be of that typed kind.
		/// </summary>
		private DataSet _dataSource;
		private DSEmpresa _dataSourceEmpresa;
		private DSEmpresaGeneral _dataSourceEmpresaGeneral;

		private string _fileOut;
		/// <summary>
		/// Month text printed as given, followed by Ano, in the header.
		/// </summary>
		private string _Mes;
		private int _Ano;
		private string _UserName;
		#endregion

		#region Public Properties
		public DataSet DataSource
		{
			get 
			{
				return _dataSource;
			}
			set 
			{
				_dataSource= value;
			}
		}
		public DSEmpresa DataSourceEmpresa
		{
			get 
			{
				return _dataSourceEmpresa;
			}
			set 
			{
				_dataSourceEmpresa= value;
			}
		}
		public DSEmpresaGeneral DataSourceEmpresaGeneral
		{
			get 
			{
				return _dataSourceEmpresaGeneral;
			}
			set 
			{
				_dataSourceEmpresaGeneral= value;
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
				_fileOut = value;
			}
		}
		public string Mes
		{
			get 
			{
				return _Mes;
			}
			set 
			{
				_Mes = value;
			}
		}
		public int Ano
		{
			get 
			{
				return _Ano;
			}
			set 
			{
				_Ano = value;
			}
		}
		public string UserName
		{
			get 
			{
				return _UserName;
			}
			set 
			{
				_UserName = value;
			}
		}
		#endregion

		//Definición de Fuentes para los Párrafos en el PDF
		iTextSharp.text.Font fntTblDetail = iTextSharp.text.FontFactory.GetFont("Helvetica",10, iTextSharp.text.Font.NORMAL);
		iTextSharp.text.Font fntTblDetailBold = iTextSharp.text.FontFactory.GetFont("Helvetica",10, iTextSharp.text.Font.BOLD); 
		iTextSharp.text.Font fntTblFooter = iTextSharp.text.FontFactory.GetFont("Helvetica",10, iTextSharp.text.Font.BOLD); 
		iTextSharp.text.Font fntTblHeader = iTextSharp.text.FontFactory.GetFont("Helvetica",10, iTextSharp.text.Font.NORMAL);
		iTextSharp.text.Font fntTitle = iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.NORMAL);
		iTextSharp.text.Font fntTitleTbl = iTextSharp.text.FontFactory.GetFont("Helvetica",10, iTextSharp.text.Font.BOLD); 
		/// <summary>
		/// Only the title font is larger; the other fonts are Helvetica 10, with bold used for Tipo
		/// 1 detail rows, table headings and the footer.
		/// </summary>
		iTextSharp.text.Font font_title = iTextSharp.text.FontFactory.GetFont("Helvetica" ,14, iTextSharp.text.Font.BOLD);

		/// <summary>
		/// Counts lines on the current page: each group header, detail row and footer adds one,
		/// while PageHeader adds none.
		/// </summary>
		int RowPrinted = 0; ///Controla cantidad de filas impresas en la página

		public rptResumenRemuneracion()
		{
		}

		private void PageHeader(Document document)
		{
			// Only the first row of each company set is used; Rows[0] throws when a set is empty.
			DSEmpresa.EmpresaRow drE = (DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
			DSEmpresaGeneral.EmpresaGeneralRow drEG = (DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
			Controller oController = Controller.GetInstance();
			// The Comuna name comes from a separate controller lookup keyed by the company's
			// Comuna value, again taking its first row.
			DSComuna dsCom = oController.GetComuna(drE.Comuna);
			DSComuna.ComunaRow drCom = (DSComuna.ComunaRow)dsCom.Comuna.Rows[0];

			///Tabla para el espacio de línea de la primera Línea
			PdfPTable tblLine1 = new PdfPTable(2);
			tblLine1.DefaultCell.Padding = 1;
			tblLine1.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
			float[] totcellwidthLine1 = new float[]{70,10};
			tblLine1.SetTotalWidth(totcellwidthLine1);
			tblLine1.WidthPercentage = 98;
			
			// Three columns in 50:30:20 shares: company data on the left, a blank middle, and
			// month, date, time and user on the right; cells fill row by row, three per row.
			PdfPTable table = new PdfPTable(3);
			table.DefaultCell.Padding = 1;
			table.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
			table.WidthPercentage= 98;
			float[] totcellwidth = new float[]{50,30,20};
			table.SetTotalWidth(totcellwidth);
			table.AddCell(new iTextSharp.text.Phrase(drE.RazonSocial, fntTitle));
			table.AddCell(new iTextSharp.text.Phrase(" ", fntTitleTbl));
			table.AddCell(new iTextSharp.text.Phrase(" ",fntTitleTbl));
			// Rut gets group separators, so 12345678 becomes 12,345,678 in a comma-grouping
			// culture, followed by a dash and Digito.
			table.AddCell(new iTextSharp.text.Phrase("Rut: "+ drEG.Rut.ToString("##,0") + "-" + drEG.Digito, fntTitle));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(new iTextSharp.text.Phrase(" ", fntTitleTbl));
			table.AddCell(new iTextSharp.text.Phrase("Mes : "+ _Mes + " " + _Ano.ToString(), fntTitle));
			// Numero and Oficina are appended only when non-empty; Direccion X with Numero 12 and
			// no Oficina gives X Nº 12.
			string Dir = drE.Direccion;
			if(drE.Numero != "" && drE.Numero != null)
				Dir = Dir + " Nº " + drE.Numero;
			if(drE.Oficina != "" && drE.Oficina != null)
				Dir = Dir + " Of: " + drE.Oficina;
			table.AddCell(new iTextSharp.text.Phrase(Dir, fntTitle));
			table.AddCell(new iTextSharp.text.Phrase(" ", fntTitleTbl));
			table.AddCell(new iTextSharp.text.Phrase("Fecha  : "+ System.DateTime.Now.ToShortDateString(), fntTitle));
			table.AddCell(new iTextSharp.text.Phrase(drCom.NomComuna, fntTitle));
			table.AddCell(new iTextSharp.text.Phrase(" ", fntTitleTbl));
			table.AddCell(new iTextSharp.text.Phrase("Hora   : "+ System.DateTime.Now.ToShortTimeString(), fntTitle));
			table.AddCell(new iTextSharp.text.Phrase(drE.Giro, fntTitle));
			table.AddCell(new iTextSharp.text.Phrase(" ", fntTitleTbl));
			table.AddCell(new iTextSharp.text.Phrase("Usuario: "+ _UserName, fntTitle));
			// Colspan 3 makes the title a single full-width row.
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			table.DefaultCell.Colspan = 3;
			table.AddCell(new iTextSharp.text.Phrase(" RESUMEN DE REMUNERACIONES ",font_title));
			document.Add(table);

			///Tabla para el espacio de línea de la Segunda Línea
			PdfPTable tblLine2 = new PdfPTable(11);
			tblLine2.DefaultCell.Padding = 1;
			float[] totcellwidthLine2 = new float[]{5,26,3,8,8,8,8,8,8,8,8};
			tblLine2.SetTotalWidth(totcellwidthLine2);
			tblLine2.WidthPercentage= 95;
			tblLine2.DefaultCell.BorderWidth = (float) 0.5;
			tblLine2.DefaultCell.BorderWidthBottom = 0;
			tblLine2.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			document.Add(tblLine2);
		}

		/// <summary>
		/// Each row is its own 4-column table in 12:40:24:24 shares (quantity, concept, empty
		/// spacer, total) and counts as one printed line.
		/// </summary>
		private void MakeDetail(Document document, DSResumenRemuneracion.ResumenRemuneracionRow wDR)
		{
			///Tabla para Agregar Columnas y Filas
			PdfPTable table = new PdfPTable(4);
			float[] totalWidth = new float[] {12,40,24,24};
			table.SetTotalWidth(totalWidth);
			
			table.WidthPercentage= 95;
			table.DefaultCell.BorderWidth = 0;
			table.DefaultCell.BorderWidthTop = 0;
			table.DefaultCell.BorderWidthLeft = 0;
			table.DefaultCell.BorderWidthRight = 0;
			table.DefaultCell.BorderWidthBottom = 0;
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

			// Cantidad is blank for null, 0, -1 and -2; otherwise it shows up to two decimals, so
			// 1234.5 prints as 1,234.5 under comma grouping. Tipo 1 rows print bold.
			if(!wDR.IsCantidadNull() && wDR.Cantidad != -1 && wDR.Cantidad != -2 && wDR.Cantidad != 0)
				table.AddCell(new iTextSharp.text.Phrase(wDR.Cantidad.ToString("##,0.##"), (wDR.Tipo==1 ? fntTblDetailBold : fntTblDetail)));
			else
				table.AddCell(new iTextSharp.text.Phrase("", fntTblDetail));

			table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(new iTextSharp.text.Phrase(wDR.Concepto, (wDR.Tipo==1 ? fntTblDetailBold : fntTblDetail)));

			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;//Right
			table.AddCell(new iTextSharp.text.Phrase("", fntTblDetail));
			// Total is blank for null, 0 and -1; otherwise it shows no decimals, so 1500000 prints
			// as 1,500,000.
			if(!wDR.IsTotalNull() && wDR.Total != 0 && wDR.Total != -1)
				table.AddCell(new iTextSharp.text.Phrase(wDR.Total.ToString("##,0"), (wDR.Tipo==1 ? fntTblDetailBold : fntTblDetail)));
			else
				table.AddCell(new iTextSharp.text.Phrase("", fntTblDetail));

			document.Add(table);
			RowPrinted++;
		}

		/// <summary>
		/// Prints the CANTIDAD / CONCEPTO / TOTAL heading row with half-point borders; its 12:64:24
		/// shares follow the detail layout, 64 being the concept and spacer shares combined.
		/// </summary>
		public void MakeGroupHeader(Document document)
		{
			///Tabla para el espacio de línea de la primera Línea
			PdfPTable tblLineH = new PdfPTable(2);
			tblLineH.DefaultCell.Padding = 1;
			tblLineH.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
			float[] totcellwidthLineH = new float[]{60,40};
			tblLineH.SetTotalWidth(totcellwidthLineH);
			tblLineH.WidthPercentage = 98;
			tblLineH.AddCell(new iTextSharp.text.Phrase(" ", fntTblHeader));
			tblLineH.AddCell(new iTextSharp.text.Phrase(" ", fntTblHeader));

			///Tabla para Agregar Columnas y Filas
			tblLineH = new PdfPTable(3);
			tblLineH.DefaultCell.Padding = 1;
			tblLineH.DefaultCell.BorderWidthTop = (float) 0.5;
			tblLineH.DefaultCell.BorderWidthLeft = (float) 0.5;
			tblLineH.DefaultCell.BorderWidthRight = (float) 0.5;
			tblLineH.DefaultCell.BorderWidthBottom = (float) 0.5;
			totcellwidthLineH = new float[]{12,64,24};
			tblLineH.SetTotalWidth(totcellwidthLineH);
			tblLineH.WidthPercentage = 98;
		
			tblLineH.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			tblLineH.AddCell(new iTextSharp.text.Phrase(" CANTIDAD", fntTitleTbl));

			tblLineH.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			tblLineH.AddCell(new iTextSharp.text.Phrase(" CONCEPTO", fntTitleTbl));

			tblLineH.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			tblLineH.AddCell(new iTextSharp.text.Phrase(" TOTAL", fntTitleTbl));

			document.Add(tblLineH);
			RowPrinted++;
		}

		/// <summary>
		/// Closes the listing with a blank full-width cell ruled by 1-point lines above and below.
		/// </summary>
		private void MakeGroupFooter(Document document)
		{
			///Tabla para Agregar Columnas y Filas
			PdfPTable tblLineF = new PdfPTable(1);
			float[] totcellwidthLineF = new float[]{100};
			tblLineF.SetTotalWidth(totcellwidthLineF);
			tblLineF.WidthPercentage = 95;
			tblLineF.DefaultCell.BorderWidthTop = (float) 1;
			tblLineF.DefaultCell.BorderWidthLeft = (float) 0;
			tblLineF.DefaultCell.BorderWidthRight = (float) 0;
			tblLineF.DefaultCell.BorderWidthBottom = (float) 1;
			tblLineF.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			tblLineF.AddCell(new iTextSharp.text.Phrase(" ", fntTblFooter));
			document.Add(tblLineF);
			RowPrinted++;
		}

		/// <summary>
		/// Builds the whole file in one pass; the Document is closed in finally so the output is
		/// finalized even when a row throws, and the exception still propagates.
		/// </summary>
		public void CreateReport()
		{
			///Creación del Archivo PDF .- Define Nombre
			string pdfPath = _fileOut;

			///Creación del Documento PDF. Define Tamaño Hoja, Landscape/Portrait, M.i, M.d, M.Sup, M.Inf
			Document document = new Document(PageSize.A4, 0f, 0f, 5f, 20f);
			///Definición de Variable PDFWriter, la que asocia el Documento al Nombre del Archivo
			PdfWriter oPdfWriter = PdfWriter.GetInstance(document, new FileStream(pdfPath, FileMode.Create));
			// The A4 page above has zero side margins, 5 points top and 20 bottom, and
			// FileMode.Create replaces any existing file at FileOut.
			try 
			{
				//Apertura del Documento
				document.Open();
				
				int row = 0;
			
				//Imprime el HEADER
				
				PageHeader(document);
			
				// The first page's heading brings RowPrinted to 1.
				MakeGroupHeader(document);
				foreach(DSResumenRemuneracion.ResumenRemuneracionRow wDR in DataSource.Tables[0].Rows)
				{
					// Checked before each detail. After a break RowPrinted restarts at 1 and the
					// repeated group header makes it 2, so the first page takes 57 detail rows and
					// later pages 56.
					if(RowPrinted>=MAX_ROW_PAGE)
					{
						document.NewPage();
						RowPrinted = 1;
						PageHeader(document);
						MakeGroupHeader(document);
					}
					MakeDetail(document, wDR);
					row++;
				}
				// The footer is added after the last row without a page check.
				MakeGroupFooter (document);
			}
			finally
			{
				document.Close();
			}
		}
	}
}
