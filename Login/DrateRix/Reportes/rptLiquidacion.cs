/*
 * Builds a PDF of payroll settlement slips with iTextSharp, one page group per worker, written to
 * the path in FileOut. The caller fills the properties (the settlement rows in DataSource, the two
 * company datasets, month, year, footer text, flags and logo) and then calls CreateReport.
 * CreateReport walks the settlement rows in order and, each time idTrabajador changes, closes the
 * previous worker with MakeGroupFooter, starts a new page, and emits PageHeader and
 * MakeGroupHeader before one MakeDetail line per row. Every section shares the font fields set up
 * in the constructor and reads company data from the first row of each company dataset. The
 * Controller singleton supplies comuna, city and deposit lookups.
 */
using System;
using System.Data;
using System.Configuration;


using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;


using iTextSharp.text;
using iTextSharp.text.pdf;
using Municipalidad.Utils;

namespace DrateRix.Reportes
{
	/// <summary>
	/// Callers set every property that the report reads before calling CreateReport; no section
	/// checks for missing data sources.
	/// </summary>
	public class rptLiquidacion
	{
        /// <summary>
        /// These Helvetica initializers run first, and the constructor then replaces each of them
        /// with a Verdana face, so the sizes shown here never reach the PDF.
        /// </summary>
        iTextSharp.text.Font  fntTblDetail =  FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.NORMAL);
        iTextSharp.text.Font  fntTblDetailBold = FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.BOLD);

        iTextSharp.text.Font  fntTblFooter = FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.NORMAL);
        iTextSharp.text.Font  fntTblHeader = FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.BOLD);

        iTextSharp.text.Font  fntTitle =  FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.NORMAL);
        iTextSharp.text.Font  fntTitleTbl =  FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.BOLD);

        iTextSharp.text.Font  font_title =  FontFactory.GetFont("Helvetica", 14, iTextSharp.text.Font.BOLD);
        iTextSharp.text.Font  font_title_liquidacion =  FontFactory.GetFont("Helvetica", 14, iTextSharp.text.Font.BOLD);


        private	string		   _TextoPie,_Mes;
        private int			   _Ano;
        private bool		   _isDeposito;
        private bool		   _isCargo;

        private DataSet         _dataSource;
        private DSEmpresa       _dataSourceEmpresa;
        private DSEmpresaGeneral _dataSourceEmpresaGeneral;
        private string		    _fileOut;

        /// <summary>
        /// Raw image bytes for the company logo; they are drawn only when ImprimeLogo is also true.
        /// </summary>
        private byte[]          _FotoLogo;
        private bool            _ImprimeLogo;
        public String           TextoPie { get { return _TextoPie; } set { _TextoPie = value; } }
        public String               Mes { get { return _Mes; } set { _Mes = value; } }
        public int                  Ano { get { return _Ano; } set { _Ano = value; } }
        public bool           IsDeposito { get { return _isDeposito; } set { _isDeposito = value; } }
        public bool              IsCargo { get { return _isCargo; } set { _isCargo = value; } }
        public DataSet        DataSource { get { return _dataSource; } set { _dataSource = value; } }
        public DSEmpresa  DataSourceEmpresa { get { return _dataSourceEmpresa; } set { _dataSourceEmpresa = value; } }
        public DSEmpresaGeneral DataSourceEmpresaGeneral { get { return _dataSourceEmpresaGeneral; } set { _dataSourceEmpresaGeneral = value; } }
        public string            FileOut             { get { return _fileOut; } set { _fileOut = value; } }
        public byte[]            FotoLogo            { get { return _FotoLogo; } set { _FotoLogo = value; } }
        public bool            ImprimeLogo            { get { return _ImprimeLogo; } set { _ImprimeLogo = value; } }

        /// <summary>
        /// Loads the regular and bold Verdana base fonts from the file paths under the VerdanaFont
        /// and VerdanaBoldFont app settings, using the CP1252 encoding and without embedding them.
        /// Construction therefore depends on those settings naming readable font files.
        /// </summary>
        public rptLiquidacion()
		{
            BaseFont _verdana = BaseFont.CreateFont(ConfigurationSettings.AppSettings.Get("VerdanaFont")    , BaseFont.CP1252,false);
            BaseFont _verdana_bold = BaseFont.CreateFont(ConfigurationSettings.AppSettings.Get("VerdanaBoldFont"), BaseFont.CP1252,false);

            font_title      	   = new iTextSharp.text.Font(_verdana,12);
            fntTblDetail   		   = new iTextSharp.text.Font(_verdana,9);
            fntTblDetailBold       = new iTextSharp.text.Font(_verdana_bold,9);
            fntTblFooter           = new iTextSharp.text.Font(_verdana,9);
            fntTblHeader           = new iTextSharp.text.Font(_verdana_bold,9);
            fntTitle         	   = new iTextSharp.text.Font(_verdana,9);
            fntTitleTbl            = new iTextSharp.text.Font(_verdana_bold,9);
            // font_title was already set two lines above, so this second assignment wins and the
            // title font ends up as bold 9 point.
            font_title      	   = new iTextSharp.text.Font(_verdana_bold,9);
            font_title_liquidacion = new iTextSharp.text.Font(_verdana_bold,10);
        }


        /// <summary>
        /// Writes the company block at the top of each worker's page: the optional logo, the
        /// company name, the RUT with the month and year, the street address, and the centred
        /// report title. It expects at least one row in each company dataset and in the comuna
        /// lookup.
        /// </summary>
        private void PageHeader(iTextSharp.text.Document document)
        {
            Image img;
            int	  h,w;
            // Any exception while reading the logo settings or decoding the image is swallowed, so
            // a bad logo only leaves the header without an image.
            if (_ImprimeLogo && _FotoLogo != null)
            {
                try
                {
                    h = int.Parse(ConfigurationSettings.AppSettings.Get("LogoHeight")); //Tamańo de foto
                    w = int.Parse(ConfigurationSettings.AppSettings.Get("LogoWidht")); //Tamańo de foto

                    img = iTextSharp.text.Image.GetInstance(_FotoLogo);
                    document.Add(img);
                }
                catch{}
            }
					
            DSEmpresa.EmpresaRow		row  = (DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
            DSEmpresaGeneral.EmpresaGeneralRow rowGeneral = (DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];

            // The comuna lookup here only has to return a row, because Rows[0] is read from it.
            Controller                  fc   = Controller.GetInstance();			
            DSComuna                    dsc  = fc.GetComuna(row.Comuna);
            DSComuna.ComunaRow          cRow = (DSComuna.ComunaRow)dsc.Comuna.Rows[0];

            iTextSharp.text.pdf.PdfPTable tblPrint;
            float[]                         widths;

            tblPrint = new iTextSharp.text.pdf.PdfPTable(2);
            tblPrint.DefaultCell.Padding = 1;
            tblPrint.DefaultCell.Border =  iTextSharp.text.Rectangle.NO_BORDER ;

            // The widths are relative because WidthPercentage is set. 70:10 gives the name column
            // 87.5% of the 98% table width.
            widths = new float[] {70f,10f};
            tblPrint.SetTotalWidth(widths);
            tblPrint.WidthPercentage = 98;

            tblPrint.AddCell(new Phrase( row.RazonSocial,fntTitle)); 										   
            tblPrint.AddCell(new Phrase(" ",fntTitleTbl));
            document.Add(tblPrint);

			String dir;

            tblPrint = new iTextSharp.text.pdf.PdfPTable(3);
            tblPrint.DefaultCell.Padding = 1;
            tblPrint.DefaultCell.Border =  iTextSharp.text.Rectangle.NO_BORDER ;
            tblPrint.WidthPercentage = 98;
            widths   = new float[] {40f,30f,30f};
            tblPrint.SetTotalWidth(widths);

            // The "##,0" format groups thousands with the current culture's separator and always
            // keeps at least one digit. For example, 76123456 with check digit 5 prints as
            // 76,123,456-5 (or with dots, depending on the culture).
            tblPrint.AddCell(new Phrase(rowGeneral.Rut.ToString("##,0") + "-" + rowGeneral.Digito  ,fntTitle)); 
			
            tblPrint.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			tblPrint.AddCell(new Phrase(" "	   ,font_title));
			
			
			tblPrint.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;

            tblPrint.AddCell(new Phrase("Mes  : "     + _Mes + " " + _Ano.ToString(),fntTitle));
			
            tblPrint.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

            // The number and office are appended only when they are non-empty. For example,
            // "Prat", "120" and "3" give "Prat Nº 120 Of: 3".
            dir = row.Direccion;
			if (row.Numero != "" && row.Numero != null)
				dir = dir + " Nº " + row.Numero;
			if (row.Oficina != "" && row.Oficina != null)
				dir = dir + " Of: " + row.Oficina;

            tblPrint.AddCell(new Phrase(dir ,fntTitle));

            tblPrint.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			tblPrint.AddCell(new Phrase(" "	   ,font_title)); 
			
            tblPrint.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			
			tblPrint.AddCell(new Phrase(" "	   ,fntTitle)); 

            // With a colspan of 3 the title cell fills a whole row by itself. The alignment set
            // just before it centres the text across the full table width.
            tblPrint.DefaultCell.Colspan = 3;
            tblPrint.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
			tblPrint.AddCell(new Phrase(" LIQUIDACION DE REMUNERACIONES" ,font_title_liquidacion)); 

			document.Add(tblPrint);

			PdfPTable tblPrintDetail;
            tblPrintDetail = new iTextSharp.text.pdf.PdfPTable(11);
            tblPrintDetail.DefaultCell.Padding = 1;

            float[] widthsDetail = {05f,26f,03f,08f,8f,8f,8f,8f,8f,8f,8f};

            tblPrintDetail.SetTotalWidth(widthsDetail);
            tblPrintDetail.WidthPercentage = 95;
            tblPrintDetail.DefaultCell.BorderWidth = (float)0.5;
            tblPrintDetail.DefaultCell.BorderWidthBottom = 0;
            tblPrintDetail.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
         
			document.Add(tblPrintDetail);
		}

		
		/// <summary>
		/// Writes one settlement line as a four-column row (quantity, concept, value, total) whose
		/// widths match the column headings from MakeGroupHeader. Sentinel numbers are shown as
		/// blank cells.
		/// </summary>
		private void MakeDetail(iTextSharp.text.Document document ,DSLiquidaciones.LiquidacionesRow wDR )
		{
			PdfPTable       tblPrint;
			float[]         widths;

			tblPrint = new iTextSharp.text.pdf.PdfPTable(4);
            widths   = new float[] {12f,40f,24f,24f};
			tblPrint.SetTotalWidth(widths);
			tblPrint.WidthPercentage = 95;
			tblPrint.DefaultCell.BorderWidth = 0;
			tblPrint.DefaultCell.BorderWidthTop = 0;
			tblPrint.DefaultCell.BorderWidthLeft = 0;
			tblPrint.DefaultCell.BorderWidthRight = 0;
			tblPrint.DefaultCell.BorderWidthBottom = 0;
			
			// Four empty cells form a thin blank row that separates this line from the one above.
			tblPrint.AddCell(new Phrase("",fntTblDetail)); 					
			tblPrint.AddCell(new Phrase("",fntTblDetail)); 					
			tblPrint.AddCell(new Phrase("",fntTblDetail)); 					
			tblPrint.AddCell(new Phrase("",fntTblDetail)); 					

            tblPrint.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			// Quantities of 0, -1 and -2 are shown blank. Any other quantity is formatted with up
			// to two decimals followed by its unit: for example, 30 gives "30 días" and 1.5 gives
			// "1.5 días".
			if (!wDR.IsCantidadNull() && wDR.Cantidad != -1 && wDR.Cantidad != -2 && wDR.Cantidad != 0)
				tblPrint.AddCell(new Phrase(wDR.Cantidad.ToString("##,0.##") + " " + wDR.Unidad,(wDR.Cantidad != -1 ? fntTblDetail: fntTblDetailBold))); 					
			else
				tblPrint.AddCell(new Phrase("",fntTblDetail)); 					

            tblPrint.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			// When Cantidad is -1, the concept, value and total are set in bold, so that value
			// marks emphasised lines.
			tblPrint.AddCell(new Phrase(wDR.Concepto   ,(wDR.Cantidad != -1 ? fntTblDetail: fntTblDetailBold))); 					
            tblPrint.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;

            // Value and total are blank when they are null, 0 or -1. Otherwise they are rounded to
            // whole numbers with grouping, so 12345.6 prints as 12,346.
            if (!wDR.IsValorNull() && wDR.Valor != 0  && wDR.Valor != -1)
                tblPrint.AddCell(new Phrase(wDR.Valor.ToString("##,0"),(wDR.Cantidad != -1 ? fntTblDetail: fntTblDetailBold))); 					
			else
				tblPrint.AddCell(new Phrase("",fntTblDetail)); 					

            if (!wDR.IsTotalNull() && wDR.Total != 0  && wDR.Total != -1)
                tblPrint.AddCell(new Phrase(wDR.Total.ToString("##,0"),(wDR.Cantidad != -1 ? fntTblDetail: fntTblDetailBold))); 					
			else
				tblPrint.AddCell(new Phrase("",fntTblDetail)); 					

			document.Add(tblPrint);
		}

		/// <summary>
		/// Writes the worker block (code, name, RUT, hire date and, when IsCargo is set, job title)
		/// and then the bordered column headings for the detail lines.
		/// </summary>
		public void MakeGroupHeader(iTextSharp.text.Document document ,DSLiquidaciones.LiquidacionesRow wDR)
		{
			PdfPTable       tblPrint;
			float[]         widths;

			// iText renders only complete rows, so each group of five cells below makes up one
			// row. The colspan-2 hire-date cell completes the RUT row, which holds 3 + 2 columns.
			tblPrint = new iTextSharp.text.pdf.PdfPTable(5);
			tblPrint.DefaultCell.Padding = 1;
			tblPrint.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;

			widths = new float[] {10f,1f,49f,25f,15f};
			tblPrint.SetTotalWidth(widths);
			tblPrint.WidthPercentage = 98;

			tblPrint.AddCell(new Phrase(" "	 ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(" "	 ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(" "	 ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(" "	 ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(" "	 ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase("Código"  ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(":"  ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(wDR.idTrabajador  ,fntTblFooter) ); 										   
			tblPrint.AddCell(new Phrase(" "  ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(" "  ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase("Nombre"  ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(":"  ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(wDR.TNombre  ,fntTblFooter) ); 										   
			tblPrint.AddCell(new Phrase(" "	 ,fntTitle) ); 										   
			tblPrint.AddCell(new Phrase(" "	 ,fntTitle) ); 										   
			tblPrint.AddCell(new Phrase("R.U.T."  ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(":"  ,fntTblHeader) ); 										   
			// The "##,##" format drops a zero value entirely. The check digit is appended with no
			// separator, so 12345678 and K print as 12,345,678K.
			tblPrint.AddCell(new Phrase(wDR.Rutt.ToString("##,##") + wDR.Digito  ,fntTblFooter) ); 										   
			// A date equal to 30-12-1899 (the OLE Automation zero date) is treated as no hire date
			// and printed as an empty cell. The string match only works where the short date
			// pattern is day-month-year using either "-" or "/".
			bool tieneFechaIngreso=true;
			if (wDR.TFechaIng.ToShortDateString() == "30-12-1899" || wDR.TFechaIng.ToShortDateString() == "30/12/1899")
				tieneFechaIngreso = false;
			tblPrint.DefaultCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;

			// The colspan is restored to 1 right after this cell, so later cells occupy single
			// columns again.
			tblPrint.DefaultCell.Colspan=2;
			tblPrint.AddCell(new Phrase(tieneFechaIngreso ?  "Fecha Ingreso : " + wDR.TFechaIng.ToShortDateString():"",fntTblFooter) ); 										   
			tblPrint.DefaultCell.Colspan=1;

			tblPrint.DefaultCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;

            // The optional job-title row adds exactly five cells, which keeps the row alignment
            // intact whether or not it is printed.
            if (_isCargo)
            {
                tblPrint.AddCell(new Phrase(_isCargo ? "Cargo" : "", fntTblHeader));
                tblPrint.AddCell(new Phrase(_isCargo ? ":" : "", fntTblHeader));
                tblPrint.AddCell(new Phrase(_isCargo ? wDR.NombreCargo : "", fntTblFooter));
                tblPrint.AddCell(new Phrase(" ", fntTblHeader));
                tblPrint.AddCell(new Phrase(" ", fntTblHeader));
            }

			tblPrint.AddCell(new Phrase(" "	 ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(" "	 ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(" "	 ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(" "	 ,fntTblHeader) ); 										   
			tblPrint.AddCell(new Phrase(" "	 ,fntTblHeader) ); 										   
			document.Add(tblPrint);

            // The heading widths repeat the 12/40/24/24 split used by MakeDetail, so the headings
            // sit over the detail columns.
            tblPrint = new iTextSharp.text.pdf.PdfPTable(4);

			tblPrint.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;
			tblPrint.DefaultCell.Padding = 1;
            tblPrint.DefaultCell.ExtraParagraphSpace = 1;
			tblPrint.DefaultCell.BorderWidthTop = 0.5f;
			tblPrint.DefaultCell.BorderWidthLeft = 0.5f;
			tblPrint.DefaultCell.BorderWidthRight = 0.5f;
			tblPrint.DefaultCell.BorderWidthBottom = 0.5f;

			widths = new float[] {12f,40f,24f,24f};
			tblPrint.SetTotalWidth(widths);
			tblPrint.WidthPercentage = 98;

			tblPrint.AddCell(new Phrase(" CANTIDAD"	  ,fntTitleTbl)); 										    
			tblPrint.AddCell(new Phrase(" CONCEPTO"	  ,fntTitleTbl)); 										    
			tblPrint.DefaultCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
			tblPrint.AddCell(new Phrase("VALOR"		  ,fntTitleTbl) );
			tblPrint.AddCell(new Phrase(" TOTAL"	  ,fntTitleTbl) );

			document.Add(tblPrint);
		}

		/// <summary>
		/// Closes a worker's slip. It prints the net amount in words and the footer text,
		/// optionally one line per bank deposit, and then a place, date and signature block.
		/// Liquido is the net amount that CreateReport collected from the worker's "LIQUIDO A
		/// PAGAR" row.
		/// </summary>
		private void MakeGroupFooter(iTextSharp.text.Document document ,DSLiquidaciones.LiquidacionesRow wDR,double Liquido)
		{
			
			PdfPTable       tblPrint;
			float[]         widths;

			tblPrint = new iTextSharp.text.pdf.PdfPTable(1);

			widths = new float[] {100f};
			tblPrint.SetTotalWidth(widths);
			tblPrint.WidthPercentage = 95;

			tblPrint.DefaultCell.BorderWidthTop = (float)1.0;
			tblPrint.DefaultCell.BorderWidthLeft = 0;
			tblPrint.DefaultCell.BorderWidthRight = 0;
			tblPrint.DefaultCell.BorderWidthBottom = 0;
			tblPrint.DefaultCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
			tblPrint.AddCell(new Phrase("__________________________________________________________________________________________________"	  ,fntTblFooter));
            // A zero amount is spelled as CERO directly. Any other amount is passed to
            // UtilsTools.NumPalabra.
            tblPrint.AddCell(new Phrase("SON :  " + (Liquido == 0 ? "CERO" : UtilsTools.NumPalabra(Liquido)) + " PESOS", fntTblFooter));
			// TextoPie must be set before the report runs (an empty string skips this part). The
			// @LIQ placeholder becomes "CERO PESOS" for zero, or else the grouped amount: for
			// example, 250000 becomes "250,000".
			if (_TextoPie != "")
			{
				string txt;
				if (Liquido == 0)
                    txt = TextoPie.Replace("@LIQ", "CERO PESOS");
				else
                    txt = _TextoPie.Replace("@LIQ", Liquido.ToString("##,#0"));

				tblPrint.AddCell(new Phrase(" "	,fntTblFooter));
                tblPrint.AddCell(new Phrase(txt, fntTblFooter));
			}
			Controller  fc   = Controller.GetInstance();			
		
			// Deposits are looked up only for positive net amounts and only when IsDeposito is
			// set. The lookup uses the row's idNumero, Mes and idTrabajador plus this report's
			// Ano.
			if (_isDeposito && Liquido > 0)
			{
                DataSet depositos = fc.GetDepositos(wDR.idNumero, wDR.Mes, wDR.idTrabajador, Ano);
				if (depositos.Tables.Count > 0)
				{

					tblPrint.AddCell(new Phrase(" "	,fntTblFooter));
					// Each deposit row fills the company's TextoCtaCorriente template, replacing
					// @CTA with the account, @BANCO with the bank, @MONTO with the amount and @EMP
					// with the company name. The result is printed as its own line.
					foreach(DataRow depRow in depositos.Tables[0].Rows)
					{
						String txt = ((DSEmpresa.EmpresaRow)this.DataSourceEmpresa.Empresa.Rows[0]).TextoCtaCorriente;
						txt = txt.Replace("@CTA",depRow["CtaCte"].ToString());
						txt = txt.Replace("@BANCO",depRow["Banco"].ToString());
						// The cast succeeds only when the Total column holds a boxed Int32. A
						// DBNull or any other numeric type lands in the catch and prints as $0.
						int monto = 0;
						try
						{
							monto = (int)depRow["Total"];
						}
						catch{monto = 0;}

						txt = txt.Replace("@MONTO","$" + monto.ToString("##,#0"));
						txt = txt.Replace("@EMP",((DSEmpresa.EmpresaRow)this.DataSourceEmpresa.Empresa.Rows[0]).RazonSocial);

						tblPrint.AddCell(new Phrase(txt,fntTblFooter));
									   
					}
				}
			}

			// Two blank cells add vertical space before the signature block.
			tblPrint.AddCell(new Phrase(" "  ,fntTblFooter));
			tblPrint.AddCell(new Phrase(" "	 ,fntTblFooter));
			document.Add(tblPrint);

			// The two-column table places the city, month and year on the left. After a blank row,
			// it puts the signature line and its caption in the right-hand column, centred.
			tblPrint = new iTextSharp.text.pdf.PdfPTable(2);
			
			widths = new float[] {50f,50f};
			tblPrint.SetTotalWidth(widths);
			tblPrint.WidthPercentage = 95;

			tblPrint.DefaultCell.BorderWidthTop = (float)0.0;
			tblPrint.DefaultCell.BorderWidthLeft = (float)0.0;
			tblPrint.DefaultCell.BorderWidthRight = (float)0.0;
			tblPrint.DefaultCell.BorderWidthBottom= (float)0.0;

			DSEmpresa.EmpresaRow		row  = (DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
            DSEmpresaGeneral.EmpresaGeneralRow rowGeneral = (DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];

            // The city name comes from a second lookup: the comuna of the company's address gives
            // Cod_Ciudad, and GetCiudad maps it to the city.
            DSComuna dsc = fc.GetComuna(row.Comuna);
			DSComuna.ComunaRow          cRow = (DSComuna.ComunaRow)dsc.Comuna.Rows[0];
			String nomCiudad = "";
			if (dsc.Comuna.Rows.Count > 0)
                nomCiudad = ((DSCiudad.CiudadRow)fc.GetCiudad(((DSComuna.ComunaRow)dsc.Comuna.Rows[0]).Cod_Ciudad).Tables[0].Rows[0]).NomCiudad;

			tblPrint.AddCell(new Phrase(nomCiudad + ", " + _Mes + " " + _Ano,fntTblFooter));
			tblPrint.AddCell(new Phrase(""	 ,fntTblFooter));
			tblPrint.AddCell(new Phrase(""	 ,fntTblFooter));
			tblPrint.AddCell(new Phrase(" "	 ,fntTblFooter));
			tblPrint.DefaultCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
			tblPrint.AddCell(new Phrase(" "	 ,fntTblFooter));
			tblPrint.AddCell(new Phrase("______________________"	 ,fntTblFooter));
			tblPrint.AddCell(new Phrase(" "	 ,fntTblFooter));
			tblPrint.AddCell(new Phrase("    FIRMA EMPLEADO    "	 ,fntTblFooter));       
			document.Add(tblPrint);
		}

		/// <summary>
		/// Writes the whole PDF to FileOut; FileMode.Create replaces any existing file with that
		/// name. The rows of the first DataSource table must arrive grouped by idTrabajador,
		/// because a worker whose rows are split apart gets one slip per run of rows.
		/// </summary>
		public void CreateReport()
		{
			string fileout=_fileOut;
			// The A4 page has no left or right margin, a 5-point top margin and a 20-point bottom
			// margin. The tables' width percentages provide the side spacing.
			iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 0f, 0f,   5f, 20f);                          
			iTextSharp.text.pdf.PdfWriter pdfWriter = iTextSharp.text.pdf.PdfWriter.GetInstance(document,new System.IO.FileStream(fileout, System.IO.FileMode.Create));
			
			try
			{				
				document.Open();
				string idTrabajador="";
				int iRow=0;
				double liq=0.0;
				DSLiquidaciones.LiquidacionesRow wDRAnterior = null;
				// iRow counts the detail rows written so far, so a footer is emitted only once at
				// least one worker has been started.
				foreach (DSLiquidaciones.LiquidacionesRow wDR in this.DataSource.Tables[0].Rows)
				{
					// On a change of worker, the previous worker's footer uses wDRAnterior, which
					// is the last row of that worker, together with the collected net amount.
					if (wDR.idTrabajador != idTrabajador)
					{
						if (iRow > 0)
						{
							MakeGroupFooter(document,wDRAnterior,liq);
							document.NewPage();
						}
						PageHeader(document);
						MakeGroupHeader(document,wDR);
						idTrabajador = wDR.idTrabajador;
					}
					wDRAnterior = wDR;

					// liq is overwritten only when a concept exactly matches "LIQUIDO A PAGAR",
					// and it is not reset between workers. Each worker therefore needs that row
					// for the footer to show the worker's own amount.
					if (wDR.Concepto == "LIQUIDO A PAGAR")
						liq = wDR.Total;
					MakeDetail(document,wDR);
					iRow+=1;
				}
				// The last worker is closed here using the final row. This requires the table to
				// hold at least one row, because an empty table makes the index -1.
				MakeGroupFooter(document,(DSLiquidaciones.LiquidacionesRow)this.DataSource.Tables[0].Rows[this.DataSource.Tables[0].Rows.Count-1],liq);
			}
			finally
			{
				// Closing the document in the finally block finishes the PDF even when a section
				// throws part-way through.
				document.Close();
			}
		}

	
	}
}
