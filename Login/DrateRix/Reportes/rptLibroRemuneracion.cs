/*
 * Renders a payroll book as an A4 PDF with iTextSharp. Callers set the data sets, output path,
 * period, user and logo options, then call CreateReport. CreateReport walks the payroll rows in
 * order and writes a unit caption and a cost-center caption whenever those keys change, a two-line
 * block per employee, subtotal footers when the next row belongs to another group, and finally a
 * grand total. PageHeader writes the company block and the two-line column caption, and it runs
 * again whenever the shared RowPrinted line budget reaches MAX_ROW_PAGE. Every eleven-column table
 * repeats the same width array so columns line up across separate tables, and the footers
 * recompute their sums with DataTable.Compute rather than adding them up during the loop.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Configuration;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;

namespace DrateRix.Reportes
{
	/// <summary>
	/// Summary description for rptLibroRemuneracion.
	/// </summary>
	public class rptLibroRemuneracion
	{
		#region constante
		
		/// <summary>
		/// Line budget per page. Detail and footer blocks add 2 to RowPrinted and group captions
		/// add 1. CreateReport starts a new page once the count reaches this value after finishing
		/// a data row.
		/// </summary>
		private const int MAX_ROW_PAGE=63;
		
		#endregion

		#region Atributos y Propiedades

		/// <summary>
		/// DataSet que contiene los datos del Libro de Remuneraciones para generar el reporte.
		/// </summary>
		private DataSet _dataSource;
		/// <summary>
		/// Must actually be a DSLibroRemuneraciones: CreateReport iterates Tables[0] but casts this
		/// object to compute footer sums on its LibroRemuneracion table, so both must be the same
		/// table. Rows should arrive ordered by idUnidad and then Idcentro, because groups are
		/// detected only by comparing each row with the one before it.
		/// </summary>
		public DataSet DataSource
		{
			get {return _dataSource;}
			set {_dataSource = value;}
		}

		/// <summary>
		/// Data Set que contiene la información de la empresa
		/// </summary>
		private DSEmpresa _dataSourceEmpresa;
		/// <summary>
		/// Only the first Empresa row is read, for the name, address parts, comuna code and Giro
		/// shown in the page header. An empty table makes PageHeader throw.
		/// </summary>
		public DSEmpresa DataSourceEmpresa
		{
			get {return _dataSourceEmpresa;}
			set {_dataSourceEmpresa = value;}
		}

		/// <summary>
		/// Data Set que contiene la información de la empresa
		/// </summary>
		private DSEmpresaGeneral _dataSourceEmpresaGeneral;
		/// <summary>
		/// Only the first row is read; it supplies the Rut and Digito printed in the header.
		/// </summary>
		public DSEmpresaGeneral DataSourceEmpresaGeneral
		{
			get {return _dataSourceEmpresaGeneral;}
			set {_dataSourceEmpresaGeneral = value;}
		}

		/// <summary>
		/// Path en el que se generará el archivo del reporte.
		/// </summary>
		private string _fileOut;
		/// <summary>
		/// CreateReport opens this path with FileMode.Create, so an existing file there is
		/// overwritten.
		/// </summary>
		public string FileOut
		{
			get {return _fileOut;}
			set {_fileOut = value;}
		}

		private int _Ano;
		/// <summary>
		/// Printed with Mes in the centered header cell as Mes, a comma and a space, then Ano. It
		/// is shown even when the report is Timbrado.
		/// </summary>
		public int Ano
		{
			get {return _Ano;}
			set {_Ano = value;}
		}

		private string _Mes;
		public string Mes
		{
			get {return _Mes;}
			set {_Mes = value;}
		}

		/// <summary>
		/// Shown after "Usuario: " in the header unless Timbrado is true.
		/// </summary>
		private string _UserName;
		public string UserName
		{
			get {return _UserName;}
			set {_UserName = value;}
		}

		private byte[] _FotoLogo;
		/// <summary>
		/// Raw image bytes handed to Image.GetInstance on every page header. Any failure there is
		/// rethrown with a message about loading the logo from the database.
		/// </summary>
		public byte[] FotoLogo
		{
			get {return _FotoLogo;}
			set {_FotoLogo = value;}
		}

		private bool _ImprimeLogo;
		/// <summary>
		/// The logo is drawn only when this is true and FotoLogo is not null. When this is false,
		/// seven rows of blank cells are written instead. When it is true but FotoLogo is null,
		/// neither the logo nor the blank rows appear.
		/// </summary>
		public bool ImprimeLogo
		{
			get {return _ImprimeLogo;}
			set {_ImprimeLogo = value;}
		}

		/// <summary>
		/// Atributos que representan las letras del reporte. El valor por
		/// defecto es una fuente Helvetica.
		/// </summary>
		private iTextSharp.text.Font fntTblDetail = FontFactory.GetFont("Helvetica", 6, iTextSharp.text.Font.NORMAL);
		private iTextSharp.text.Font fntTblFooter = FontFactory.GetFont("Helvetica", 7, iTextSharp.text.Font.BOLD);
		private iTextSharp.text.Font fntTblHeader = FontFactory.GetFont("Helvetica", 7, iTextSharp.text.Font.BOLD);
		private iTextSharp.text.Font fntTitleLeft = FontFactory.GetFont("Helvetica", 7, iTextSharp.text.Font.BOLD);
		private iTextSharp.text.Font fntTblHeaderCosto = FontFactory.GetFont("Helvetica", 7, iTextSharp.text.Font.BOLD);
		private iTextSharp.text.Font fntTitle = FontFactory.GetFont("Helvetica", 6, iTextSharp.text.Font.BOLD);
		private iTextSharp.text.Font fntTitleTbl = FontFactory.GetFont("Helvetica", 6, iTextSharp.text.Font.BOLD);

		/// <summary>
		/// Atributo que representa la letra del título del reporte.
		/// El valor por defecto es una fuente Helvetica, tamaño 10 y negrita.
		/// </summary>
		private iTextSharp.text.Font font_title = FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.BOLD);


		#endregion

		/// <summary>
		/// Loads the regular and bold base fonts from the file paths in the VerdanaFont and
		/// VerdanaBoldFont settings, with CP1252 encoding and embedding on. It then replaces every
		/// font field, so the Helvetica initializers are overwritten before any page is drawn. A
		/// missing font file makes construction fail.
		/// </summary>
		public rptLibroRemuneracion()
		{					
			//Font's			
			BaseFont fVerdana = BaseFont.CreateFont(ConfigurationSettings.AppSettings.Get("VerdanaFont"), BaseFont.CP1252, true);
			BaseFont fVerdanaBold = BaseFont.CreateFont(ConfigurationSettings.AppSettings.Get("VerdanaBoldFont"),BaseFont.CP1252, true);
			fntTblDetail = new iTextSharp.text.Font(fVerdana,6);
			fntTblFooter = new iTextSharp.text.Font(fVerdanaBold,6);
			fntTblHeader = new iTextSharp.text.Font(fVerdanaBold,7);
			fntTblHeaderCosto = new iTextSharp.text.Font(fVerdanaBold,6);
			fntTitle = new iTextSharp.text.Font(fVerdana,8);
			fntTitleLeft = new iTextSharp.text.Font(fVerdana,6);
			fntTitleTbl = new iTextSharp.text.Font(fVerdanaBold,6);
			font_title = new iTextSharp.text.Font(fVerdanaBold,10);
		}

		/// <summary>
		/// Subrutina que se encarga de generar el encabezado para cada una de las
		/// páginas del reporte.
		/// <param name="document">Objeto de tipo Document
		///		donde se escribirá el reporte.</param>
		/// </summary>
		/// 
		private void PageHeader(Document document, bool Timbrado)
		{
	
			// Incremented before anything is drawn, so the first call prints page 1 in the
			// header's right-hand column.
			_PageNumber++;
			if(_ImprimeLogo && _FotoLogo != null)
			{
				try
				{		
					// Both settings go through Int32.Parse, so a missing or non-numeric value
					// throws here and is rewrapped by the catch below, like any image load
					// failure.
					int Alto = Int32.Parse(ConfigurationSettings.AppSettings.Get("LogoHeight"));
					int Ancho = Int32.Parse(ConfigurationSettings.AppSettings.Get("LogoWidht"));
					iTextSharp.text.Image jpg = iTextSharp.text.Image.GetInstance(_FotoLogo);
					document.Add(jpg);
				}
				catch(Exception ex)
				{
					throw new Exception("Hay problemas para rescatar el logo de la Base de datos: " + ex.Message);
				}
			}
		
			//Instancia la entidad Datos de la Empresa
			DSEmpresa.EmpresaRow dr = (DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
			// Header data comes from the first row of each company table and from the first comuna
			// row, which the Controller singleton looks up by the company's Comuna code. Any of
			// these being empty throws before the header tables are added.
			DSEmpresaGeneral.EmpresaGeneralRow drg = (DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
			Controller controller = Controller.GetInstance();
			DSComuna dsCom = controller.GetComuna(dr.Comuna);
			DSComuna.ComunaRow drCom = (DSComuna.ComunaRow)dsCom.Comuna.Rows[0];
			PdfPTable tableEnc = new PdfPTable(4);
			tableEnc.DefaultCell.Padding = 1;
			tableEnc.DefaultCell.Border=Rectangle.NO_BORDER;
			// Four columns in the proportion 30:50:5:15, spread across the 98% width set next.
			float[] widthsEnc = {30f, 50f, 5f, 15f};									
			tableEnc.SetTotalWidth(widthsEnc);
			tableEnc.WidthPercentage = 98f;						
			// Seven rows of four blank cells pad the top of the page when the logo is turned off.
			if(!_ImprimeLogo)
			{
				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));

				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));

				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));

				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));

				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));

				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));

				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitle));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));
				tableEnc.AddCell(new Phrase(" ", fntTitleTbl));
			}

			// From here each row has four cells. The left column holds company data, the second
			// holds the centered title and period, the third is empty, and the fourth holds date,
			// time, user and page. With Timbrado true, the company and run-data cells print empty
			// strings while the title and period still appear.
			tableEnc.AddCell(new Phrase(Timbrado?"":dr.RazonSocial, fntTitleLeft));
			tableEnc.AddCell(new Phrase(" ", fntTitle));
			tableEnc.AddCell(new Phrase(" ", fntTitleTbl));
			tableEnc.AddCell(new Phrase(" ", fntTitleTbl));

			// The "##,0" pattern takes its group separator from the current culture. For example,
			// 12345678 with Digito K prints as 12,345,678-K under a comma-separator culture.
			tableEnc.AddCell(new Phrase(Timbrado?"":"Rut: " + drg.Rut.ToString("##,0") + "-" + drg.Digito, fntTitleLeft));
			// DefaultCell alignment applies only to cells added after it changes. It is set to
			// center just for the title and reset to left right after.
			tableEnc.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			tableEnc.AddCell(new Phrase(" LIBRO DE REMUNERACIONES", font_title));

			tableEnc.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			tableEnc.AddCell(new Phrase(" ", fntTitle));
			tableEnc.AddCell(new Phrase(Timbrado?"":"Fecha  : " + System.DateTime.Now.ToShortDateString(), fntTitle));

			// Number and office are appended only when non-empty and non-null. Direccion D, Numero
			// 120 and an empty Oficina give D Nº 120.
			string Direccion = dr.Direccion;
			if(dr.Numero !="" && dr.Numero != null)
				Direccion = Direccion + " Nº " + dr.Numero;
			if(dr.Oficina != "" && dr.Oficina != null)
				Direccion = Direccion + " Of: " + dr.Oficina;

			tableEnc.AddCell(new Phrase(Timbrado?"":Direccion, fntTitleLeft));
			tableEnc.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			tableEnc.AddCell(new Phrase(_Mes + ", " + _Ano, fntTitle));
			tableEnc.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			tableEnc.AddCell(new Phrase(" ", fntTitle));

			tableEnc.AddCell(new Phrase(Timbrado?"":"Hora   : " + System.DateTime.Now.ToShortTimeString(), fntTitle));
			tableEnc.AddCell(new Phrase(Timbrado?"":drCom.NomComuna, fntTitleLeft));
			tableEnc.AddCell(new Phrase(" ", fntTitle));
			tableEnc.AddCell(new Phrase(" ", fntTitle));
			tableEnc.AddCell(new Phrase(Timbrado?"":"Usuario: " + _UserName, fntTitle));
			tableEnc.AddCell(new Phrase(Timbrado?"":dr.Giro, fntTitleLeft));
			tableEnc.AddCell(new Phrase(" ", fntTitle));
			tableEnc.AddCell(new Phrase(" ", fntTitle));
			tableEnc.AddCell(new Phrase(Timbrado?"":"Página : " + _PageNumber, fntTitle));

			// The last header row is blank with a 0.5 bottom border, which draws a rule under the
			// company block.
			tableEnc.DefaultCell.BorderWidthBottom=0.5f;
			tableEnc.AddCell(new Phrase(" ", fntTitle));
			tableEnc.AddCell(new Phrase(" ", fntTitle));
			tableEnc.AddCell(new Phrase(" ", fntTitle));
			tableEnc.AddCell(new Phrase(" ", fntTitle));
			document.Add(tableEnc);

			// Column caption with eleven columns. It shares its width array with MakeDetail,
			// MakeGroupFooter and MakeReportFooter and has two caption lines to match the two-line
			// detail block, so changing a column here needs the same change in all four places.
			PdfPTable table = new PdfPTable(11);
			table.DefaultCell.Padding = 1;
			float[] widths = {8f,23f,3f,8f,8f,8f,8f,8f,9f,8f,8f};									
			table.SetTotalWidth(widths);
			table.WidthPercentage = 98f;
			table.DefaultCell.BorderWidth = 0;
			table.DefaultCell.BorderWidthTop=0.5f;
			table.DefaultCell.BorderWidthBottom=0;

			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			table.DefaultCell.BorderWidthTop=0.5f;
			// PadRight adds trailing spaces, so on right-aligned cells the text sits a few
			// characters in from the right edge. Detail cells use the same pad widths.
			table.AddCell(new Phrase("CODIGO".PadRight(7,Char.Parse(" ")),fntTitleTbl));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(new Phrase("NOMBRE".PadRight(30,Char.Parse(" ")),fntTitleTbl));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			table.AddCell(new Phrase("DIA".PadRight(3,Char.Parse(" ")),fntTitleTbl));			
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			table.AddCell(new Phrase("S. BASE".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("TOT.IMPON".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("NO IMPON".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("TOPE IMPO.".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("DESC.AFP".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("TASA A.I.U.".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("OTROS DESC".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("SOBREGIRO".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			
			// Second caption line: the top border is off and the bottom border on, so the two
			// lines sit between rules. Its labels match the second detail line column for column.
			table.DefaultCell.BorderWidthBottom=0.5f;
			table.DefaultCell.BorderWidthTop=0f;
			table.AddCell(new Phrase("".PadRight(7,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("".PadRight(7,Char.Parse(" ")),fntTitleTbl));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			
			table.AddCell(new Phrase("TRA".PadRight(3,Char.Parse(" ")),fntTitleTbl));			
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;

			table.AddCell(new Phrase("IMPONIBLE".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("ASIG.FAM".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("TOT.HAB.".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("AFEC.IMPTO".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("DESC.SALUD".PadRight(11,Char.Parse(" ")),fntTitleTbl));

			table.AddCell(new Phrase("IMPTO.UNICO".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("TOT. DESCTO".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("T. A PAGAR".PadRight(11,Char.Parse(" ")),fntTitleTbl));
			// Only the first caption row is marked as a header row. PageHeader itself adds this
			// table once per page.
			table.HeaderRows = 1;
			table.DefaultCell.BorderWidth = 0;
			document.Add(table);
		}

		/// <summary>
		/// Procedimiento que permite crear el detalle del reporte de acuerdo a los datos contenidos
		/// en el registro
		/// </summary>
		/// <param name="document"></param>
		/// <param name="wDR"></param>
		private void MakeDetail(Document document, DSLibroRemuneraciones.LibroRemuneracionRow wDR)
		{
			// Writes one employee as two table rows of eleven cells, in the same column order as
			// the caption written by PageHeader.
			PdfPTable table = new PdfPTable(11);
			float[] widths = {8f,23f,3f,8f,8f,8f,8f,8f,9f,8f,8f};									
			table.SetTotalWidth(widths);
			table.WidthPercentage = 98f;
			table.DefaultCell.BorderWidth = 0;

			string Nombre = "";
			string Rut = "";

			table.DefaultCell.BorderWidthTop=0f;				
			table.DefaultCell.BorderWidthLeft=0f;
			table.DefaultCell.BorderWidthRight=0f;
			table.DefaultCell.BorderWidthBottom=0f;

			table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			
			// Rutt is formatted with "##,##" and the check digit is appended directly, with no
			// hyphen, unlike the company Rut in the header.
			Rut = wDR.Rutt.ToString("##,##")+wDR.Digito.ToString();
			table.AddCell(new Phrase(Rut,fntTblDetail));

			// Names longer than 38 characters are cut to their first 30. A 40-character name
			// prints 30 characters, while a 35-character name prints whole.
			if(wDR.TNombre.Length>38)
				Nombre = wDR.TNombre.Substring(0,30);
			else
				Nombre = wDR.TNombre;

			table.AddCell(new Phrase(Nombre,fntTblDetail));	
			table.AddCell(new Phrase(wDR.DiasTrabajados.ToString().PadRight(3,Char.Parse(" ")),fntTblDetail));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;

			table.AddCell(new Phrase(wDR.SueldoBase.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			table.AddCell(new Phrase(wDR.TotalRenta.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			// The non-taxable amount is TotalHaberes minus TotalRenta: 900000 minus 750000 prints
			// 150,000.
			table.AddCell(new Phrase((wDR.TotalHaberes - wDR.TotalRenta).ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			
			table.AddCell(new Phrase(wDR.TopeRenta.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			table.AddCell(new Phrase(wDR.CotizacionAfp.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			// TramoImp is formatted with up to three decimals, unlike the other detail values,
			// which print as whole numbers. It is also the one column the footers leave blank.
			table.AddCell(new Phrase(wDR.TramoImp.ToString("##,0.###").PadRight(11,Char.Parse(" ")),fntTblDetail));
			// Other deductions are what remains of TotalDescuento after AFP, health, single tax,
			// Isapre surcharge and Impuesto: 200000 - 70000 - 50000 - 20000 - 10000 - 0 = 50000.
			// The footers apply the same expression to sums, so the totals match this column.
			int otros =  wDR.TotalDescuento - wDR.CotizacionAfp - wDR.CotizacionSalud - wDR.ImpuestoUnico - wDR.AdicionalIsapre - wDR.Impuesto;
			table.AddCell(new Phrase(otros.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));

			table.AddCell(new Phrase(wDR.SobreGiro.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			
			
			// From here the bottom border is on, which closes this employee's two-line block with
			// a rule.
			table.DefaultCell.BorderWidthBottom=0.5f;

			// The second line under S. BASE shows TotalRenta minus SueldoBase, for example 750000
			// - 600000 = 150000.
			int imponible = wDR.TotalRenta - wDR.SueldoBase;
			// The AFP short name, health short name and number of dependants are joined into one
			// text cell under the name.
			string Datos = "Afp:"+wDR.AbreviadoAfp + "-Salud:" + wDR.AbreviadoISA + "-Nº Cargas:" + wDR.Cargas;
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			table.AddCell(new Phrase(wDR.IdTrabajador.PadRight(7,Char.Parse(" ")),fntTblDetail));
			table.AddCell(new Phrase(Datos,fntTblDetail));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			table.AddCell(new Phrase(" ".PadRight(3,Char.Parse(" ")),fntTblDetail));

			table.AddCell(new Phrase(imponible.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			table.AddCell(new Phrase(wDR.TotalCargas.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			table.AddCell(new Phrase(wDR.TotalHaberes.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));				
			table.AddCell(new Phrase(wDR.TotalAfectaImpuesto.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));

			// The health and tax cells each combine two fields, and the footers add the same pairs
			// of sums.
			table.AddCell(new Phrase((wDR.CotizacionSalud + wDR.AdicionalIsapre).ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			table.AddCell(new Phrase((wDR.ImpuestoUnico + wDR.Impuesto).ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			table.AddCell(new Phrase(wDR.TotalDescuento.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
			table.AddCell(new Phrase(wDR.Liquido.ToString("##,0").PadRight(11,Char.Parse(" ")),fntTblDetail));
		
			document.Add(table);
			// Two lines toward the page budget checked in CreateReport.
			RowPrinted+=2;
		}
	
		/// <summary>
		/// Writes a one-line caption for a unit or cost-center group at 95% width, with isCentro
		/// choosing the cost-center font. It adds one line to RowPrinted.
		/// </summary>
		public void MakeGroupHeader(Document document, string Texto, bool isCentro )
		{
			PdfPTable table = new PdfPTable(1);
			table.DefaultCell.BorderWidthTop=0f;
			table.DefaultCell.BorderWidthLeft=0f;
			table.DefaultCell.BorderWidthRight=0f;
			table.DefaultCell.BorderWidthBottom=0f;
				
			float[] widths = {100f};							
			table.SetTotalWidth(widths);
			table.WidthPercentage = 95f;
			table.AddCell(new Phrase(Texto,(isCentro?fntTblHeaderCosto:fntTblHeader)));
			document.Add(table);
			RowPrinted++;
		}

		/// <summary>
		/// Writes two lines of totals for the rows matching Field = 'idGroup', calling
		/// DataTable.Compute for each column. Field can carry a leading condition: Field "idUnidad
		/// = '02' AND Idcentro" with idGroup 15 builds the filter idUnidad = '02' AND Idcentro =
		/// '15'. That way a cost-center code reused under another unit is totaled separately.
		/// </summary>
		private void MakeGroupFooter(Document document, DSLibroRemuneraciones ds, string Field, string FieldNombre, string idGroup)
		{
			// Quotes the key so the filter compares it as a string.
			idGroup = "'" + idGroup + "'";
			PdfPTable table = new PdfPTable(11);
			float[] widths = {8f,23f,3f,8f,8f,8f,8f,8f,9f,8f,8f};									
			table.SetTotalWidth(widths);
			table.WidthPercentage = 98f;
			table.DefaultCell.BorderWidth = 0;
			table.DefaultCell.BorderWidthTop=0f;
			table.DefaultCell.BorderWidthLeft=0f;
			table.DefaultCell.BorderWidthRight=0f;
			table.DefaultCell.BorderWidthBottom=0f;
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

			table.AddCell(new Phrase(" ",fntTblFooter));
			table.AddCell(new Phrase("TOTAL " + FieldNombre,fntTblFooter));
			table.AddCell(new Phrase(" ",fntTblFooter));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			// Results are unboxed directly to long, which needs the boxed value to be exactly
			// Int64. When called from CreateReport, the filter matches at least the current row,
			// so the sums run over a nonempty set.
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(SueldoBase)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalRenta)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalHaberes) - SUM(TotalRenta)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TopeRenta)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(CotizacionAfp)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));
			// The rate column has no total. The empty cell keeps the remaining totals under their
			// columns.
			table.AddCell(new Phrase("",fntTblDetail));
			string calculo = "SUM(TotalDescuento) - SUM(CotizacionAfp) - SUM(CotizacionSalud) - SUM(ImpuestoUnico) - SUM(AdicionalIsapre) - SUM(Impuesto)";
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute(calculo,Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));

			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(SobreGiro)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));

			table.DefaultCell.BorderWidthBottom=0.5f;

			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			table.AddCell(new Phrase(" ",fntTblFooter));
			// The second line starts with the group's head count from Count(idTrabajador), for
			// example 3 Persona(s).
			table.AddCell(new Phrase(((int)ds.LibroRemuneracion.Compute("Count(idTrabajador)",Field + " = " + idGroup)).ToString("##,0") + " Persona(s)",fntTblFooter));
			table.AddCell(new Phrase(" ",fntTblDetail));

			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalRenta) - SUM(SueldoBase)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalCargas)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalHaberes)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));				
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalAfectaImpuesto)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));

			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(CotizacionSalud) + SUM(AdicionalIsapre)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(ImpuestoUnico) + SUM(Impuesto)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));

			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalDescuento)" ,Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(Liquido)",Field + " = " + idGroup)).ToString("##,0"),fntTblFooter));
			document.Add(table);
			// Two lines toward the page budget.
			RowPrinted+=2;
			
		}

			
		/// <summary>
		/// Same layout and expressions as MakeGroupFooter, but under the label TOTAL GENERAL and
		/// with an empty filter, so every row of LibroRemuneracion is summed.
		/// </summary>
		private void MakeReportFooter(Document document, DSLibroRemuneraciones ds)
		{
			PdfPTable table = new PdfPTable(11);
			float[] widths = {8f,23f,3f,8f,8f,8f,8f,8f,9f,8f,8f};									
			table.SetTotalWidth(widths);
			table.WidthPercentage = 98f;
			table.DefaultCell.BorderWidth = 0;
			table.DefaultCell.BorderWidthTop=0f;
			table.DefaultCell.BorderWidthLeft=0f;
			table.DefaultCell.BorderWidthRight=0f;
			table.DefaultCell.BorderWidthBottom=0f;
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

			table.AddCell(new Phrase(" ",fntTblFooter));
			table.AddCell(new Phrase("TOTAL GENERAL",fntTblFooter));
			table.AddCell(new Phrase(" ",fntTblFooter));
			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(SueldoBase)","")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalRenta)","")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalHaberes) - SUM(TotalRenta)","")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TopeRenta)","")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(CotizacionAfp)","")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase("",fntTblDetail));
			string calculo = "SUM(TotalDescuento) - SUM(CotizacionAfp) - SUM(CotizacionSalud) - SUM(ImpuestoUnico) - SUM(AdicionalIsapre) - SUM(Impuesto)";
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute(calculo,"")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(SobreGiro)" ,"")).ToString("##,0"),fntTblFooter));

			table.DefaultCell.BorderWidthBottom=0.5f;

			table.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			table.AddCell(new Phrase(" ",fntTblFooter));
			table.AddCell(new Phrase(((int)ds.LibroRemuneracion.Compute("Count(idTrabajador)","")).ToString("##,0") + " Persona(s)",fntTblFooter));
			table.AddCell(new Phrase(" ",fntTblDetail));

			table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalRenta) - SUM(SueldoBase)","")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalCargas)","")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalHaberes)","")).ToString("##,0"),fntTblFooter));				
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalAfectaImpuesto)","")).ToString("##,0"),fntTblFooter));
			
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(CotizacionSalud) + SUM(AdicionalIsapre)","")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(ImpuestoUnico) + SUM(Impuesto)","")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(TotalDescuento)" ,"")).ToString("##,0"),fntTblFooter));
			table.AddCell(new Phrase(((long)ds.LibroRemuneracion.Compute("SUM(Liquido)","")).ToString("##,0"),fntTblFooter));
			document.Add(table);
			RowPrinted+=2;
		}

		/// <summary>
		/// Builds the whole PDF at FileOut. Timbrado is passed to every PageHeader call to blank
		/// the company and run details.
		/// </summary>
		public void CreateReport(bool Timbrado)
		{
			string DirSalida = _fileOut;
			// A4 with zero left and right margins, 5 at the top and 20 at the bottom. Tables then
			// take 98% of that full width.
			Document document = new Document(PageSize.A4, 0f, 0f, 5f, 20f);
			// The writer is attached before Open. Closing the document in the finally block
			// finishes the PDF even when building it throws.
			PdfWriter.GetInstance(document, new FileStream(DirSalida, FileMode.Create));
			
			try
			{
				//Abre el documento
				document.Open();
				// First page header. Later ones come only from the line-budget check in the loop.
				PageHeader(document, Timbrado);

				string idUnidad="";
				string idCentroCosto="";
				string UnidadNombre="";
				string CentroCostoNombre="";
				string proxCentroCosto="";
				string proxUnidad="";
				int Row=0;
				// The locals above hold the group state: the current unit and cost center with
				// their names for the closing footers, the next row's keys for look-ahead, and Row
				// as the index of the current row.
				foreach(DSLibroRemuneraciones.LibroRemuneracionRow dr in this.DataSource.Tables[0].Rows)
				{
					/*Cabecera de grupo*/
					if(dr.idUnidad != idUnidad)
					{
						// A new unit clears the current cost center, so the check below prints a
						// cost-center caption even when the code equals the previous one.
						this.MakeGroupHeader(document,"  U. N. :" + dr.idUnidad + "     " + dr.UniNombre,false);
						idUnidad=dr.idUnidad;
						UnidadNombre=dr.UniNombre;
						//Reseteo el numero de centro costo
						idCentroCosto="";
						CentroCostoNombre="";
					}

					if(dr.Idcentro != idCentroCosto)
					{
						// Cost-center captions carry more leading spaces than unit captions, which
						// indents them under the unit.
						this.MakeGroupHeader(document,"        C. C. :" + dr.Idcentro + "     " + dr.CenNombre,true);
						idCentroCosto=dr.Idcentro;
						CentroCostoNombre=dr.CenNombre;
					}

					this.MakeDetail(document, dr);

					//Rutina de Pie de Grupo
					if(Row < this.DataSource.Tables[0].Rows.Count-1)
					{
						// Looks ahead at the next row's keys. On the last row they are not
						// refreshed, so they still hold the current row's keys and no footer is
						// written inside the loop. With a single row they stay empty.
						proxCentroCosto = ((DSLibroRemuneraciones.LibroRemuneracionRow)this.DataSource.Tables[0].Rows[Row+1]).Idcentro;
						proxUnidad = ((DSLibroRemuneraciones.LibroRemuneracionRow)this.DataSource.Tables[0].Rows[Row+1]).idUnidad;
					}
					// A cost-center footer is written when the next row changes cost center or
					// unit. It is filtered by both unit and cost center, so the totals cover only
					// this unit's rows for that code.
					if(Row == this.DataSource.Tables[0].Rows.Count || ((idCentroCosto != proxCentroCosto || idUnidad != proxUnidad) && proxCentroCosto != ""))
						this.MakeGroupFooter(document, (DSLibroRemuneraciones)this.DataSource,"idUnidad = '" + dr.idUnidad + "' AND Idcentro", dr.CenNombre, dr.Idcentro);
					// Runs after the cost-center footer, so a unit change first closes its last
					// cost center and then the unit.
					if(Row == this.DataSource.Tables[0].Rows.Count || (idUnidad != proxUnidad && proxUnidad != ""))
						this.MakeGroupFooter(document,(DSLibroRemuneraciones)this.DataSource,"idUnidad", dr.UniNombre, dr.idUnidad);

					Row++;
					// Checked only after a full data row with its captions and footers, so a page
					// can pass the budget a little. At 60 lines, a detail block plus both footers
					// reaches 66 before the break.
					if(RowPrinted>=MAX_ROW_PAGE)
					{
						// The count restarts at 1 on a new page. The header itself adds nothing to
						// it.
						RowPrinted = 1;
						document.NewPage();
						this.PageHeader(document, Timbrado);
					}
				}

				// Closes the last cost center and the last unit, since the look-ahead on the final
				// row sees no change. With no rows both keys are still empty, so nothing is
				// written.
				if(idCentroCosto != "")
					this.MakeGroupFooter(document, (DSLibroRemuneraciones)this.DataSource,"idUnidad = '" + idUnidad + "' AND Idcentro", CentroCostoNombre, idCentroCosto);
				if(idUnidad != "")
					this.MakeGroupFooter(document,(DSLibroRemuneraciones)this.DataSource,"idUnidad", UnidadNombre, idUnidad);
			
				// Grand totals appear only when at least one data row was printed.
				if(Row > 0)
					this.MakeReportFooter(document, (DSLibroRemuneraciones)this.DataSource);
				
			}
			finally
			{
				// Runs on success and on failure so the output file is finished and released.
				document.Close();
			}
		}

		/// <summary>
		/// Shared counters: RowPrinted is the line budget used on the current page and _PageNumber
		/// the last page number printed. CreateReport does not reset them, so they start from zero
		/// only on an instance's first report.
		/// </summary>
		private int RowPrinted=0;
		private int _PageNumber=0;
	}
}
