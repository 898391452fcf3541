/*
 * Builds a landscape A4 PDF of annual salary and tax certificates, one per worker, from the rows
 * of a certificates DataSet grouped by consecutive rut. CreateReport walks those rows. Each time
 * the rut changes to a new nonzero value, it closes the previous certificate with MakeGroupFooter,
 * which writes the totals, the legal text and the signature block, then starts a new page. It then
 * calls PageHeader, which writes the company block, the certifying sentence and the 14-column
 * header. Every row is then printed by MakeDetail and added to a running TotalesCertificados.
 * DataSource, DataSourceEmpresa, DataSourceEmpresaGeneral, FileOut and Ano must be set before
 * CreateReport. NumberPage is never reset, so a second CreateReport on the same instance continues
 * the certificate numbering.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;

using System.Web;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;

namespace DrateRix.Reportes
{
	/// <summary>
	/// Summary description for rptCertificadoSueldos.
	/// </summary>
	public class rptCertificadoSueldos
	{
		/// <summary>
		/// Loads a regular and a bold base font from the file paths held in the VerdanaFont and
		/// VerdanaBoldFont app settings, using CP1252 encoding and without embedding them. Field
		/// initializers run before this body, so the Helvetica defaults declared below are replaced
		/// by these faces.
		/// </summary>
		public rptCertificadoSueldos()
		{	
			BaseFont ft = BaseFont.CreateFont(System.Configuration.ConfigurationSettings.AppSettings.Get("VerdanaFont"), BaseFont.CP1252, false);
			BaseFont ftBold = BaseFont.CreateFont(System.Configuration.ConfigurationSettings.AppSettings.Get("VerdanaBoldFont"), BaseFont.CP1252, false);

			font_title = new Font(ft, 12);
			fntTblDetail= new Font(ft, 8);
			fntTblFooter= new Font(ft, 10);
			fntTblFooterTotales = new Font(ftBold, 8);			
			fntTitle = new Font(ft, 10);
			fntTitleTbl = new Font(ftBold, 8);
			// This later assignment is the one in effect, so titles use the bold face at 12
			// points.
			font_title = new Font(ftBold, 12);
			fntOtros = new Font(ft, 8);

		}

		/// <summary>
		/// Rows of Tables[0] are cast to DSCertificadosSueldo.CertificadosRow, so the set must hold
		/// that typed table. Each worker's rows must be contiguous, because grouping only reacts to
		/// a change of rut between neighbouring rows.
		/// </summary>
		private DataSet _dataSource;
		public DataSet DataSource
		{
			get { return _dataSource; }
			set { _dataSource = value; }
		}
		/// <summary>
		/// Only Rows[0] of Empresa is read: name, address, comuna code, giro and legal
		/// representative. An empty table makes the header or footer throw.
		/// </summary>
		private DSEmpresa _dataSourceEmpresa;
		public DSEmpresa DataSourceEmpresa
		{
			get { return _dataSourceEmpresa; }
			set { _dataSourceEmpresa = value; }
		}
		/// <summary>
		/// Only Rows[0] is read, for the company rut and check digit printed in the header.
		/// </summary>
		private DSEmpresaGeneral _dataSourceEmpresaGeneral;
		public DSEmpresaGeneral DataSourceEmpresaGeneral
		{
			get { return _dataSourceEmpresaGeneral; }
			set { _dataSourceEmpresaGeneral = value; }
		}
		
		/// <summary>
		/// Path of the PDF; CreateReport opens it with FileMode.Create, so an existing file is
		/// overwritten.
		/// </summary>
		private string _fileOut;
		public string FileOut
		{
			get { return _fileOut; }
			set { _fileOut = value; }
		}
		/// <summary>
		/// Year shown in the certifying sentence only; rows are not filtered by it here.
		/// </summary>
		private int _ano;
		public int Ano
		{
			get { return _ano; }
			set { _ano = value; }
		}
		private string _UserName;
		public string UserName
		{
			get { return _UserName; }
			set { _UserName = value; }
		}
		/// <summary>
		/// Raw image bytes; PageHeader adds them only when ImprimeLogo is true and this array is
		/// not null.
		/// </summary>
		private byte[] _FotoLogo;
		public byte[] FotoLogo
		{
			get { return _FotoLogo; }
			set { _FotoLogo = value; }
		}
		private bool _ImprimeLogo;
		public bool ImprimeLogo
		{
			get { return _ImprimeLogo; }
			set { _ImprimeLogo = value; }
		}
		private bool _ImprimeFirma;
		public bool ImprimeFirma
		{
			get { return _ImprimeFirma; }
			set { _ImprimeFirma = value; }
		}
		

		/// <summary>
		/// Fallback fonts; the constructor reassigns every one of them.
		/// </summary>
		private Font fntTblDetail = FontFactory.GetFont("Helvetica", 8, Font.NORMAL);
		private Font fntTblFooter = FontFactory.GetFont("Helvetica", 8, Font.BOLD);
		private Font fntTblFooterTotales = FontFactory.GetFont("Helvetica", 8, Font.BOLD);
		private Font fntTitle = FontFactory.GetFont("Helvetica", 8, Font.BOLD);
		private Font fntTitleTbl = FontFactory.GetFont("Helvetica", 7, Font.BOLD);
		private Font font_title = FontFactory.GetFont("Helvetica", 12, Font.BOLD);
		private Font fntOtros = FontFactory.GetFont("Helvetica", 12, Font.BOLD);
		
		private int RowPrinted = 0;
		/// <summary>
		/// Certificate number printed in the header; starts at 1 and grows by one for each worker
		/// after the first.
		/// </summary>
		private int NumberPage = 1;
		bool IsNewTrabajador = true;
		

		/// <summary>
		/// Writes the top of one worker's certificate as three separate tables. The first is a
		/// 4-column company and emission block, the second is the certifying paragraph, and the
		/// third is the 14-column heading that MakeDetail rows line up under.
		/// </summary>
		private void PageHeader(Document document, DSCertificadosSueldo.CertificadosRow wCertificado)
		{
			
			if (this._ImprimeLogo && this._FotoLogo != null)
			{
				// Any failure here is swallowed and the header is built without a logo. That
				// includes a missing or non-numeric LogoHeight or LogoWidht setting, which makes
				// Int32.Parse throw, and image bytes that GetInstance cannot read.
				try
				{
					
					int lo_height = Int32.Parse(System.Configuration.ConfigurationSettings.AppSettings.Get("LogoHeight"));
					int lo_width = Int32.Parse(System.Configuration.ConfigurationSettings.AppSettings.Get("LogoWidht"));

                    iTextSharp.text.Image jpeg = iTextSharp.text.Image.GetInstance(this._FotoLogo);
					document.Add(jpeg);
					
				}					
				catch
				{
					// Por el momento no traemos nada.
				}
			}

			DSEmpresa.EmpresaRow dr = (DSEmpresa.EmpresaRow)DataSourceEmpresa.Empresa.Rows[0];
			DSEmpresaGeneral.EmpresaGeneralRow drg = (DSEmpresaGeneral.EmpresaGeneralRow)DataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
			
			Controller oController = Controller.GetInstance();
			// Looks up the company's comuna by code; wRow stays null when nothing is found, and
			// the COMUNA line then prints empty.
			DSComuna wComuna = oController.GetComuna(dr.Comuna);
			DSComuna.ComunaRow wRow = wComuna.Comuna.Rows.Count > 0 ? (DSComuna.ComunaRow)wComuna.Comuna.Rows[0] : null;

			string ciudad = "";
			// The city is resolved only when a comuna row exists, taking the first row of the
			// first table the city lookup returns; otherwise CIUDAD prints empty.
			if (wComuna.Comuna.Rows.Count > 0)
				ciudad = ((DSCiudad.CiudadRow)oController.GetCiudad(((DSComuna.ComunaRow)wComuna.Comuna.Rows[0]).Cod_Ciudad).Tables[0].Rows[0]).NomCiudad;

			PdfPTable tbl = new PdfPTable(4);
			
			tbl.DefaultCell.Padding=1;
			tbl.DefaultCell.Border = Rectangle.NO_BORDER;

			// The four values are relative proportions (50:25:5:20) of a table that spans 98% of
			// the page width. Cells fill left to right, so every four AddCell calls make one
			// printed line.
			float[] fix = {50,25,5,20};
			tbl.SetTotalWidth(fix);
			tbl.WidthPercentage = 98;
			tbl.AddCell(new Phrase("EMPRESA    : " + dr.RazonSocial, fntTitle));
			tbl.AddCell(new Phrase(" ", fntTitle));
			tbl.AddCell(new Phrase(" ", fntTitleTbl));			
			tbl.AddCell(new Phrase(" ", fntTitleTbl));

			// The "##,0" format groups thousands with the current culture's separator. For
			// example, 76543210 with digit "5" prints as "76,543,210-5" under an English culture.
			tbl.AddCell(new Phrase("RUT            : " + drg.Rut.ToString("##,0") + "-" + drg.Digito  , fntTitle));
			tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			tbl.AddCell(new Phrase(" ", font_title));
			tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			tbl.AddCell(new Phrase(" ", fntTitle));
			tbl.AddCell(new Phrase("Fecha Emisión : " + DateTime.Now.ToShortDateString(), fntTitle ));

            // Number and office are appended only when non-empty. For example, "Av. Central",
            // "123" and "" give "Av. Central Nº 123".
            string sDireccion = dr.Direccion;
            if (dr.Numero != "" && dr.Numero != null)
                sDireccion = sDireccion + " Nº " + dr.Numero;
            if (dr.Oficina != "" && dr.Oficina != null)
                sDireccion = sDireccion + " Of: " + dr.Oficina;
            tbl.AddCell(new Phrase("DIRECCION : " + sDireccion, fntTitle));
			tbl.AddCell(new Phrase(" ", fntTitle));
			tbl.AddCell(new Phrase(" ", fntTitle));
			tbl.AddCell(new Phrase("Hora Emisión   : " + DateTime.Now.ToShortTimeString(), fntTitle));

			tbl.AddCell(new Phrase("COMUNA     : " + (wRow == null ? "" : wRow.NomComuna), fntTitle));
            tbl.AddCell(new Phrase(" ", fntTitle));
            tbl.AddCell(new Phrase(" ", fntTitle));
			tbl.AddCell(new Phrase("Usuario           : " + _UserName, fntTitle));

            tbl.AddCell(new Phrase("CIUDAD      : " + ciudad, fntTitle ));
            tbl.AddCell(new Phrase(" ", fntTitleTbl));			
            tbl.AddCell(new Phrase(" ", fntTitleTbl));
            tbl.AddCell(new Phrase("Certificado      : " + NumberPage.ToString(), fntTitle));
            
            // The giro spans the first two columns, so only two more single cells complete the
            // row. Colspan must be back to 1 before them, or they would also span and push cells
            // onto the next line.
            tbl.DefaultCell.Colspan = 2;                        
            tbl.AddCell(new Phrase("GIRO          : " + dr.Giro, fntTitle));
            tbl.DefaultCell.Colspan = 1;
            tbl.AddCell(new Phrase(" ", fntTitle));			
			tbl.AddCell(new Phrase(" ", fntTitle));

			// titulo
			tbl.DefaultCell.Colspan = 4;
			tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			// Colspan 4 makes the title a full-width, centred row; the following four blank cells
			// add one empty line beneath it.
			tbl.AddCell(new Phrase("CERTIFICADO SOBRE SUELDOS Y OTRAS RENTAS SIMILARES ", font_title));
			tbl.DefaultCell.Colspan = 1;

			tbl.AddCell(new Phrase(" ", fntTitle));
			tbl.AddCell(new Phrase(" ", fntTitle));
            tbl.AddCell(new Phrase(" ", fntTitle));
			tbl.AddCell(new Phrase(" ", fntTitle));						
			document.Add(tbl);


			tbl = new PdfPTable(1);			
			tbl.DefaultCell.Padding=1;
			tbl.DefaultCell.Border = Rectangle.NO_BORDER;
			tbl.WidthPercentage = 98;
			tbl.DefaultCell.SetLeading(2,1.5f);
			// A null Sexo falls back to true, which prints "el señor"; false prints "la señora".
			bool sexo = true;
			if (!wCertificado.IsSexoNull())
				sexo = wCertificado.Sexo;
			// Trailing spaces are trimmed from the worker's name. The worker's check digit is
			// appended directly after the grouped rut, with no hyphen. For example, 9876543 and
			// "K" print as "9,876,543K" under an English culture.
			tbl.AddCell(new Phrase(((DSEmpresa.EmpresaRow)DataSourceEmpresa.Empresa.Rows[0]).RazonSocial +", Certifica que " + (sexo? "el señor " : "la señora ") + wCertificado.Nombre.TrimEnd(" ".ToCharArray()) +", Rut Nº " + wCertificado.Rutt.ToString("##,0") + wCertificado.Digito 
				+", en su calidad de empleado dependiente, durante el año " + this._ano.ToString() + " se le han pagado las rentas que se indican y sobre las cuales se le practicaron las rentas de impuestos que se señalan:", fntOtros) );
			tbl.AddCell(new Phrase(" ", fntOtros) );

			document.Add(tbl);

			// These 14 proportions match those used by MakeDetail and MakeGroupFooter. The
			// heading, monthly rows and totals are separate tables, and identical proportions are
			// what keep their columns aligned.
			PdfPTable tbl1 = new PdfPTable(14);
			
			tbl1.DefaultCell.Padding=1;
			tbl1.DefaultCell.Colspan = 0;
			float[] fix1 = {6,8,7,7,7,7,7,7,8,7,7,8,7,7};
			tbl1.SetTotalWidth(fix1);
			tbl1.WidthPercentage = 98;
			tbl.DefaultCell.SetLeading(2,1.5f);

			// Left and right borders with no bottom border let the stacked heading lines read as
			// one tall cell per column. The top border is only drawn on this first line.
			tbl1.DefaultCell.BorderWidthTop = 0.5f;			
			tbl1.DefaultCell.BorderWidthLeft = 0.5f;
			tbl1.DefaultCell.BorderWidthRight = 0.5f;
			tbl1.DefaultCell.BorderWidthBottom = 0f;
			tbl1.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("Cotización", fntTitleTbl));
			tbl1.AddCell(new Phrase("Renta", fntTitleTbl));			
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("Mayor Ret.", fntTitleTbl));			
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("Rebaja Por", fntTitleTbl));
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			// After nine single cells, this 5-column span covers columns 10 to 14, completing the
			// 14-cell line. It gets its own bottom border to underline "Montos Actualizados".
			tbl1.DefaultCell.Colspan = 5;
			tbl1.DefaultCell.BorderWidthBottom = 0.5f;
			tbl1.AddCell(new Phrase("Montos Actualizados", fntTitleTbl));
			tbl1.DefaultCell.BorderWidthBottom = 0f;			
			tbl1.DefaultCell.Colspan = 1;
			// From the second heading line on, the top border is off, so the five text lines
			// between here and the numbering line join vertically.
			tbl1.DefaultCell.BorderWidthTop = 0f;

			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("Previsional", fntTitleTbl));
			tbl1.AddCell(new Phrase("Imponible", fntTitleTbl));			
			tbl1.AddCell(new Phrase("Impuesto", fntTitleTbl));			
			tbl1.AddCell(new Phrase("Impto.", fntTitleTbl));						
			tbl1.AddCell(new Phrase("Renta Total", fntTitleTbl));			
			tbl1.AddCell(new Phrase("Zonas", fntTitleTbl));						
			tbl1.AddCell(new Phrase("Factor", fntTitleTbl));			
			tbl1.AddCell(new Phrase("Renta", fntTitleTbl));
			tbl1.AddCell(new Phrase("", fntTitleTbl));			
			tbl1.AddCell(new Phrase("Mayor Ret.", fntTitleTbl));
			tbl1.AddCell(new Phrase("Renta Total", fntTitleTbl));		
			tbl1.AddCell(new Phrase("Rebaja Por", fntTitleTbl));

			tbl1.AddCell(new Phrase("PERIODO", fntTitleTbl));			
			tbl1.AddCell(new Phrase("Sueldo o", fntTitleTbl));
			tbl1.AddCell(new Phrase("de cargo del", fntTitleTbl));
			tbl1.AddCell(new Phrase("afecta al", fntTitleTbl));
			tbl1.AddCell(new Phrase("Unico", fntTitleTbl));
			tbl1.AddCell(new Phrase("Solicitada", fntTitleTbl));
			tbl1.AddCell(new Phrase("Exenta Y/O", fntTitleTbl));			
			tbl1.AddCell(new Phrase("Extremas", fntTitleTbl));
			tbl1.AddCell(new Phrase("de", fntTitleTbl));
			tbl1.AddCell(new Phrase("Afecta", fntTitleTbl));
            tbl1.AddCell(new Phrase("Impuesto", fntTitleTbl));
            tbl1.AddCell(new Phrase("Impto.", fntTitleTbl));
			tbl1.AddCell(new Phrase("Exenta Y/O", fntTitleTbl));
			tbl1.AddCell(new Phrase("Zonas", fntTitleTbl));

			tbl1.AddCell(new Phrase("Año", fntTitleTbl));			
			tbl1.AddCell(new Phrase("Pensión Bruta", fntTitleTbl));
			tbl1.AddCell(new Phrase("Trabajador", fntTitleTbl));
			tbl1.AddCell(new Phrase("Impuesto", fntTitleTbl));
			tbl1.AddCell(new Phrase("Retenido", fntTitleTbl));
			tbl1.AddCell(new Phrase("Art. 88", fntTitleTbl));
			tbl1.AddCell(new Phrase("No Gravada", fntTitleTbl));
			tbl1.AddCell(new Phrase("(Franquicia", fntTitleTbl));
			tbl1.AddCell(new Phrase("Actualización", fntTitleTbl));
			tbl1.AddCell(new Phrase("al Impto.", fntTitleTbl));
			tbl1.AddCell(new Phrase("Unico", fntTitleTbl));
			tbl1.AddCell(new Phrase("Solicitada", fntTitleTbl));
			tbl1.AddCell(new Phrase("No Gravada", fntTitleTbl));
			tbl1.AddCell(new Phrase("(Franquicia", fntTitleTbl));

			tbl1.AddCell(new Phrase(" ", fntTitleTbl));			
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("Unico ", fntTitleTbl));		
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("", fntTitleTbl));
			tbl1.AddCell(new Phrase("", fntTitleTbl));
			tbl1.AddCell(new Phrase("DL. 889)", fntTitleTbl));		
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("Unico de", fntTitleTbl));
			tbl1.AddCell(new Phrase("Retenido", fntTitleTbl));
			tbl1.AddCell(new Phrase("Art. 88", fntTitleTbl));
			tbl1.AddCell(new Phrase("", fntTitleTbl));
			tbl1.AddCell(new Phrase("DL. 889)", fntTitleTbl));
			
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("de 2da", fntTitleTbl));			
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));			
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("", fntTitleTbl));		
			tbl1.AddCell(new Phrase("", fntTitleTbl));
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("2da Categoría", fntTitleTbl));
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));			
			tbl1.AddCell(new Phrase(" ", fntTitleTbl));
			tbl1.AddCell(new Phrase("", fntTitleTbl));		
			tbl1.AddCell(new Phrase("", fntTitleTbl));

			// Only the numbering line closes the heading box with a bottom border. Its labels show
			// that columns 10 to 14 are columns 4 to 8 multiplied by the factor in column 9.
			tbl1.DefaultCell.BorderWidthBottom = 0.5f;
			tbl1.AddCell(new Phrase("(1)", fntTitleTbl));
			tbl1.AddCell(new Phrase("(2)", fntTitleTbl));
			tbl1.AddCell(new Phrase("(3)", fntTitleTbl));
			tbl1.AddCell(new Phrase("(2)-(3)=(4)", fntTitleTbl));
			tbl1.AddCell(new Phrase("(5)", fntTitleTbl));
			tbl1.AddCell(new Phrase("(6)", fntTitleTbl));		
			tbl1.AddCell(new Phrase("(7)", fntTitleTbl));
			tbl1.AddCell(new Phrase("(8)", fntTitleTbl));
			tbl1.AddCell(new Phrase("(9)", fntTitleTbl));
			tbl1.AddCell(new Phrase("(4*9)=(10)", fntTitleTbl));
			tbl1.AddCell(new Phrase("(5*9)=(11)", fntTitleTbl));
			tbl1.AddCell(new Phrase("(6*9)=(12)", fntTitleTbl));		
			tbl1.AddCell(new Phrase("(7*9)=(13)", fntTitleTbl));			
			tbl1.AddCell(new Phrase("(8*9)=(14)", fntTitleTbl));
			tbl1.DefaultCell.BorderWidth = 0f;
			document.Add(tbl1);


		}
		/// <summary>
		/// Maps 1 to 12 to Spanish month names; any other value, such as 0 or 13, gives an empty
		/// string.
		/// </summary>
		private string MonthName(Int16 Mes)
		{
			switch (Mes)
			{
				case 1: return "Enero";
				case 2: return "Febrero";
				case 3: return "Marzo";
				case 4: return "Abril";
				case 5: return "Mayo";
				case 6: return "Junio";
				case 7: return "Julio";
				case 8: return "Agosto";
				case 9: return "Septiembre";
				case 10: return "Octubre";
				case 11: return "Noviembre";
				case 12: return "Diciembre";
				default: return "";
			}
		}
		private void MakeDetail(Document document, DSCertificadosSueldo.CertificadosRow wDR)
		{
			
			PdfPTable tbl = new PdfPTable(14);			
			
			tbl.DefaultCell.Padding=1;
			float[] fix = {6,8,7,7,7,7,7,7,8,7,7,8,7,7};
			tbl.SetTotalWidth(fix);
			tbl.WidthPercentage = 98;
			tbl.DefaultCell.SetLeading(2,1);
			
			// The later assignments override these, so the detail cells end with no borders at
			// all.
			tbl.DefaultCell.BorderWidth = 0.5f;
			tbl.DefaultCell.BorderWidthBottom = 0f;
			tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			
			tbl.DefaultCell.BorderWidthTop = 0f;		
			tbl.DefaultCell.BorderWidthLeft = 0f;
			tbl.DefaultCell.BorderWidthRight= 0f;
			tbl.DefaultCell.BorderWidthBottom = 0f;
			tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

					

			tbl.AddCell(new Phrase(wDR.NombreMes, fntTblDetail));
			tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;

			tbl.AddCell(new Phrase(wDR.ColumnaCertificado2.ToString("##,0"), fntTblDetail));
			tbl.AddCell(new Phrase(wDR.ColumnaCertificado3.ToString("##,0"), fntTblDetail));
			tbl.AddCell(new Phrase(wDR.TotalAfectaImpuesto.ToString("##,0"), fntTblDetail));
			tbl.AddCell(new Phrase(wDR.ImpTotal.ToString("##,0"), fntTblDetail));
			// Columns 6, 8, 12 and 14 always print a literal "0"; no field of the row is read for
			// them.
			tbl.AddCell(new Phrase("0", fntTblDetail));
			tbl.AddCell(new Phrase(wDR.RentasExentas.ToString("##,0"), fntTblDetail));
			tbl.AddCell(new Phrase("0", fntTblDetail));
			// The factor shows three decimals, so 1.0234 prints as "1.023". Every other amount
			// uses thousands grouping with no decimals.
			tbl.AddCell(new Phrase(wDR.FactorIPC.ToString("0.000"), fntTblDetail));
			tbl.AddCell(new Phrase(wDR.ColumnaCertificado7.ToString("##,0"), fntTblDetail));
			tbl.AddCell(new Phrase(wDR.ColumnaCertificado8.ToString("##,0"), fntTblDetail));
			tbl.AddCell(new Phrase("0", fntTblDetail));
			tbl.AddCell(new Phrase(wDR.RentasExentasAct.ToString("##,0"), fntTblDetail));
			tbl.AddCell(new Phrase("0", fntTblDetail));

			document.Add(tbl);
			RowPrinted ++;

			
		}
		/// <summary>
		/// Closes one worker's certificate in three steps. First, a row of 14 blank cells whose
		/// bottom borders draw a rule. Next, the bold TOTAL row built from the accumulated totals.
		/// Last, a 2-column block holding the legal citation and the representative's signature
		/// lines.
		/// </summary>
		private void MakeGroupFooter(Document document, DSEmpresa.EmpresaRow wDR, TotalesCertificados wTotales)
		{
			PdfPTable tbl = new PdfPTable(14);
			
			float[] fix = {6,8,7,7,7,7,7,7,8,7,7,8,7,7};
			tbl.SetTotalWidth(fix);
			tbl.WidthPercentage = 98;
			tbl.DefaultCell.SetLeading(2,1.5f);
			tbl.DefaultCell.BorderWidth = 0f;
			tbl.DefaultCell.BorderWidthTop = 0f;		
			tbl.DefaultCell.BorderWidthLeft = 0f;
			tbl.DefaultCell.BorderWidthRight= 0f;
			tbl.DefaultCell.BorderWidthBottom = .5f;

			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));


            tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

			tbl.DefaultCell.BorderWidthTop = 0.5f;		
			tbl.DefaultCell.BorderWidthLeft = 0f;
			tbl.DefaultCell.BorderWidthRight= 0f;
			tbl.DefaultCell.BorderWidthBottom = 0.5f;
            tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

			tbl.AddCell(new Phrase("TOTAL ", fntTblFooterTotales));
			tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;

			tbl.AddCell(new Phrase(wTotales.ColumnaCertificado2.ToString("##,0"), fntTblFooterTotales));
			tbl.AddCell(new Phrase(wTotales.ColumnaCertificado3.ToString("##,0"), fntTblFooterTotales));
			tbl.AddCell(new Phrase(wTotales.TotalAfectoImpuesto.ToString("##,0"), fntTblFooterTotales));
			tbl.AddCell(new Phrase(wTotales.ImpTotal.ToString("##,0"), fntTblFooterTotales));
			tbl.AddCell(new Phrase("0", fntTblFooterTotales));
			tbl.AddCell(new Phrase(wTotales.RentasExentas.ToString("##,0"), fntTblFooterTotales));
			tbl.AddCell(new Phrase("0", fntTblFooterTotales));
			// Column 9 is left blank in the totals because the factor is not summed.
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(wTotales.ColumnaCertificado7.ToString("##,0"), fntTblFooterTotales));
			tbl.AddCell(new Phrase(wTotales.ColumnaCertificado8.ToString("##,0"), fntTblFooterTotales));
			tbl.AddCell(new Phrase("0", fntTblFooterTotales));
			tbl.AddCell(new Phrase(wTotales.RentasExentasAct.ToString("##,0"), fntTblFooterTotales));
			tbl.AddCell(new Phrase("0", fntTblFooterTotales));
			
			document.Add(tbl);

			tbl = new PdfPTable(2);
			float[] fix1 = {70,30};
			tbl.SetTotalWidth(fix1);
			tbl.WidthPercentage = 95;
			tbl.DefaultCell.BorderWidth = 0f;
			// Each full-width cell here is one text line. After the three blank lines, Colspan 1
			// pairs a blank left cell (70%) with a centred right cell (30%) for each signature
			// line.
			tbl.DefaultCell.Colspan = 2;
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase("               Se extiende el presente certificado en cumplimiento de lo dispuesto en la Resolución Ex. Nº 6.509 del Servicio de Impuesto Internos,", fntTblFooter));
			tbl.AddCell(new Phrase("publicada en el Diario Oficial de fecha 20 de diciembre de 1993 y sus modificaciónes posteriores.", fntTblFooter));
		
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(" ", fntTblFooter));

			tbl.DefaultCell.Colspan = 1;
			tbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase("___________________________________", fntOtros));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase(wDR.Representante, fntOtros));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			// RutRepresentante is a string parsed as an int. An empty or non-numeric value throws
			// FormatException, which CreateReport turns into its generic exception.
			tbl.AddCell(new Phrase(int.Parse(wDR.RutRepresentante).ToString("##,0") + "-" + wDR.DVRepresentante, fntOtros));
			tbl.AddCell(new Phrase(" ", fntTblFooter));
			tbl.AddCell(new Phrase("Representante Legal", fntOtros));



			document.Add(tbl);




		}

		/// <summary>
		/// Opens a landscape A4 document with margins of 0 left, 0 right, 5 top and 20 bottom,
		/// writing to FileOut. It emits one certificate per group of rows and closes the document
		/// in the finally block, whether or not the loop completed.
		/// </summary>
		public void CreateReport()
		{

			string pdf_path = this._fileOut;
			Document document = new Document(PageSize.A4.Rotate(), 0, 0, 5, 20);				

			PdfWriter pWriter = PdfWriter.GetInstance(document, new System.IO.FileStream(pdf_path, System.IO.FileMode.Create));
				
			

			document.Open();
			try
			{
				// -1 marks that no worker has started yet, so the first rut change prints a header
				// without a preceding footer.
				int rut = -1;
				TotalesCertificados oTotales = new TotalesCertificados();

				foreach (DSCertificadosSueldo.CertificadosRow wDR in DataSource.Tables[0].Rows)
				{

					// A row with rut 0 never opens a group; it is printed and summed into the
					// current worker's certificate. For example, ruts 5, 5, 0, 7 give two
					// certificates: 5 with three rows, then 7. Ruts 5, 7, 5 give three
					// certificates, because grouping only compares neighbouring rows.
					if (rut != wDR.rut && wDR.rut != 0)
					{
						if ( rut != -1)
                        {
							MakeGroupFooter(document, (DSEmpresa.EmpresaRow)DataSourceEmpresa.Empresa.Rows[0], oTotales);
							document.NewPage();

							// Totals are reset only after the previous footer has used them, so
							// each certificate sums only its own rows.
							IsNewTrabajador = true;
							oTotales = new TotalesCertificados();
							NumberPage ++;
						}
							

                        PageHeader(document, wDR);

						rut = wDR.rut;
					}
					
					MakeDetail(document, wDR);
					IsNewTrabajador = false;
					oTotales.TotalAfectoImpuesto += wDR.TotalAfectaImpuesto;
					oTotales.ImpTotal += wDR.ImpTotal;
					oTotales.ColumnaCertificado2 += wDR.ColumnaCertificado2;
					oTotales.ColumnaCertificado3 += wDR.ColumnaCertificado3;
					oTotales.ColumnaCertificado7 += wDR.ColumnaCertificado7;
					oTotales.ColumnaCertificado8 += wDR.ColumnaCertificado8;
					oTotales.RentasExentas += wDR.RentasExentas;
					oTotales.RentasExentasAct += wDR.RentasExentasAct;
				}

				// The last worker's footer is written after the loop. With no rows at all, this
				// still prints a zero TOTAL row and the signature block, with no header above it.
				MakeGroupFooter(document, (DSEmpresa.EmpresaRow)DataSourceEmpresa.Empresa.Rows[0], oTotales);
			}
			catch (Exception e)
			{
				// Any failure, including missing company rows or an unparsable representative rut,
				// is rethrown as a plain Exception. Its message is the fixed text followed
				// directly by the original message, with no separator.
				throw new Exception("No hubo información para generar el listado" + e.Message );
			}
			finally
			{
				document.Close();
			}

		}
	}
}
