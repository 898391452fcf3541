/*
 * Writes one worker's record card as an A4 PDF by stacking iTextSharp tables. The tables cover
 * personal, corporate, pay, date, family, bank account, pension, unemployment insurance, voluntary
 * savings and health data. The worker comes from the first row of DataSourceTrabajador. Names and
 * codes for commune, city, position, business unit, union, schedule, accounts, AFPs, APV
 * institutions and Isapre are fetched through the shared Controller instance, keyed by that row's
 * ids and mostly by its Mes and the Ano property. A caller sets DataSourceTrabajador, Ano and
 * FileOut and then calls CreateReport. CreateReport opens the document, lets PageHeader add every
 * section in page order, and closes the document in a finally block, so lookup errors reach the
 * caller after the file is closed.
 */
using System;
using System.Data;
using System.IO;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Remuneraciones;
using Remuneraciones.EventsController;
using Remuneraciones.DataSetFT;


namespace DrateRix.Reportes
{
	/// <summary>
	/// Report builder whose settable properties are its inputs. The worker dataset, the year and
	/// the output path must be assigned before CreateReport is called, because PageHeader reads
	/// them directly without checks.
	/// </summary>
	public class rptFichaTrabajador
	{
		private DataSet _dataSource;
		public DataSet DataSource
		{
			get{ return _dataSource; }
			set{ _dataSource = value; }			
		}

		/// <summary>
		/// Worker dataset. PageHeader casts row 0 of table 0 to DSTrabajador.TrabajadorRow, so the
		/// first table must be that typed table and hold at least one row. Otherwise the index or
		/// the cast throws before any content is added.
		/// </summary>
		private DataSet _dataSourceTrabajador;
		public DataSet DataSourceTrabajador
		{
			get{ return _dataSourceTrabajador; }
			set{ _dataSourceTrabajador = value; }
		}

		private DSEmpresa _dataSourceEmpresa;
		public Remuneraciones.DataSetFT.DSEmpresa DataSourceEmpresa
		{
			get{ return _dataSourceEmpresa; }
			set{ _dataSourceEmpresa = value; }
		}


		private DSEmpresaGeneral _dataSourceEmpresaGeneral;
		public Remuneraciones.DataSetFT.DSEmpresaGeneral DataSourceEmpresaGeneral
		{
			get{ return _dataSourceEmpresaGeneral; }
			set{ _dataSourceEmpresaGeneral = value; }
		}


		/// <summary>
		/// Path of the PDF. CreateReport opens it with FileMode.Create, so a file already at that
		/// path is truncated and overwritten.
		/// </summary>
		private string _fileOut;
		public string FileOut
		{
			get{ return _fileOut; }
			set{ _fileOut = value; }			
		}

		/// <summary>
		/// Report year. Together with the worker row's Mes, it is passed to the cargo, union,
		/// schedule, account, AFP, APV and Isapre lookups, so those sections show the data valid
		/// for that month and year.
		/// </summary>
		private int _ano;
		public int Ano
		{
			get{ return _ano;}
			set{ _ano = value;}
		}

	
		/// <summary>
		/// Fonts shared by every table. All are 8-point Helvetica, normal for data cells and bold
		/// for labels and headers, except font_title, a 12-point bold used only for the report
		/// title.
		/// </summary>
		iTextSharp.text.Font fntTblDetail = FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.NORMAL);
		iTextSharp.text.Font fntTblFooter = FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.BOLD);
		iTextSharp.text.Font fntTblHeader = FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.BOLD);
		iTextSharp.text.Font fntTitle = FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.BOLD);
		iTextSharp.text.Font fntTitleTbl = FontFactory.GetFont("Helvetica", 8, iTextSharp.text.Font.BOLD);
		iTextSharp.text.Font font_title = FontFactory.GetFont("Helvetica", 12, iTextSharp.text.Font.BOLD);

		/// <summary>
		/// Labels looked up directly by the worker's EstadoCivil code, so codes 0 to 3 map to these
		/// four entries in order. Any other value, negative or above 3, throws
		/// IndexOutOfRangeException while the personal section is being built.
		/// </summary>
		string[] aEstadoCivil = {"Soltero(a)","Casado(a)","Viudo(a)","Divorciado(a)"};

		public rptFichaTrabajador()
		{
		}

		/// <summary>
		/// Builds the whole report body inside a document that is already open. It creates one
		/// table per section, fills it, passes it to document.Add and then reuses the same variable
		/// for the next section, so the order of the code is the order on the page. Several
		/// controller lookups are wrapped so a failure surfaces as an Exception with a
		/// section-specific message. Others are not wrapped and let their original exception
		/// escape.
		/// </summary>
		private void PageHeader(Document document)
		{
			//Se obtienen los datos del trabajador

			Controller oController = Controller.GetInstance();
			
			// Only the first worker row is read. Every later field access and lookup key comes
			// from this row.
			DSTrabajador.TrabajadorRow rowTrabajador = (DSTrabajador.TrabajadorRow) _dataSourceTrabajador.Tables[0].Rows[0];
			// Commune lookup by the worker's IdComuna. When it returns no rows, both the commune
			// and city cells are printed empty.
			DSComuna dsComuna = oController.GetComuna(rowTrabajador.IdComuna);

			string shNomComuna = "";
			string shNomCiudad = "";

			if(dsComuna .Comuna.Rows.Count > 0)
			{
				shNomComuna = ((DSComuna.ComunaRow)dsComuna.Comuna.Rows[0]).NomComuna;
				// The city is found through the commune's Cod_Ciudad and read from row 0 of the
				// result without a count check. A commune whose city returns no rows throws here.
				shNomCiudad = ((DSCiudad.CiudadRow)oController.GetCiudad(((DSComuna.ComunaRow)dsComuna.Comuna.Rows[0]).Cod_Ciudad).Tables[0].Rows[0]).NomCiudad;
			}


			#region "Logo y Datos de la empresa"	
			// Four equal columns filled left to right, row by row. Each AddCell copies the
			// DefaultCell settings of that moment (padding, border, colspan, alignment,
			// background), so changing DefaultCell only affects cells added afterwards.
			PdfPTable headertbl = new PdfPTable(4);
			headertbl.DefaultCell.Padding = 1;
			headertbl.DefaultCell.Border = Rectangle.NO_BORDER;
			float[] widths = {25,25,25,25};
			// The array sets the relative column widths. Because the width is not locked,
			// WidthPercentage decides the real width: each of the four columns gets a quarter of
			// 90 percent of the page width.
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;
			
			// Blank spacer cells with no border. These thirteen cells fill three complete rows of
			// four and occupy the first column of the fourth row, which the title cells below
			// complete.
			headertbl.AddCell(new Phrase(" ",fntTitle));
			headertbl.AddCell(new Phrase(" ",fntTitle));
			headertbl.AddCell(new Phrase(" ",fntTitleTbl));
			headertbl.AddCell(new Phrase(" ",fntTitleTbl));

			headertbl.AddCell(new Phrase(" ",fntTitle));
			headertbl.AddCell(new Phrase(" ",fntTitle));
			headertbl.AddCell(new Phrase(" ",fntTitleTbl));
			headertbl.AddCell(new Phrase(" ",fntTitleTbl));

					
			headertbl.AddCell(new Phrase(" ",fntTitle));
			headertbl.AddCell(new Phrase(" ",fntTitle));
			headertbl.AddCell(new Phrase(" ",fntTitleTbl));
			headertbl.AddCell(new Phrase(" ",fntTitleTbl));

			headertbl.AddCell(new Phrase(" ",fntTitle));
			#endregion 

			#region "Titulo"
			headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

			// The title spans columns two and three of the fourth row. With one blank cell before
			// it and one after, 1 + 2 + 1 = 4, so the row closes exactly and the title sits
			// centered.
			headertbl.DefaultCell.Colspan = 2;
			headertbl.AddCell(new Phrase(" FICHA DEL TRABAJADOR ",font_title));
			headertbl.AddCell(new Phrase(" ",fntTitle));


			// Two more full rows of four blank cells leave space between the title and the data
			// boxes.
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase(" ",fntTitle));
			headertbl.AddCell(new Phrase(" ",fntTitle));
			headertbl.AddCell(new Phrase(" ",fntTitleTbl));
			headertbl.AddCell(new Phrase(" ",fntTitleTbl));

			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase(" ",fntTitle));
			headertbl.AddCell(new Phrase(" ",fntTitle));
			headertbl.AddCell(new Phrase(" ",fntTitleTbl));
			headertbl.AddCell(new Phrase(" ",fntTitleTbl));
			#endregion 

			#region "Datos Personales"

			// From here on, every cell added gets a 0.5-point width on all four sides, unlike the
			// borderless spacer cells above.
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;


			// Section headings span all four columns on a light gray background. The background is
			// switched back to white right after, so the data cells that follow are not shaded.
			headertbl.DefaultCell.Colspan = 4;
			headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
			headertbl.AddCell(new Phrase("Datos Personales",fntTitle));
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;

			
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Código",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.IdTrabajador,fntTblDetail));
			headertbl.AddCell(new Phrase("RUT/Pasaporte",fntTitle));
			// Format "##,0" groups digits using the current culture's separator. For example, Rut
			// 12345678 with Dv 5 prints as 12,345,678-5 under a comma-grouping culture.
			headertbl.AddCell(new Phrase(rowTrabajador.Rut.ToString("##,0") + "-" + rowTrabajador.Dv,fntTblDetail));

			// The label takes one column and the full name takes three, so this row also totals
			// four cells. The name parts are joined with single spaces.
			headertbl.AddCell(new Phrase("Nombre Completo",fntTitle));
			headertbl.DefaultCell.Colspan = 3;	
			headertbl.AddCell(new Phrase(rowTrabajador.Nombre + " " + rowTrabajador.Paterno + " "+ rowTrabajador.Materno,fntTblDetail));
			
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Estado Civil",fntTitle));
			// Direct array index by EstadoCivil; the range rule is described at the array.
			headertbl.AddCell(new Phrase(aEstadoCivil[rowTrabajador.EstadoCivil],fntTblDetail));
			headertbl.AddCell(new Phrase("Sexo",fntTitle));
			// Sexo true prints Masculino and false prints Femenino.
			headertbl.AddCell(new Phrase(rowTrabajador.Sexo ? "Masculino" : "Femenino",fntTblDetail));

			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Dirección",fntTitle));			
			headertbl.AddCell(new Phrase(rowTrabajador.Direccion,fntTblDetail));
			headertbl.AddCell(new Phrase("Mail",fntTitle));			
			headertbl.AddCell(new Phrase(rowTrabajador.Mail,fntTblDetail));

			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Comuna",fntTitle));
			headertbl.AddCell(new Phrase(shNomComuna,fntTblDetail));	
			headertbl.AddCell(new Phrase("Ciudad",fntTitle));			
			headertbl.AddCell(new Phrase(shNomCiudad,fntTblDetail));	

			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Pais Origen",fntTitle));
			// The country cell is blank when idPais is DB null or equals Int32.MinValue. Otherwise
			// the numeric id is printed as is, not a country name.
			headertbl.AddCell(new Phrase(rowTrabajador.IsidPaisNull() || rowTrabajador.idPais == Int32.MinValue ? "" : rowTrabajador.idPais.ToString(),fntTblDetail));
			headertbl.AddCell(new Phrase("Es Extranjero",fntTitle));
			// SI is printed only when idPais is DB null. A row holding Int32.MinValue therefore
			// shows a blank country together with NO.
			headertbl.AddCell(new Phrase(rowTrabajador.IsidPaisNull() ? "SI" : "NO",fntTblDetail));
						
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Teléfono",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.Telefono.ToString(),fntTblDetail));
			headertbl.AddCell(new Phrase("Profesión",fntTitle));						
			headertbl.AddCell(new Phrase(rowTrabajador.Profesion,fntTblDetail));						

			
			//Datos
			headertbl.DefaultCell.Colspan = 4;
			headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
			headertbl.AddCell(new Phrase("Datos Corporativos",fntTitle));

			string sTipoSueldo = "";
			// TipoSueldo is matched against four EnuTiposSueldos members. A code matching none of
			// them leaves the cell empty.
			switch(rowTrabajador.TipoSueldo)
			{
				case (int)EnuTiposSueldos.SueldoNormal:
					sTipoSueldo = "Dependiente";
					break;
				case (int)EnuTiposSueldos.SueldoEmpresarial:
					sTipoSueldo = "Sueldo Empresarial";
					break;
				case (int)EnuTiposSueldos.CasaParticular:
					sTipoSueldo = "Casa particular";
					break;
				case (int)EnuTiposSueldos.Jubilado:
					sTipoSueldo = "Jubilado";
					break;
			}

			string sTipoContrato = "";
			// Contract code 1 prints Indefinido and 2 prints A Plazo. Any other code leaves the
			// cell empty.
			switch(rowTrabajador.TipoContrato)
			{
				case 1:
					sTipoContrato = "Indefinido";
					break;
				case 2:
					sTipoContrato = "A Plazo";
					break;
			}

			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Tipo de Trabajador",fntTitle));
			headertbl.AddCell(new Phrase(sTipoSueldo,fntTblDetail));
			headertbl.AddCell(new Phrase("Tipo Contrato",fntTitle));
			headertbl.AddCell(new Phrase(sTipoContrato,fntTblDetail));


			// The first table, holding the spacing, title, personal data and corporate data, is
			// written here before the next table is started.
			document.Add(headertbl);

			#endregion
			//----------------------------------------------------------
			//-------------Cargos, Unidad de Negocio, Sindicatos, Horarios
			//----------------------------------------------------------

			headertbl = new PdfPTable(3);
			// Three columns with proportions 25/10/65 hold a label, a code and a name. Border
			// value 1 is Rectangle.TOP, and the four 0.5 widths set below follow it.
			headertbl.DefaultCell.Padding = 1;
			headertbl.DefaultCell.Border = 1;
			widths = new float[]{25,10,65}; 
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;
			//Datos
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;

			// Any exception inside this block, from the controller call or from building cells, is
			// replaced by a new Exception carrying only the section message; the original is not
			// attached as inner exception. The same pattern is used for the unit, union, schedule,
			// account and AFP lookups below.
			try
			{
				// The position is looked up by the worker's IdNumero and idCargo for the row's Mes
				// and the report year. Only the first returned row is shown.
				DSCargos.CargosDataTable dtCargos = oController.GetCargos(rowTrabajador.IdNumero,rowTrabajador.idCargo,rowTrabajador.Mes,_ano).Cargos;
				
				if(dtCargos.Rows.Count > 0)
				{
					DSCargos.CargosRow row =  dtCargos[0];
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Cargo",fntTitle));
					headertbl.AddCell(new Phrase(row.idCargo,fntTblDetail));
					headertbl.AddCell(new Phrase(row.Nombre,fntTblDetail));
				}
				else
				{
					// With no matching position, a label and two empty cells are still added, so
					// the three-column row is completed.
					headertbl.AddCell(new Phrase("Cargo",fntTitle));
					headertbl.AddCell(new Phrase("",fntTblDetail));
					headertbl.AddCell(new Phrase("",fntTblDetail));
				}
				
			}
			catch
			{
				throw (new Exception("Problemas al obtener el cargo del trabajador"));
			}
			try
			{
				// The business unit lookup uses IdUnidad and IdNumero only, with no month or year,
				// and shows the first row found.
				DSUniNegocio.UniNegocioDataTable dtUniNegocio = oController.GetUniNegocio(rowTrabajador.IdUnidad,rowTrabajador.IdNumero).UniNegocio;
				
				if(dtUniNegocio.Rows.Count > 0)
				{
					DSUniNegocio.UniNegocioRow row =  dtUniNegocio[0];
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Cargo",fntTitle));
					headertbl.AddCell(new Phrase(row.IdUnidad,fntTblDetail));
					headertbl.AddCell(new Phrase(row.Nombre,fntTblDetail));
				}
				else
				{
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Cargo",fntTitle));
					headertbl.AddCell(new Phrase("",fntTblDetail));
					headertbl.AddCell(new Phrase("",fntTblDetail));
				}
			}
			catch
			{
				throw (new Exception("Problemas al obtener la Unidad de Negocio del trabajador"));
			}
			try
			{
				// The union lookup uses idSindicatos, IdNumero, Mes and the year. An empty result
				// gives a label with two blank cells.
				DSSindicatos.SindicatosDataTable dtSindicato = oController.GetSindicato(rowTrabajador.idSindicatos,rowTrabajador.IdNumero,rowTrabajador.Mes,_ano).Sindicatos;
				
				if(dtSindicato.Rows.Count > 0)
				{
					DSSindicatos.SindicatosRow row =  dtSindicato[0];
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Sindicato",fntTitle));
					headertbl.AddCell(new Phrase(row.idSindicatos,fntTblDetail));
					headertbl.AddCell(new Phrase(row.Nombre,fntTblDetail));
				}
				else
				{
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Sindicato",fntTitle));
					headertbl.AddCell(new Phrase("",fntTblDetail));
					headertbl.AddCell(new Phrase("",fntTblDetail));				
				}
			}
			catch
			{
				throw (new Exception("Problemas al obtener el Sindicato del trabajador"));
			}
			try
			{
				// The schedule query runs once to test the row count and again to read row 0, so
				// the controller is asked twice for the same data.
				if(oController.GetHorarios(rowTrabajador.idHorario,rowTrabajador.IdNumero,rowTrabajador.Mes,_ano).Horarios.Rows.Count > 0)
				{
					DSHorarios.HorariosRow row =  oController.GetHorarios(rowTrabajador.idHorario,rowTrabajador.IdNumero,rowTrabajador.Mes,_ano).Horarios[0];
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Horario",fntTitle));
					headertbl.AddCell(new Phrase(row.idHorario,fntTblDetail));
					headertbl.AddCell(new Phrase(row.Nombre,fntTblDetail));
				}
				else
				{
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Horario",fntTitle));
					headertbl.AddCell(new Phrase("",fntTblDetail));
					headertbl.AddCell(new Phrase("",fntTblDetail));
				}
			}
			catch(Exception)
			{
				throw (new Exception("Problemas al obtener el Horario del trabajador"));
			}
			
			// Position, unit, union and schedule are written as one table of four rows of three
			// cells.
			document.Add(headertbl);		

			//----------------------------------------------------------
			//-------------Datos Anexos
			//----------------------------------------------------------


			headertbl = new PdfPTable(4);
			headertbl.DefaultCell.Padding = 1;
			headertbl.DefaultCell.Border = 1;
			widths = new float[]{25,25,25,25}; 
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;
			//Datos
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;
			
			//Datos Anexos
			headertbl.DefaultCell.Colspan = 4;
			headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
			headertbl.AddCell(new Phrase("Datos Anexos",fntTitle));
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;

			// Colspan is reset to 1 before the switch, so every data cell added in this section is
			// single-column.
			headertbl.DefaultCell.Colspan = 1;
			string sModoSueldo = "";
			// The pay mode accepts six EnuModosMonedas members, including Liquido and Euro. An
			// unmatched code prints an empty cell.
			switch( rowTrabajador.ModoSueldo)
			{
				case (int) EnuModosMonedas.Pesos:
					sModoSueldo = "Pesos";
					break;
				case (int) EnuModosMonedas.Liquido:
					sModoSueldo = "Líquido";
					break;
				case (int) EnuModosMonedas.UF:
					sModoSueldo = "UF";
					break;
				case (int) EnuModosMonedas.UTM:
					sModoSueldo = "UTM";
					break;
				case (int) EnuModosMonedas.Dolar:
					sModoSueldo = "Dólar";
					break;
				case (int) EnuModosMonedas.Euro:
					sModoSueldo = "Euro";
					break;
			}
			headertbl.AddCell(new Phrase("Cálculo Sueldo",fntTitle));
			headertbl.AddCell(new Phrase(sModoSueldo,fntTblDetail));
			headertbl.AddCell(new Phrase("Monto Sueldo",fntTitle));
			// "##,0" shows no decimals and rounds any fraction. For example, 1234.6 prints as
			// 1,235 and 450000 prints as 450,000 with comma grouping.
			headertbl.AddCell(new Phrase(rowTrabajador.MontoSueldo.ToString("##,0"),fntTblDetail));

			headertbl.AddCell(new Phrase("Sueldo Base",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.SueldoBase.ToString("##,0"),fntTblDetail));
			headertbl.AddCell(new Phrase("Tipo Sueldo",fntTitle));
			// CalculoSueldo true prints Fijo and false prints Variable.
			headertbl.AddCell(new Phrase(rowTrabajador.CalculoSueldo ? "Fijo" : "Variable",fntTblDetail));
			
			string sTipoGratificacion = "";
			// The five gratuity codes each map to a fixed description. The default branch leaves
			// the cell empty.
			switch(rowTrabajador.TipoGratificacion)
			{
				case (int) EnuTiposGratificacion.TopeLegal:
					sTipoGratificacion = "25 % Gratificación Legal";
					break;
				case (int) EnuTiposGratificacion.Porporcional34:
					sTipoGratificacion = "25 % Gratificación Proporcional Prop. Dias T.";
					break;
				case (int) EnuTiposGratificacion.Proporcional:
					sTipoGratificacion = "25 % Gratificación Proporcional S/Tope";
					break;
				case (int) EnuTiposGratificacion.MesCompleto:
					sTipoGratificacion = "Monto fijo";
					break;
				case (int) EnuTiposGratificacion.SinGratificacion:
					sTipoGratificacion = "No tiene Gratificación";
					break;
				default: break;
			}

			headertbl.AddCell(new Phrase("Tipo Gratificación",fntTitle));
			headertbl.AddCell(new Phrase(sTipoGratificacion,fntTblDetail));
			headertbl.AddCell(new Phrase("Monto Gratificación",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.MontoGratificacion.ToString("##,0"),fntTblDetail));

			headertbl.AddCell(new Phrase("Colación",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.Colacion.ToString("##,0"),fntTblDetail));
			headertbl.AddCell(new Phrase("Movilización",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.Movilizacion.ToString("##,0"),fntTblDetail));

			// The annex table is a heading plus four rows of two label/value pairs each.
			document.Add(headertbl);
			//----------------------------------------------------------
			//-------------Fechas
			//----------------------------------------------------------

			headertbl = new PdfPTable(4);

			// This table and the family table below set neither Padding nor Border, so their cells
			// keep the PdfPTable defaults apart from the 0.5 side widths.
			widths = new float[]{25,25,25,25}; 
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;
			//Datos
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;
			
			headertbl.DefaultCell.Colspan = 4;
			headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
			headertbl.AddCell(new Phrase("Fechas",fntTitle));
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;

			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Fecha Nacimiento",fntTitle));
			// Dates use the current culture's short date pattern ("d"). The hour fields below use
			// the short time pattern ("t"), which drops seconds.
			headertbl.AddCell(new Phrase(rowTrabajador.FecNaci.ToString("d"),fntTblDetail));
			headertbl.AddCell(new Phrase("Fecha Ingreso",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.FecIng.ToString("d"),fntTblDetail));

			headertbl.AddCell(new Phrase("Fecha Reconocimiento",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.FecReconoce.ToString("d"),fntTblDetail));
			headertbl.AddCell(new Phrase("Fecha Término Cont.",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.FechaTermino.ToString("d"),fntTblDetail));

			headertbl.AddCell(new Phrase("Hora Entrada",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.HoraEntrada.ToString("t"),fntTblDetail));
			headertbl.AddCell(new Phrase("Hora Salida",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.HoraSalida.ToString("t"),fntTblDetail));

			headertbl.AddCell(new Phrase("Tiempo Colación",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.TiempoColacion.ToString("t"),fntTblDetail));

			// Two empty cells complete the fourth row. PdfPTable does not render a row left
			// incomplete, so without them the Tiempo Colación pair would not appear.
			headertbl.AddCell(new Phrase("",fntTitle));
			headertbl.AddCell(new Phrase("",fntTblDetail));

			document.Add(headertbl);
			//----------------------------------------------------------
			//-------------Cargas Familiares
			//----------------------------------------------------------

			headertbl = new PdfPTable(4);

			widths = new float[]{25,25,25,25}; 
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;
			//Datos
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;
			
			headertbl.DefaultCell.Colspan = 4;
			headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
			headertbl.AddCell(new Phrase("Cargas Familiares",fntTitle));
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;
			
			// Six label/value pairs fill exactly three rows of four cells.
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Número Cargas",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.Cargas.ToString(),fntTblDetail));

			headertbl.AddCell(new Phrase("Número Inválidez",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.CargasInvalides.ToString(),fntTblDetail));

			headertbl.AddCell(new Phrase("Cargas Maternales",fntTitle));
			// CargasMaternales true prints SI and false prints NO.
			headertbl.AddCell(new Phrase(rowTrabajador.CargasMaternales ? "SI" : "NO",fntTblDetail));
			
			headertbl.AddCell(new Phrase("Tramo",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.TramoCargas.ToString(),fntTblDetail));

			headertbl.AddCell(new Phrase("Número Retroactivas",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.CargasRetroactivas.ToString(),fntTblDetail));
			
			headertbl.AddCell(new Phrase("Monto Retroactivas",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.MontoRetroactivas.ToString("##,0"),fntTblDetail));

			document.Add(headertbl);
			//----------------------------------------------------------
			//-------------Cta Cte
			//----------------------------------------------------------
			DSTrabajadorCtaCte dsTrabajadorCtaCte = new global::Remuneraciones.DataSetFT.DSTrabajadorCtaCte();
			try
			{
				// Accounts are fetched by IdNumero, Mes, IdTrabajador and the year. On success the
				// empty dataset created just above is replaced by the result. On failure only the
				// account message reaches the caller.
				dsTrabajadorCtaCte = oController.GetTrabajadorCtasCtes(rowTrabajador.IdNumero,rowTrabajador.Mes,rowTrabajador.IdTrabajador,_ano);
			}
			catch(Exception)
			{
				throw (new Exception("Problemas al obtener las Cuentas Corrientes del trabajador"));
			}

			// The account section, heading included, is added only when at least one account row
			// exists. Otherwise nothing appears between the family and AFP sections.
			if(dsTrabajadorCtaCte.TrabajadorCtaCte.Rows.Count > 0)
			{
				headertbl = new PdfPTable(4);
            
				widths = new float[]{25,25,25,25}; 
				headertbl.SetTotalWidth(widths); 
				headertbl.WidthPercentage = 90;
				//Datos
				headertbl.DefaultCell.BorderWidthTop = 0.5f;
				headertbl.DefaultCell.BorderWidthLeft = 0.5f;
				headertbl.DefaultCell.BorderWidthRight = 0.5f;	
				headertbl.DefaultCell.BorderWidthBottom = 0.5f;
			
				headertbl.DefaultCell.Colspan = 4;
				headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
				headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
				headertbl.AddCell(new Phrase("Cuentas Corrientes",fntTitle));
				headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;
				
				headertbl.DefaultCell.Colspan = 1;
				headertbl.AddCell(new Phrase("Cta. Cte.",fntTitle));
				headertbl.AddCell(new Phrase("Banco",fntTitle));
				headertbl.AddCell(new Phrase("Tipo",fntTitle));
				headertbl.AddCell(new Phrase("Valor",fntTitle));
				// Each account adds one row of four cells, lined up under the four column headings
				// above.
				foreach (DSTrabajadorCtaCte.TrabajadorCtaCteRow cta in dsTrabajadorCtaCte.TrabajadorCtaCte.Rows )
				{
					headertbl.AddCell(new Phrase(cta.CtaCte,fntTblDetail));
					headertbl.AddCell(new Phrase(cta.Nombre,fntTblDetail));
					// TipoPago 1 prints Porcentaje. Every other value prints Pesos.
					headertbl.AddCell(new Phrase(cta.TipoPago == 1 ? "Porcentaje" : "Pesos",fntTblDetail));
					headertbl.AddCell(new Phrase(cta.ValorPago.ToString("##,0"),fntTblDetail));
				}
				document.Add(headertbl);
			}


			//-------------------------------
			//Afp
			//-------------------------------
			headertbl = new PdfPTable(3);
			headertbl.DefaultCell.Padding = 1;
			headertbl.DefaultCell.Border = 1;
			widths = new float[]{25,10,65}; 
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;
		
			headertbl.DefaultCell.Colspan = 4;
			headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			headertbl.DefaultCell.BackgroundColor = Color.LIGHT_GRAY;
			headertbl.AddCell(new Phrase("Datos de la Afp",fntTitle));
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;

			// Border widths are set after the gray heading, so only the data row below gets the
			// 0.5-point sides.
			headertbl.DefaultCell.Colspan = 1;
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;
			
			try
			{
				// Row 0 is read without a count check. If no AFP matches idAfp for the month and
				// year, the index throws and the catch turns it into the AFP message, so an empty
				// result here stops the report.
				DSAfp.AfpRow rowAfp = oController.GetAfp(rowTrabajador.idAfp,rowTrabajador.Mes,_ano).Afp[0];
				
				headertbl.DefaultCell.Colspan = 1;
				headertbl.AddCell(new Phrase("Afp",fntTitle));
				headertbl.AddCell(new Phrase(rowAfp.idAfp,fntTblDetail));
				headertbl.AddCell(new Phrase(rowAfp.Nombre,fntTblDetail));
				
			}
			catch
			{
				throw (new Exception("Problemas al obtener la AFP del trabajador"));
			}
			
			document.Add(headertbl);
			
			//--------------------------------------------------------
			//----------------Modo Ahorro y Movimientos
			//--------------------------------------------------------

			headertbl = new PdfPTable(4);
			headertbl.DefaultCell.Padding = 1;
			headertbl.DefaultCell.Border = 1;
			widths = new float[]{25,25,25,25}; 
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;
			//Datos
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;

			string sModoAhorro = "";
			// The savings mode accepts Pesos, Porcentaje, UF, UTM and Dolar. Any other code leaves
			// the cell empty.
			switch( rowTrabajador.ModoAhorro)
			{
				case (int) EnuModosMonedas.Pesos:
					sModoAhorro = "Pesos";
					break;
				case (int) EnuModosMonedas.Porcentaje:
					sModoAhorro = "Porcentaje";
					break;
				case (int) EnuModosMonedas.UF:
					sModoAhorro = "UF";
					break;
				case (int) EnuModosMonedas.UTM:
					sModoAhorro = "UTM";
					break;
				case (int) EnuModosMonedas.Dolar:
					sModoAhorro = "Dólar";
					break;
				default: break;
			}
			
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Modo Ahorro",fntTitle));
			headertbl.AddCell(new Phrase(sModoAhorro,fntTblDetail));
			headertbl.AddCell(new Phrase("Monto Ahorro",fntTitle));
			// "##,0.##" keeps up to two decimals without trailing zeros. For example, 1234.5
			// prints as 1,234.5 and 1234 as 1,234.
			headertbl.AddCell(new Phrase(rowTrabajador.MontoAhorro.ToString("##,0.##"),fntTblDetail));
			
			string strMov = "";
			// Movement codes 0 to 7 print with their number as a prefix. Any other value leaves
			// the cell empty.
			switch(rowTrabajador.MovimientoAfp)
			{
				case 0:
					strMov = "0.-Sin Movimientos";
					break;
				case 1:
					strMov = "1.-Contrataciones";
					break;
				case 2:
					strMov = "2.-Retiros";
					break;
				case 3:
					strMov = "3.-Subsidios";
					break;
				case 4:
					strMov = "4.-Permisos sin goce de sueldo";
					break;
				case 5:
					strMov = "5.-Incorporación en el lugar de trabajo";
					break;
				case 6:
					strMov = "6.-Contratación a plazo fijo";
					break;
				case 7:
					strMov = "7.-Cambio contrato plazo fijo a plazo indefinido";
					break;
				default: break;
			}
			
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Movimiento Personal",fntTitle));
			headertbl.AddCell(new Phrase(strMov,fntTblDetail));
			// Two empty cells complete the second row of this four-column table.
			headertbl.AddCell(new Phrase("",fntTitle));
			headertbl.AddCell(new Phrase("",fntTblDetail));

			document.Add(headertbl);

			//-------------------------------
			//Seguro Cesantía
			//-------------------------------
			headertbl = new PdfPTable(6);
			headertbl.DefaultCell.Padding = 1;
			headertbl.DefaultCell.Border = 1;
			// Six columns with proportions 17 × 5 + 15 = 100. The three label/value pairs fill one
			// row.
			widths = new float[]{17,17,17,17,17,15}; 
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;

			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;
			
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Ley 19.404",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.Ley19404 ? "SI" : "NO" ,fntTblDetail));
			headertbl.AddCell(new Phrase("Cotiza como Jubilado",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.Jubilado ? "SI" : "NO" ,fntTblDetail));
			headertbl.AddCell(new Phrase("Seguro Cesantía",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.SeguroCesantia ? "SI" : "NO" ,fntTblDetail));
			
			document.Add(headertbl);

			// One three-column table holds two sections, INP unemployment insurance and household
			// employee, each opened by its own gray heading spanning all three columns.
			headertbl = new PdfPTable(3);
			headertbl.DefaultCell.Padding = 1;
			headertbl.DefaultCell.Border = 1;
			widths = new float[]{25,10,65}; 
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;
			
			headertbl.DefaultCell.Colspan = 3;
			headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			headertbl.DefaultCell.BackgroundColor = Color.LIGHT_GRAY;
			headertbl.AddCell(new Phrase("Seguro Cesantía INP",fntTitle));
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;

			headertbl.DefaultCell.Colspan = 1;
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;
			
			try
			{
				
				// The AFP table for IdAfpInp is fetched to check the count, then fetched again to
				// read row 0, so the lookup runs twice when a row exists.
				DSAfp.AfpDataTable dtAfp = oController.GetAfp(rowTrabajador.IdAfpInp,rowTrabajador.Mes,_ano).Afp;
				if( dtAfp.Rows.Count > 0 )
				{
					DSAfp.AfpRow rowAfp = oController.GetAfp(rowTrabajador.IdAfpInp,rowTrabajador.Mes,_ano).Afp[0];
					
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Afp",fntTitle));
					headertbl.AddCell(new Phrase(rowAfp.idAfp,fntTblDetail));
					headertbl.AddCell(new Phrase(rowAfp.Nombre,fntTblDetail));
				}
				else
				{
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Afp",fntTitle));
					headertbl.AddCell(new Phrase("",fntTblDetail));
					headertbl.AddCell(new Phrase("",fntTblDetail));				
				}
			}
			catch
			{
				throw (new Exception("Problemas al obtener la AFP de INP del trabajador"));
			}
			// The licence amount row uses a label, the amount and a blank third cell to fill the
			// three columns.
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Imponible por Licencias médicas",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.ImpoLicencia.ToString("##,0"),fntTblDetail));		
			headertbl.AddCell(new Phrase("",fntTblDetail));
			
			//--------------------------------
			//Empleado Casa Particular
			//--------------------------------
			headertbl.DefaultCell.Colspan = 3;
			headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			headertbl.DefaultCell.BackgroundColor = Color.LIGHT_GRAY;
			headertbl.AddCell(new Phrase("Empleado Casa particular",fntTitle));
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;
			headertbl.DefaultCell.Colspan = 1;
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;
			
			try
			{
				
				// AfpIndemnizacion is used as the AFP id. Here the row is read from the same table
				// that was counted, so only one lookup runs.
				DSAfp.AfpDataTable dtAfp = oController.GetAfp(rowTrabajador.AfpIndemnizacion,rowTrabajador.Mes,_ano).Afp;
				if(dtAfp.Rows.Count > 0)
				{
					DSAfp.AfpRow rowAfp = dtAfp[0];
					
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Afp",fntTitle));
					headertbl.AddCell(new Phrase(rowAfp.idAfp,fntTblDetail));
					headertbl.AddCell(new Phrase(rowAfp.Nombre,fntTblDetail));
				}
				else
				{
					headertbl.DefaultCell.Colspan = 1;
					headertbl.AddCell(new Phrase("Afp",fntTitle));
					headertbl.AddCell(new Phrase("",fntTblDetail));
					headertbl.AddCell(new Phrase("",fntTblDetail));
				}
			}
			catch(Exception)
			{
				throw (new Exception("Problemas al obtener la AFP de Indemnización del trabajador"));
			}
			
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Cotiza aporte indemnización",fntTitle));
			// AportIndemnizacion true prints SI and false prints NO, followed by a blank cell to
			// close the row.
			headertbl.AddCell(new Phrase(rowTrabajador.AportIndemnizacion ? "SI" : "NO",fntTblDetail));		
			headertbl.AddCell(new Phrase("",fntTblDetail));

			document.Add(headertbl);

			//--------------------------------
			//Otras APvs
			//--------------------------------

			DSTrabajadorAPV dsAPV = oController.GetTrabajadorApv(rowTrabajador.IdNumero,rowTrabajador.Mes,rowTrabajador.IdTrabajador,_ano);
			
			// The APV section appears only when the worker has APV rows. This lookup and the
			// institution lookups below are not wrapped, so their exceptions propagate unchanged.
			if(dsAPV.TrabajadorAPV.Rows.Count > 0)
			{

				headertbl = new PdfPTable(4);
            
				widths = new float[]{25,25,25,25}; 
				headertbl.SetTotalWidth(widths); 
				headertbl.WidthPercentage = 90;
				//Datos
				headertbl.DefaultCell.BorderWidthTop = 0.5f;
				headertbl.DefaultCell.BorderWidthLeft = 0.5f;
				headertbl.DefaultCell.BorderWidthRight = 0.5f;	
				headertbl.DefaultCell.BorderWidthBottom = 0.5f;
			
				headertbl.DefaultCell.Colspan = 4;
				headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
				headertbl.DefaultCell.BackgroundColor = Color.LIGHT_GRAY;
				headertbl.AddCell(new Phrase("Instituciones APV",fntTitle));
				headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;
				
				headertbl.DefaultCell.Colspan = 1;
				headertbl.AddCell(new Phrase("Código",fntTitle));
				headertbl.AddCell(new Phrase("Nombre",fntTitle));
				headertbl.AddCell(new Phrase("Modo",fntTitle));
				headertbl.AddCell(new Phrase("Monto Cotización",fntTitle));


				foreach (DSTrabajadorAPV.TrabajadorAPVRow rowAPV in dsAPV.TrabajadorAPV.Rows)
				{
					string strCot = "";
					// The mode text comes from the worker row's ModoApv, not from the APV row, so
					// every institution line shows the same mode.
					switch( rowTrabajador.ModoApv)
					{
						case (int) EnuModosMonedas.Pesos:
							strCot = "Pesos";
							break;
						case (int) EnuModosMonedas.Porcentaje:
							strCot = "Porcentaje";
							break;
						case (int) EnuModosMonedas.UF:
							strCot = "UF";
							break;
						case (int) EnuModosMonedas.UTM:
							strCot = "UTM";
							break;
						case (int) EnuModosMonedas.Dolar:
							strCot = "Dólar";
							break;
						default: break;
					}
					// The institution name is taken from row 0 of GetApv for the month and year.
					// An institution without a row for that period throws IndexOutOfRangeException
					// and ends the report.
					DSApv.InstitucionAPVRow rowApv = (DSApv.InstitucionAPVRow)oController.GetApv(rowAPV.idInstitucion,rowTrabajador.Mes,_ano).InstitucionAPV.Rows[0];
					headertbl.AddCell(new Phrase(rowAPV.idInstitucion,fntTblDetail));
					headertbl.AddCell(new Phrase(rowApv.Nombre,fntTblDetail));
					headertbl.AddCell(new Phrase(strCot,fntTblDetail));
					headertbl.AddCell(new Phrase(rowAPV.MontoCotizacion.ToString("##,0"),fntTblDetail));
				}
				document.Add(headertbl);

			}

			//-------------------------------
			//Salud
			//-------------------------------
			headertbl = new PdfPTable(3);
			headertbl.DefaultCell.Padding = 1;
			headertbl.DefaultCell.Border = 1;
			widths = new float[]{25,10,65}; 
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;
			headertbl.DefaultCell.Colspan = 3;
			headertbl.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
			headertbl.DefaultCell.BackgroundColor = Color.LIGHT_GRAY;
			headertbl.AddCell(new Phrase("Datos Salud",fntTitle));
			headertbl.DefaultCell.BackgroundColor = iTextSharp.text.Color.WHITE;
			headertbl.DefaultCell.Colspan = 1;
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;
			
			// The Isapre lookup is not wrapped. When it returns no rows, the table holds only the
			// Datos Salud heading.
			DSIsapre.IsapreDataTable dtIsapre = oController.GetIsapre(rowTrabajador.IdIsapre,rowTrabajador.Mes,_ano).Isapre;
			if(dtIsapre.Rows.Count > 0)
			{
				DSIsapre.IsapreRow rowIsapre = dtIsapre[0];
					
				headertbl.DefaultCell.Colspan = 1;
				headertbl.AddCell(new Phrase("Salud",fntTitle));
				headertbl.AddCell(new Phrase(rowIsapre.IdIsapre,fntTblDetail));
				headertbl.AddCell(new Phrase(rowIsapre.Nombre,fntTblDetail));
			}
			
			document.Add(headertbl);
			
			//--------------------------------------------------------
			//-----------Datos de la salud
			//--------------------------------------------------------

			headertbl = new PdfPTable(4);
			headertbl.DefaultCell.Padding = 1;
			headertbl.DefaultCell.Border = 1;
			widths = new float[]{25,25,25,25}; 
			headertbl.SetTotalWidth(widths); 
			headertbl.WidthPercentage = 90;
			//Datos
			headertbl.DefaultCell.BorderWidthTop = 0.5f;
			headertbl.DefaultCell.BorderWidthLeft = 0.5f;
			headertbl.DefaultCell.BorderWidthRight = 0.5f;	
			headertbl.DefaultCell.BorderWidthBottom = 0.5f;

			string sModoPactado = "";
			// The agreed health mode maps five EnuModosMonedas members. Others print empty.
			switch( rowTrabajador.ModoPactado)
			{
				case (int) EnuModosMonedas.Pesos:
					sModoPactado = "Pesos";
					break;
				case (int) EnuModosMonedas.Porcentaje:
					sModoPactado = "Porcentaje";
					break;
				case (int) EnuModosMonedas.UF:
					sModoPactado = "UF";
					break;
				case (int) EnuModosMonedas.UTM:
					sModoPactado = "UTM";
					break;
				case (int) EnuModosMonedas.Dolar:
					sModoPactado = "Dólar";
					break;
				default: break;
			}

			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Modo Pactado",fntTitle));
			headertbl.AddCell(new Phrase(sModoPactado,fntTblDetail));
			headertbl.AddCell(new Phrase("Monto Pactado",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.MontoPactado.ToString("##,0.##"),fntTblDetail));

			string sModoPactadoAdicional = "";
			// The additional contribution mode uses the same five-member mapping as the agreed
			// mode.
			switch(rowTrabajador.ModoCotiAdicional)
			{
				case (int) EnuModosMonedas.Pesos:
					sModoPactadoAdicional = "Pesos";
					break;
				case (int) EnuModosMonedas.Porcentaje:
					sModoPactadoAdicional = "Porcentaje";
					break;
				case (int) EnuModosMonedas.UF:
					sModoPactadoAdicional = "UF";
					break;
				case (int) EnuModosMonedas.UTM:
					sModoPactadoAdicional = "UTM";
					break;
				case (int) EnuModosMonedas.Dolar:
					sModoPactadoAdicional = "Dólar";
					break;
				default: break;
			}

			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Modo Pactado Adicional",fntTitle));
			headertbl.AddCell(new Phrase(sModoPactadoAdicional,fntTblDetail));
			headertbl.AddCell(new Phrase("Monto Pactado Adicional",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.MontoCotAdicional.ToString("##,0.##"),fntTblDetail));

			string sModoLey18566 ="";

			// This mode maps only Pesos and Porcentaje. Any other code prints an empty cell.
			switch(rowTrabajador.ModoLey18566)
			{
				case (int)EnuModosMonedas.Pesos:
					sModoLey18566 = "Pesos";
					break;
				case (int)EnuModosMonedas.Porcentaje:
					sModoLey18566 = "Porcentaje";
					break;
				default: break;
			}

			
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Modo Ley 19.566",fntTitle));
			headertbl.AddCell(new Phrase(sModoLey18566,fntTblDetail));
			headertbl.AddCell(new Phrase("Monto Ley 18566",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.MontoLey18566.ToString("##,0.##"),fntTblDetail));
			
			string strMovIsapre = "";
			// Isapre movement codes 1 to 6 print with their number as a prefix. Zero or any other
			// value prints empty.
			switch(rowTrabajador.MovimientoIsapre)
			{
				case 1:
					strMovIsapre = "1.-Contrataciones";
					break;
				case 2:
					strMovIsapre = "2.-Retiros";
					break;
				case 3:
					strMovIsapre = "3.-Subsidios";
					break;
				case 4:
					strMovIsapre = "4-.Accidentes del trabajo";
					break;
				case 5:
					strMovIsapre = "5.-Permiso sin goce de sueldo";
					break;
				case 6:
					strMovIsapre = "6.-Ninguna de las anteriores";
					break;
				default: break;
			}
			
			headertbl.DefaultCell.Colspan = 1;
			headertbl.AddCell(new Phrase("Movimiento Personal",fntTitle));
			headertbl.AddCell(new Phrase(strMovIsapre,fntTblDetail));
			headertbl.AddCell(new Phrase("Nº de FUN o Interno",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.Fun,fntTblDetail));
			
			// The label and the SI/NO value each span two columns, so the last row totals four
			// cells.
			headertbl.DefaultCell.Colspan = 2;
			headertbl.AddCell(new Phrase("Proporcionar Isapre Con Contrato o Finiquito",fntTitle));
			headertbl.AddCell(new Phrase(rowTrabajador.ProporcionarIsapre ? "SI" : "NO",fntTblDetail));
			
			document.Add(headertbl);
			
		}
		/// <summary>
		/// Entry point. It creates the output file, adds every section through PageHeader and
		/// closes the document. DataSourceTrabajador, Ano and FileOut must be set first.
		/// </summary>
		public void CreateReport()
		{
			string outFile = _fileOut;
			// A4 page with left and right margins of 0 and top and bottom margins of 5 and 20
			// points. PdfPTable centers by default, so each 90-percent table leaves 5 percent of
			// the width on each side.
			Document document = new Document(PageSize.A4, 0, 0, 5, 20);
			// GetInstance binds the writer to the document, so content added to the document is
			// written as PDF into this FileStream. The file is created or truncated here, before
			// Open.
			PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(outFile, FileMode.Create));
			try 
			{ 
				document.Open();
				PageHeader(document);
			}
			finally
			{
				// Close runs in finally, so the document is closed even when PageHeader throws.
				// The exception then continues to the caller.
				document.Close();
			}
		}	
	}
}
