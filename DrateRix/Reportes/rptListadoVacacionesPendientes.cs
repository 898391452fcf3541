/*
 * Builds a PDF listing of pending vacation days per worker, grouped by business unit and then by
 * cost center. CreateReport walks table 0 of DataSource in row order and prints a group header
 * whenever the unit or center name differs from the previous row, so the rows must arrive sorted
 * by unit, center and worker. Each worker gets one detail line, and running Totales for the
 * current center and unit are printed and reset by MakeGroupFooter. PageHeader repeats the company
 * block and column titles on every new page. RowPrinted counts the lines written since the last
 * page break.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.IO;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;

namespace DrateRix.Reportes
{
	/// <summary>
	/// Genera el listado de vacaciones pendientes en formato PDF.
	/// </summary>
	public class rptListadoVacacionesPendientes
	{
		#region Atributos

		//Atributos estaticos
		private const int MAX_ROW_PAGE = 68;

		// Fields
		Font fntTblDetail = FontFactory.GetFont("Helvetica",7,Font.NORMAL);
		/// <summary>
		/// Footer and table-header lines use bold 7 pt Helvetica, and the title block uses 6 pt,
		/// with 10 pt for the report name.
		/// </summary>
		Font fntTblFooter = FontFactory.GetFont("Helvetica",7,Font.BOLD);
		Font fntTblHeader = FontFactory.GetFont("Helvetica",7,Font.BOLD);
		Font fntTitle = FontFactory.GetFont("Helvetica",6,Font.BOLD);
		Font fntTitleTbl = FontFactory.GetFont("Helvetica",6,Font.BOLD);
		Font font_title = FontFactory.GetFont("Helvetica",10,Font.BOLD);

		//Atributos privados
		private int RowPrinted = 0;
		/// <summary>
		/// Every row of this set is cast to the typed vacation row, so it must be a
		/// DSListadoVacacionesPendientes.
		/// </summary>
		private DataSet _dataSource;
		private DSEmpresa _dataSourceEmpresa;
		private DSEmpresaGeneral _dataSourceEmpresaGeneral;
		private string _fileOut;

		#endregion

		#region Propiedades

		/// <summary>
		/// CreateReport also casts this whole set to DSListadoVacacionesPendientes when it passes
		/// it to MakeDetail, so any other DataSet type fails there.
		/// </summary>
		public DataSet DataSource
		{
			get{ return this._dataSource; }
			set{ this._dataSource = value;}
		}

		public DSEmpresa DataSourceEmpresa
		{
			get{ return this._dataSourceEmpresa; }
			set{ this._dataSourceEmpresa = value;}
		}

		public DSEmpresaGeneral DataSourceEmpresaGeneral
		{
			get{ return this._dataSourceEmpresaGeneral; }
			set{ this._dataSourceEmpresaGeneral = value;}
		}

		public string FileOut
		{
			get{ return _fileOut; }
			set{ _fileOut = value;}
		}

		#endregion

		#region Constructores

		public rptListadoVacacionesPendientes()
		{
		}

		#endregion

		#region Metodos privados

		/// <summary>
		/// Called once before the first row, after every unit change and after each forced page
		/// break. It reads row 0 of both company sets and of the comuna lookup, so each must hold
		/// at least one row or indexing throws.
		/// </summary>
		private void PageHeader(Document document)
		{
			DSEmpresa.EmpresaRow wDTEmpresa = (DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0];
			DSEmpresaGeneral.EmpresaGeneralRow wDTEmpresaGeneral = (DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];

			//Obtengo el nombre de la comuna asociada a la ciudada
			Controller control	= Controller.GetInstance();
			DSComuna wDSComuna	= control.GetComuna(wDTEmpresa.Comuna);
			DSComuna.ComunaRow wDTComunaEmpresa = (DSComuna.ComunaRow)wDSComuna.Comuna.Rows[0];

			//Encabezado Empresa
			PdfPTable tablaFechas = new PdfPTable(4);
			// The four widths add up to 100 and act as column shares within 98% of the page width.
			tablaFechas.DefaultCell.Padding =  1; 
			tablaFechas.DefaultCell.Border = Rectangle.NO_BORDER;
			float[] widthsFechas = new float[] {30, 50, 5, 15};
			tablaFechas.SetTotalWidth(widthsFechas);
			tablaFechas.WidthPercentage = 98; 

			// The 24 cells fill six rows of four. They hold the company name, then the RUT with
			// the centered title and the date, then the time, the user and the page number in the
			// last column, and finally a blank spacer row.
			tablaFechas.AddCell(new Phrase(wDTEmpresa.RazonSocial,fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitleTbl));
			tablaFechas.AddCell(new Phrase(" ",fntTitleTbl));
			tablaFechas.AddCell(new Phrase(wDTEmpresaGeneral.Rut + "-" + wDTEmpresaGeneral.Digito,fntTitle));
			// Only the title cell is centered. Alignment is set back to left right after it so the
			// remaining cells stay left-aligned.
			tablaFechas.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
			tablaFechas.AddCell(new Phrase("LISTADO DE VACACIONES",font_title));
			tablaFechas.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase("Fecha  : " + DateTime.Now.ToShortDateString(),fntTitle));
			tablaFechas.AddCell(new Phrase("",fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase("Hora   : " + DateTime.Now.ToShortTimeString(),fntTitle));
			tablaFechas.AddCell(new Phrase("",fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase("Usuario: Usuario01",fntTitle));
			tablaFechas.AddCell(new Phrase("",fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase("Página : " + document.PageNumber,fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			tablaFechas.AddCell(new Phrase(" ",fntTitle));
			document.Add(tablaFechas);

			//Columnas a imprimir
			PdfPTable table = new PdfPTable(13); 
			// The 13 widths add up to 100 and are repeated in MakeDetail and MakeGroupFooter, so
			// the columns stay in step across all three.
			table.DefaultCell.Padding =  1;
			float[] widths = new float[] {7, 23, 7, 6, 5, 7, 7, 7, 7, 7, 5, 5, 7};

			table.SetTotalWidth(widths);
			table.WidthPercentage = 98; 

			//Cabecera del informe
			table.DefaultCell.BorderWidth = 0.5f;
			// The first header row has no bottom border and the second has no top border. This
			// makes each two-line title, such as Fecha over Ingreso, read as one boxed cell.
			table.DefaultCell.BorderWidthBottom = 0f;
			table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;

			// PadRight only lengthens shorter labels, so "Fecha" padded to 3 stays unchanged.
			table.AddCell(new Phrase("R.U.T.".PadRight(7,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("Nombre".PadRight(30,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase("Fecha".PadRight(3,Char.Parse(" ")),fntTitleTbl));
			table.AddCell(new Phrase(" ",fntTitleTbl));
			table.AddCell(new Phrase(" ",fntTitleTbl));
			table.AddCell(new Phrase("Fecha",fntTitleTbl));
			// The "Fecha última vacación" title spans columns 7 to 9, so row one still totals 6 +
			// 3 + 4 = 13 cells.
			table.DefaultCell.Colspan = 3;
			table.AddCell(new Phrase("Fecha última vacación",fntTitleTbl));
			table.DefaultCell.Colspan = 1;
			table.AddCell(new Phrase(" ",fntTitleTbl));
			table.AddCell(new Phrase(" ",fntTitleTbl));
			table.AddCell(new Phrase(" ",fntTitleTbl));
			table.AddCell(new Phrase(" ",fntTitleTbl));

			table.DefaultCell.BorderWidthBottom = 0.5f;
			table.DefaultCell.BorderWidthTop = 0;
			table.AddCell(new Phrase("",fntTitleTbl));
			table.AddCell(new Phrase("",fntTitleTbl));
			table.AddCell(new Phrase("Ingreso",fntTitleTbl));
			table.AddCell(new Phrase("Contrato",fntTitleTbl));
			table.AddCell(new Phrase("Sueldo",fntTitleTbl));
			table.AddCell(new Phrase("Término",fntTitleTbl));

			// Desde, Hasta and Días get a top border that separates them from the spanning title
			// above.
			table.DefaultCell.BorderWidthTop = 0.5f;
			table.AddCell(new Phrase("Desde",fntTitleTbl));
			table.AddCell(new Phrase("Hasta",fntTitleTbl));
			table.AddCell(new Phrase("Días",fntTitleTbl));
			table.DefaultCell.BorderWidthTop = 0;
			table.AddCell(new Phrase("Anterior",fntTitleTbl));
			// The year titles come from the clock at print time. For example, a run during 2024
			// labels the columns 2023 and 2024, with AnoAnt2 shown under "Anterior".
			table.AddCell(new Phrase(((DateTime.Now.Year)-1).ToString(),fntTitleTbl));
			table.AddCell(new Phrase(DateTime.Now.Year.ToString(),fntTitleTbl));
			table.AddCell(new Phrase("Total",fntTitleTbl));
			// This marks the first row as the table's header row.
			table.HeaderRows = 1;

			table.DefaultCell.BorderWidth = 0;

			document.Add(table); 
	
		}

		/// <summary>
		/// Writes one line per worker. The Días column shows only the given row's value, while the
		/// four balance columns are sums taken over every row in table 0 with the same
		/// IdTrabajador.
		/// </summary>
		private void MakeDetail(Document document,DSListadoVacacionesPendientes ds, DSListadoVacacionesPendientes.ListadoVacacionesPendientesRow wDR,string idTrabajador)
		{
			//Tabla para creacion del detalle
			PdfPTable table = new PdfPTable(13); 
			table.DefaultCell.Padding =  1; 

			float[] widths = new float[] {7, 23, 7, 6, 5, 7, 7, 7, 7, 7, 5, 5, 7};
			table.SetTotalWidth(widths);
			table.WidthPercentage = 98; 

			//Cabecera del informe
			table.DefaultCell.BorderWidth = 0.5f;
			table.DefaultCell.BorderWidthBottom = 0f;
			table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;

			table.DefaultCell.BorderWidthTop = 0;
			table.DefaultCell.BorderWidthLeft = 0;
			table.DefaultCell.BorderWidthRight = 0;
			table.DefaultCell.BorderWidthBottom = 0;
			table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
			table.AddCell(new Phrase(wDR.Rut.ToString() + "-" + wDR.Digito, fntTblDetail));
			string nombre="";
			// Names are cut to 25 characters so they fit the 23% name column.
			if(wDR.Nombre.Length > 25)
				nombre=wDR.Nombre.Substring(0,25);
			else
				nombre=wDR.Nombre;
			table.AddCell(new Phrase(nombre, fntTblDetail));
			//Fecha de ingreso
			if(!wDR.IsFechaIngNull() && wDR.FechaIng!=(DateTime.Parse("30/12/1899")))
				table.AddCell(new Phrase(wDR.FechaIng.ToShortDateString(), fntTblDetail));
			else
				table.AddCell(new Phrase(" ", fntTblDetail));

			table.AddCell(new Phrase(wDR.TipoContrato, fntTblDetail));
			table.AddCell(new Phrase(wDR.CalculoSueldo, fntTblDetail));

			// The 30/12/1899 date, like a null, prints as a blank cell. The string is parsed with
			// the current culture each time it is compared.
			if(!wDR.IsFechaTerminoNull() && wDR.FechaTermino!=(DateTime.Parse("30/12/1899")))
				table.AddCell(new Phrase(wDR.FechaTermino.ToShortDateString(), fntTblDetail));
			else
				table.AddCell(new Phrase(" ", fntTblDetail));
			
			if(!wDR.IsFecha_desdeNull() && wDR.Fecha_desde!=(DateTime.Parse("30/12/1899")))
				table.AddCell(new Phrase(wDR.Fecha_desde.ToShortDateString(), fntTblDetail)); 
			else
				table.AddCell(new Phrase(" ", fntTblDetail));
			
			if(!wDR.IsFecha_hastaNull() && wDR.Fecha_hasta!=(DateTime.Parse("30/12/1899")))
				table.AddCell(new Phrase(wDR.Fecha_hasta.ToShortDateString(), fntTblDetail));
			else
				table.AddCell(new Phrase("", fntTblDetail));
			
			// Negative day counts print as a blank. Zero prints as "0" because the last digit of
			// "##,0" is mandatory.
			if(wDR.Cant_dias>-1)
				table.AddCell(new Phrase(wDR.Cant_dias.ToString("##,0"), fntTblDetail));
			else
				table.AddCell(new Phrase(" ", fntTblDetail));

			// Compute sums the column over the filtered rows and is cast to double. With the "N"
			// format, 1.5 prints as "1.50" using the culture's separators.
			table.AddCell(new Phrase(((double)(ds.Tables[0].Compute("SUM(AnoAnt2)","IdTrabajador='" + idTrabajador + "'"))).ToString("N"), this.fntTblDetail));
			table.AddCell(new Phrase(((double)(ds.Tables[0].Compute("SUM(AnoAnt)","IdTrabajador='" + idTrabajador + "'"))).ToString("N"), this.fntTblDetail));
			table.AddCell(new Phrase(((double)(ds.Tables[0].Compute("SUM(AnoAct)","IdTrabajador='" + idTrabajador + "'"))).ToString("N"), this.fntTblDetail));
			// For example, AnoAct 7.5, AnoAnt 15 and AnoAnt2 1.5 give a Total of 24.00 for the
			// worker.
			table.AddCell(new Phrase(((double)(ds.Tables[0].Compute("SUM(AnoAct) + SUM(AnoAnt) + SUM(AnoAnt2)","IdTrabajador='" + idTrabajador + "'"))).ToString("N"), this.fntTblDetail));
			document.Add(table); 

			// Each detail, group header and group footer counts as one line toward MAX_ROW_PAGE.
			// The page header does not count.
			RowPrinted++;
		}

		/// <summary>
		/// The text passed in carries its own leading spaces, which indent center headers more than
		/// unit headers.
		/// </summary>
		public void MakeGroupHeader(Document document,string Texto)
		{
			PdfPTable table = new PdfPTable(1); 

			table.DefaultCell.BorderWidthTop = 0;
			table.DefaultCell.BorderWidthLeft = 0;
			table.DefaultCell.BorderWidthRight = 0;
			table.DefaultCell.BorderWidthBottom = 0;
			float[] widths = new float[] {100};
			table.SetTotalWidth(widths);
			table.WidthPercentage = 95; 
			table.AddCell(new Phrase(Texto, fntTblHeader));
			document.Add(table); 
			RowPrinted++;
		}

		/// <summary>
		/// Prints the totals accumulated in wDRTotales under the label "TOTAL" plus the name. It
		/// then replaces the caller's object through ref, so the next group starts from zero.
		/// </summary>
		private void MakeGroupFooter(Document document,DSListadoVacacionesPendientes ds,string FieldNombre, ref Totales wDRTotales)
		{
			PdfPTable table = new PdfPTable(13); 

			float[] widths = new float[] {7, 23, 7, 6, 5, 7, 7, 7, 7, 7, 5, 5, 7};

			table.SetTotalWidth(widths);
			table.WidthPercentage = 95; 

			table.DefaultCell.BorderWidth = 0;
			table.DefaultCell.BorderWidthTop = 0.5f;
			table.DefaultCell.BorderWidthLeft = 0;
			table.DefaultCell.BorderWidthRight = 0;
			table.DefaultCell.BorderWidthBottom = 0.5f;
			table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
			// The label spans the first 8 columns, so the five totals land under Días, Anterior,
			// the two year columns and Total.
			table.DefaultCell.Colspan = 8;
			table.AddCell(new Phrase("TOTAL " + FieldNombre, fntTblFooter));
			table.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
			table.DefaultCell.Colspan = 1;
			// This Días total is the sum of each row's Cant_dias, with negatives counted as zero
			// by CreateReport.
			table.AddCell(new Phrase(wDRTotales.Cant_dias.ToString("N"), fntTblFooter));
			table.AddCell(new Phrase(wDRTotales.AnoAnt2.ToString("N"), fntTblFooter));
			table.AddCell(new Phrase(wDRTotales.AnoAnt.ToString("N"), fntTblFooter));
			table.AddCell(new Phrase(wDRTotales.AnoAct.ToString("N"), fntTblFooter));
			table.AddCell(new Phrase((wDRTotales.AnoAct+wDRTotales.AnoAnt+wDRTotales.AnoAnt2).ToString("N"), fntTblFooter));

			table.DefaultCell.BorderWidthBottom = 0.5f;
			document.Add(table); 
			
			// The reset has to happen here because CreateReport never clears the accumulators
			// itself.
			wDRTotales= new Totales();
			RowPrinted++;
		}

		#endregion

		#region Metodos Publicos

		/// <summary>
		/// Requires FileOut, DataSource and both company sets to be set first. With no data rows
		/// the PDF still gets one page header and nothing else.
		/// </summary>
		public void CreateReport()
		{
			//file   
			String m_strPath = _fileOut;
			//document
			Document documentPDF = new Document(PageSize.A4,0,0,5,20);

			// FileMode.Create overwrites any existing file at FileOut.
			PdfWriter wri = PdfWriter.GetInstance(documentPDF, new FileStream(m_strPath, FileMode.Create)); 
			
			documentPDF.Open();
			// The header is printed before the loop, so the first unit needs no page break.
			this.PageHeader(documentPDF);
			//Variables para cortes de control
			string Unidad		="";
			// CentroS and UnidadS hold the next row's center and unit, looked up ahead so footers
			// can be printed before the break is reached.
			string Centro		="";
			string CentroS	="";
			string UnidadS	="";
			string IdTrabajadorAnt		="";

			// counter is the index of the current row and drives both the look-ahead and the
			// last-row test.
			int counter=0;
			//Objetos usados para totalizar
			Totales wDRTotalesCen = new Totales();
			// The unit accumulator keeps adding across centers. It is only reset when the unit
			// footer prints.
			Totales wDRTotalesUni= new Totales();

			// Worked example with rows (U1,C1), (U1,C2), (U2,C3). Row 0 prints the U1 and C1
			// headers, then the C1 footer. Row 1 prints C2 and then the footers for C2 and U1. Row
			// 2 starts a new page, prints the U2 and C3 headers, and ends with the C3 and U2
			// footers.
			foreach(DSListadoVacacionesPendientes.ListadoVacacionesPendientesRow wDR in DataSource.Tables[0].Rows)
			{
				//Corte Unidad
				if(wDR.NombreUni!=Unidad)
				{
					// Only a unit change after the first one starts a new page. RowPrinted is
					// cleared there to match the fresh page.
					if(Unidad!="")
					{
						documentPDF.NewPage();
						RowPrinted = 0;
						this.PageHeader(documentPDF);
					}
					this.MakeGroupHeader(documentPDF ,"  U. N. :" + wDR.NombreUni);
					Unidad=wDR.NombreUni;
					// Clearing Centro makes the next test reprint the center header under every
					// new unit, even when the center name repeats.
					Centro="";//Forzar cambio centro asociado
				}

				//Corte Centro
				if(wDR.NombreCen!=Centro)
				{
					// A center change inside the same unit adds a header without a page break.
					this.MakeGroupHeader(documentPDF ,"        C. C. :" + wDR.NombreCen);
					Centro=wDR.NombreCen;
				}

				//Sumando lso datos del trabajador
				if(IdTrabajadorAnt!=wDR.IdTrabajador)
				{
					// Several consecutive rows for one worker yield a single detail line, but each
					// of them still adds to the center and unit totals below.
					this.MakeDetail(documentPDF,(DSListadoVacacionesPendientes)DataSource,wDR,wDR.IdTrabajador);
					IdTrabajadorAnt = wDR.IdTrabajador;
				}
				//Sumando totales de Centro
				wDRTotalesCen.Cant_dias	= wDRTotalesCen.Cant_dias	+ (wDR.Cant_dias < 0 ? 0 : wDR.Cant_dias);
				// The year balances are added as they are, while negative day counts are clamped
				// to zero in the line above.
				wDRTotalesCen.AnoAct		= wDRTotalesCen.AnoAct		+ wDR.AnoAct;
				wDRTotalesCen.AnoAnt		= wDRTotalesCen.AnoAnt		+ wDR.AnoAnt;
				wDRTotalesCen.AnoAnt2		= wDRTotalesCen.AnoAnt2	+ wDR.AnoAnt2;

				//Sumando totales de Unidad
				wDRTotalesUni.Cant_dias	= wDRTotalesUni.Cant_dias	+ (wDR.Cant_dias < 0 ? 0 : wDR.Cant_dias);
				// These are the same additions as for the center, kept separately so the unit
				// footer covers all of its centers.
				wDRTotalesUni.AnoAct		= wDRTotalesUni.AnoAct	+ wDR.AnoAct;
				wDRTotalesUni.AnoAnt		= wDRTotalesUni.AnoAnt	+ wDR.AnoAnt;
				wDRTotalesUni.AnoAnt2		= wDRTotalesUni.AnoAnt2	+ wDR.AnoAnt2;

				//Logicas para saber si hay cambios de corte en el registro siguiente
				if(counter< DataSource.Tables[0].Rows.Count-1)
				{
					// On the last row this lookup is skipped and the previous values remain. The
					// footer tests below guard on counter before relying on them.
					CentroS=((DSListadoVacacionesPendientes.ListadoVacacionesPendientesRow)this.DataSource.Tables[0].Rows[counter+1]).NombreCen;
					UnidadS=((DSListadoVacacionesPendientes.ListadoVacacionesPendientesRow)this.DataSource.Tables[0].Rows[counter+1]).NombreUni;
				}

				//Finalmente, si no es el ultimo registro y el centro del siguiente cambia sin cambiar
				//la unidad implica que debo imprimir el footer del grupo de centros de costo
				if(counter<DataSource.Tables[0].Rows.Count-1 && Unidad==UnidadS && Centro!=CentroS)
						this.MakeGroupFooter(documentPDF,(DSListadoVacacionesPendientes)this.DataSource,wDR.NombreCen,ref wDRTotalesCen);

				//Finalmente, si es el ultimo registro o si al imprimir el campo del siguiente esta
				//cambiara implica que debo imprimir el footer del grupo de unidades de negocio
				if(counter==DataSource.Tables[0].Rows.Count-1 || Unidad!=UnidadS)
				{
					// When the unit ends, the open center is closed first so its footer comes
					// before the unit footer.
					this.MakeGroupFooter(documentPDF,(DSListadoVacacionesPendientes)this.DataSource,wDR.NombreCen,ref wDRTotalesCen);
					this.MakeGroupFooter(documentPDF,(DSListadoVacacionesPendientes)this.DataSource,wDR.NombreUni,ref wDRTotalesUni);
				}
				//incremento el contador de filas recorridas
				counter++;

				//Quiebre de la hoja si supero la cantidad maxima de filas a imprimir en una hoja
				if (RowPrinted >= MAX_ROW_PAGE)
				{
					// The line limit is only checked after a whole data row is handled, so footers
					// printed in that step can push a page a few lines past 68.
					documentPDF.NewPage();
					RowPrinted = 0;
					this.PageHeader(documentPDF);
				}
			
			}
			//cerrar el documento
			documentPDF.Close();
		}

		#endregion

		#region Totales

		/// <summary>
		/// A plain accumulator whose four values start at zero. CreateReport adds to it row by row
		/// and MakeGroupFooter prints it and replaces it.
		/// </summary>
		public class Totales
		{
			#region Atributos
			/// <summary>
			/// Cant_dias is stored as a double so it can be summed and formatted with "N" like the
			/// year balances.
			/// </summary>
			private double _cantDias;
			private double _anoAct;
			private double _anoAnt;
			private double _anoAnt2;

			#endregion

			#region Constructor
			public Totales()
			{
			}

			#endregion

			#region Propiedades

			public double Cant_dias
			{
				get{return _cantDias;}
				set{_cantDias=value;}
			}
			public double AnoAct
			{
				get{return _anoAct;}
				set{_anoAct=value;}
			}
			public double AnoAnt
			{
				get{return _anoAnt;}
				set{_anoAnt=value;}
			}
			public double AnoAnt2
			{
				get{return _anoAnt2;}
				set{_anoAnt2=value;}
			}
		
			#endregion
		}
		#endregion
	}
}
