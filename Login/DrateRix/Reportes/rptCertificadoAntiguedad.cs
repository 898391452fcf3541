/*
 * Writes a one-page A4 PDF seniority certificate for a single worker to the path in FileOut.
 * Callers fill the properties first: company, general-company and worker data sets, the year, the
 * issue date, and optional logo and signature images with their print flags. Then they call
 * CreateReport, which attaches a PdfWriter to a new file and lets PageHeader add all the content.
 * PageHeader reads only the first row of each data set, and asks the Controller singleton for the
 * company's city and the worker's job title.
 */
using System;
using System.IO;
using System.Web;
using System.Configuration;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Remuneraciones;
using Remuneraciones.EventsController;
using Remuneraciones.DataSetFT;

namespace DrateRix.Reportes
{
	public class rptCertificadoAntiguedad
	{
		private System.Data.DataSet _dataSource;
		private System.Data.DataSet _dataSourceTrabajador;
		private Remuneraciones.DataSetFT.DSEmpresa _dataSourceEmpresa;
		private Remuneraciones.DataSetFT.DSEmpresaGeneral _dataSourceEmpresaGeneral;
		private string _fileOut;
		/// <summary>
		/// Passed with the worker's Mes to GetCargos, so the job title comes from that year's data.
		/// </summary>
		private int _ano;
		/// <summary>
		/// Printed after the city on the closing line, using the long date pattern "D".
		/// </summary>
		private System.DateTime _Fecha;
		
		private byte[] _FotoLogo;
		private byte[] _FotoFirma;
		/// <summary>
		/// Has an effect only when FotoLogo is also non-null; ImprimeFirma and FotoFirma work the
		/// same way.
		/// </summary>
		private bool _ImprimeLogo;
		private bool _ImprimeFirma;


		public System.Data.DataSet DataSource
		{
			get { return _dataSource; }
			set { _dataSource = value; }
		}
		public System.Data.DataSet DataSourceTrabajador
		{
			get { return _dataSourceTrabajador; }
			set { _dataSourceTrabajador = value; }
		}
		public Remuneraciones.DataSetFT.DSEmpresa DataSourceEmpresa
		{
			get { return _dataSourceEmpresa; }
			set { _dataSourceEmpresa = value; }
		}
		public Remuneraciones.DataSetFT.DSEmpresaGeneral DataSourceEmpresaGeneral
		{
			get { return _dataSourceEmpresaGeneral; }
			set { _dataSourceEmpresaGeneral = value; }
		}
		public string FileOut
		{
			get { return _fileOut; }
			set { _fileOut = value; }
		}
		public int Ano
		{
			get {return _ano;}
			set {_ano = value;}
		}
		public System.DateTime Fecha
		{
			get {return _Fecha;}
			set {_Fecha = value;}
		}

		public byte[] FotoLogo
		{
			get {return _FotoLogo;}
			set {_FotoLogo = value;}
		}

		public byte[] FotoFirma
		{
			get {return _FotoFirma;}
			set {_FotoFirma = value;}
		}

		public bool ImprimeLogo
		{
			get {return _ImprimeLogo;}
			set {_ImprimeLogo = value;}
		}

		public bool ImprimeFirma
		{
			get {return _ImprimeFirma;}
			set {_ImprimeFirma = value;}
		}

		/// <summary>
		/// The title font is used only for the heading; the closing city and date line uses the
		/// default font.
		/// </summary>
		private iTextSharp.text.Font fntTitle = FontFactory.GetFont(FontFactory.HELVETICA, 14, iTextSharp.text.Font.BOLD);
		private iTextSharp.text.Font fntText = FontFactory.GetFont(FontFactory.HELVETICA, 12, iTextSharp.text.Font.NORMAL);

		public rptCertificadoAntiguedad()
		{}

		private void PageHeader(iTextSharp.text.Document document)
		{
			try
			{
				// Any exception here, such as a missing or non-numeric config key, lands in the
				// empty catch and the report continues without the logo.
				if(_ImprimeLogo && _FotoLogo != null)
				{
					int LogoHeight=int.Parse(ConfigurationSettings.AppSettings.Get("LogoHeight"));
					int LogoWidth =int.Parse(ConfigurationSettings.AppSettings.Get("LogoWidht"));
					iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(_FotoLogo);
					document.Add(image);
				}
			}
			catch
			{}
			// An empty table throws here with nothing to catch it, so the report stops;
			// CreateReport's finally still closes the document.
			Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow Empresa = (Remuneraciones.DataSetFT.DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
			Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow EmpresaGeneral = (Remuneraciones.DataSetFT.DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
			Remuneraciones.DataSetFT.DSTrabajador.TrabajadorRow Trabajador=(Remuneraciones.DataSetFT.DSTrabajador.TrabajadorRow)_dataSourceTrabajador.Tables[0].Rows[0];

			Controller ctrl=Controller.GetInstance();
			// Uses a single borderless column at 60% of the page width; the twelve blank cells
			// push the title down the page.
			iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(1);
			table.DefaultCell.Padding = 1;
			table.DefaultCell.Border = Rectangle.NO_BORDER;

			float[] widths= new float[] { 100f};
			table.SetTotalWidth(widths);
			table.WidthPercentage = 60; 
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			


			// Alignment set on DefaultCell applies only to cells added afterwards, so the title is
			// centered and the later paragraphs are justified.
			table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
			table.AddCell(new iTextSharp.text.Phrase("CERTIFICADO ANTIGUEDAD", fntTitle));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));


			table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_JUSTIFIED;
			// Leading is 3 fixed points plus 2 times the font size, so 12-point text gets 3 + 24 =
			// 27 points per line.
			table.DefaultCell.SetLeading(3, 2);

			// Takes two lookups: the company's Comuna code gives the first comuna row's
			// Cod_Ciudad, and that gives the first city row's NomCiudad.
			string Localidad=((Remuneraciones.DataSetFT.DSCiudad.CiudadRow)ctrl.GetCiudad( ((Remuneraciones.DataSetFT.DSComuna.ComunaRow)ctrl.GetComuna(Empresa.Comuna).Comuna.Rows[0]).Cod_Ciudad).Ciudad.Rows[0]).NomCiudad;
			ctrl.GetComuna(Empresa.Comuna);
			
			
			
			
			// The Pesos mode prints SueldoBase and every other mode prints MontoSueldo; "##,0.##"
			// groups thousands and keeps up to two decimals, so 1234567.5 becomes 1,234,567.5 with
			// the current culture's separators.
			string strNeto="0";
			if(Trabajador.ModoSueldo==(int)EnuModosMonedas.Pesos)
				strNeto=Trabajador.SueldoBase.ToString("##,0.##");
			else
				strNeto=Trabajador.MontoSueldo.ToString("##,0.##");
			
			// The prefix already ends in a space, so Pesos gives "en  Pesos"; Liquido replaces the
			// whole text with "liquida"; a mode not listed leaves just "en ". The "$" sign is
			// printed whatever the mode is.
			string moneda="en ";
			switch(Trabajador.ModoSueldo)
			{
				case (int)EnuModosMonedas.Pesos:
					moneda+=" Pesos";
					break;
				case (int)EnuModosMonedas.Liquido:
					moneda="liquida";
					break;
				case (int)EnuModosMonedas.UF:
					moneda+=" UF";
					break;
				case (int)EnuModosMonedas.UTM:
					moneda+=" UTM";
					break;
				case (int)EnuModosMonedas.Dolar:
					moneda+=" Dólar";
					break;
				case (int)EnuModosMonedas.Euro:
					moneda+=" Euro";
					break;
			}
			
			// A null Sexo falls back to the masculine greeting, the same as true.
			string saludo;
			if(Trabajador.IsSexoNull())
				saludo="el Sr. ";
			else
			{
				if(Trabajador.Sexo==true)
					saludo="el Sr. ";
				else
					saludo="la Sra. ";
				
			}            
			// Only the first Cargos row supplies the job title; an empty result throws at Rows[0]
			// below.
			Remuneraciones.DataSetFT.DSCargos dscargo = ctrl.GetCargos(Trabajador.IdNumero,Trabajador.idCargo,(int)Trabajador.Mes,Ano);
			// The leading spaces indent the paragraph; both RUTs use "##,0" and are joined to
			// their check digit by a hyphen, FecIng uses the short date "d", and the contract is
			// always described as indefinite.
			table.AddCell(new iTextSharp.text.Phrase("           "+Empresa.RazonSocial+" Rut: " + EmpresaGeneral.Rut.ToString("##,0") +"-"+            
				EmpresaGeneral.Digito + " certifica que " +saludo+Trabajador.Nombre +" "+Trabajador.Paterno+" " + Trabajador.Materno +  " C.I. " + Trabajador.Rut.ToString("##,0") 
				+ "-"+Trabajador.Dv+ " es trabajador de nuestra empresa desde el " + Trabajador.FecIng.ToString("d") + ", desempeñandose como " 
				+ ((Remuneraciones.DataSetFT.DSCargos.CargosRow)dscargo.Cargos.Rows[0]).Nombre + ", manteniendo un contrato en forma Indefinida, percibiendo una renta " 
				+ moneda+ " de $"+strNeto+".- mensual.",fntText));

			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase("\t\t\t Se extiende el presente certificado a petición del interesado para los fines que se estime conveniente.",fntText));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			table.AddCell(new iTextSharp.text.Phrase(Localidad + ", " + this.Fecha.ToString("D")));
			table.AddCell(new iTextSharp.text.Phrase(" "));
			document.Add(table);

			try
			{
				// The signature is centered under the text, and failures are swallowed just as
				// they are for the logo.
				if(_ImprimeFirma && _FotoFirma != null)
				{
					int FirmaHeight=int.Parse(ConfigurationSettings.AppSettings.Get("FirmaHeight"));
					int FirmaWidth =int.Parse(ConfigurationSettings.AppSettings.Get("FirmaWidht"));
					iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(_FotoFirma);
					image.Alignment = iTextSharp.text.Image.ALIGN_CENTER;
					document.Add(image);
				}
			}
			catch
			{}

		}
	
		public void CreateReport()
		{
			string archivo=_fileOut;
			// The page is A4, with left and right margins of 0, a top margin of 5 and a bottom
			// margin of 20 points.
			iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4,0, 0, 5, 20);
			// FileMode.Create overwrites any existing file, and the writer must be attached before
			// Open is called.
			PdfWriter.GetInstance(document, new FileStream(archivo, FileMode.Create));
			try
			{
				document.Open();
				PageHeader(document);		
				document.Close();
			}
			finally
			{
				// This second close covers the case where PageHeader throws, so the writer still
				// finishes and releases the file.
				document.Close();
			}
		}

	}
}
