/*
 * Builds a PDF listing of pending vacation days per worker with iTextSharp, grouped by business
 * unit and then cost centre, and writes it to the file named in FileOut. The caller sets
 * DataSource, DataSourceEmpresa, DataSourceEmpresaGeneral, FileOut and UserName, then calls
 * CreateReport with a year. CreateReport walks the rows of table 0 once as a control-break loop.
 * It prints a group header when the unit or centre changes, one detail line per worker, and
 * footers when the next row starts a new group. Three Totales accumulators collect the day
 * figures. PageHeader, MakeDetail, MakeGroupHeader and MakeGroupFooter each add their own table to
 * the document and share the RowPrinted and PageNumber counters that drive page breaks.
 */
using System;
using System.IO;
using System.Data ;
using System.Web ;
using System.Web.Security ;
using System.Web.UI ;
using System.Web.UI.WebControls ;
using System.Web.UI.WebControls.WebParts ;
using System.Web.UI.HtmlControls ;
using Remuneraciones.EventsController;
using Remuneraciones.DataSetFT ;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.OleDb;




namespace  DrateRix.Reportes
{
    #region Clase Totales/Acumulador
    /// <summary>
    /// Report generator whose state (data sources, output path, page and row counters) lives in
    /// instance fields, so each instance builds one report per CreateReport call.
    /// </summary>
    public class rptListadoVacacionesPendientes
    {
        /// <summary>
        /// Mutable accumulator for the four summed columns; CreateReport resets a group's totals by
        /// replacing the instance with a new one, which starts every field at 0.
        /// </summary>
        public class Totales
        {		
            /// <summary>
            /// Running sum of Cant_dias; CreateReport adds negative values as 0.
            /// </summary>
            private double _cantDias;
            private double _anoAct;
            private double _anoAnt;
            private double _anoAnt2;

            public Totales()
            {}

            public double Cant_dias
            {
                set{ _cantDias = value; }
                get{ return _cantDias; }
            }

            public double AnoAct
            {
                set{ _anoAct = value; }
                get{ return _anoAct; }
            }

            public double AnoAnt
            {
                set{ _anoAnt = value; }
                get{ return _anoAnt; }
            }

            public double AnoAnt2
            {
                set{ _anoAnt2 = value; }
                get{ return _anoAnt2; }
            }

        }
    #endregion
        
        #region Declaracion de variables y atributos
        
        /// <summary>
        /// Page break threshold, counted in report entries rather than text lines: each detail
        /// line, group header and group footer adds 1 to RowPrinted.
        /// </summary>
        private  const int MAX_ROW_PAGE = 68 ;      
        /// <summary>
        /// Expected to hold a DSListadoVacacionesPendientes; CreateReport and MakeDetail cast it
        /// and its table 0 rows to that typed dataset.
        /// </summary>
        private System.Data.DataSet _dataSource ;
        private Remuneraciones.DataSetFT.DSEmpresa _dataSourceEmpresa ;     
        private Remuneraciones.DataSetFT.DSEmpresaGeneral _dataSourceEmpresaGeneral ;     
        /// <summary>
        /// Output path; CreateReport creates or overwrites this file.
        /// </summary>
        private string   _fileOut;
        /// <summary>
        /// Printed in the page header's Usuario line.
        /// </summary>
        private string   _UserName;

        /// <summary>
        /// Detail lines use 7 pt normal text; footers and group headers use 7 pt bold; the 10 pt
        /// bold font is only for the report title.
        /// </summary>
        private iTextSharp.text.Font fntTblDetail=FontFactory.GetFont("Helvetica" , 7 , Font.NORMAL);
        private iTextSharp.text.Font fntTblFooter=FontFactory.GetFont("Helvetica" , 7 , Font.BOLD);
        private iTextSharp.text.Font fntTblHeader=FontFactory.GetFont("Helvetica" , 7 , Font.BOLD);
        private iTextSharp.text.Font fntTitle = FontFactory.GetFont("Helvetica" , 6 , Font.BOLD);
        private iTextSharp.text.Font fntTitleTbl = FontFactory.GetFont("Helvetica" , 6 , Font.BOLD);
        private iTextSharp.text.Font font_title = FontFactory.GetFont("Helvetica" , 10 , Font.BOLD); 

        /// <summary>
        /// Entries added to the current page; reset to 0 whenever CreateReport starts a new page.
        /// </summary>
        private int RowPrinted=0 ;
        /// <summary>
        /// Printed on each page header and incremented before each new page's header is drawn.
        /// </summary>
        private int PageNumber=1 ;

        #endregion


        #region Constructores
        public rptListadoVacacionesPendientes()
        {}
        #endregion

        #region Methods

        /// <summary>
        /// Writes the page banner and then the two-row column header for the 13-column grid that
        /// MakeDetail and MakeGroupFooter reuse. Ano labels the last two year columns.
        /// </summary>
        private void PageHeader(iTextSharp.text.Document document , int Ano)
        {
    
            // Only the first row of each company dataset is read; an empty table makes the Rows[0]
            // indexer throw before anything is added to the page.
            DSEmpresa.EmpresaRow WDREmpresaRow = (DSEmpresa.EmpresaRow)_dataSourceEmpresa.Empresa.Rows[0] ;
            DSEmpresaGeneral.EmpresaGeneralRow WDREmpresaGeneralRow = (DSEmpresaGeneral.EmpresaGeneralRow)_dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0] ;
            Controller objController= Controller.GetInstance( ) ;
            DSComuna dsComuna = objController.GetComuna(WDREmpresaRow.Comuna);
            DSComuna.ComunaRow rowComuna=(DSComuna.ComunaRow)dsComuna.Comuna.Rows[0];

            
            // Cells fill the 4 columns left to right, 24 cells giving 6 rows. After the first row,
            // the Rut cell, the title and a blank shift the layout so that Fecha lands in column 4
            // of row 2. Hora, Usuario and Página then take column 4 of rows 3, 4 and 5, and row 6
            // is blank.
            PdfPTable tblEncab = new PdfPTable(4);
            tblEncab.DefaultCell.Padding = 1 ;
            tblEncab.DefaultCell.Border = Rectangle.NO_BORDER ;
            // Relative widths: with 98 percent of the page width, the 30/50/5/15 split gives the
            // date, time, user and page lines the right-hand 15 percent.
            float[] widthsTbl = new float[] {30f, 50f, 5f ,15f };
            tblEncab.SetTotalWidth(widthsTbl);
            tblEncab.WidthPercentage = 98 ;

            tblEncab.AddCell(new iTextSharp.text.Phrase( WDREmpresaRow.RazonSocial , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitleTbl));
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitleTbl));

            tblEncab.AddCell(new iTextSharp.text.Phrase( "Rut :" + WDREmpresaGeneralRow.Rut + "-" + WDREmpresaGeneralRow.Digito , fntTitle));
            // Centre alignment is switched on for the title cell only and reset to left right
            // after it, so the following cells stay left aligned.
            tblEncab.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            tblEncab.AddCell(new iTextSharp.text.Phrase( "LISTADO DE VACACIONES" , font_title  ));
            tblEncab.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT ;
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));

            tblEncab.AddCell(new iTextSharp.text.Phrase( "Fecha  : " + System.DateTime.Now.ToShortDateString() , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( "" , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));

            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( "Hora   : " + System.DateTime.Now.ToShortTimeString() , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( "" , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));

            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( "Usuario: " + _UserName , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( "" , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));

            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( "Página : " + PageNumber.ToString() , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));
            tblEncab.AddCell(new iTextSharp.text.Phrase( " " , fntTitle));
            document.Add(tblEncab);

            // The column widths here must match those in MakeDetail and MakeGroupFooter, because
            // each is a separate table and only equal widths keep the columns aligned on the page.
            PdfPTable tblEmpresa = new PdfPTable(13);
            tblEmpresa.DefaultCell.Padding = 1 ;
            float[] widths = new float[] {  7f,23f,7f,6f ,5f ,7f, 7f ,7f , 7f ,7f, 5f, 5f , 7f};
            tblEmpresa.SetTotalWidth(widths);
            tblEmpresa.WidthPercentage = 98;
            tblEmpresa.DefaultCell.BorderWidth = 0.5f;
            tblEmpresa.DefaultCell.BorderWidthBottom=0f;
            // Header cells draw no bottom border in the first row and no top border in the second,
            // so each column reads as one two-line header cell.
            tblEmpresa.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER ;

            //Encabezado tabla
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "R.U.T.".PadRight(7, char.Parse(" ")) , fntTitleTbl)); 
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Nombre".PadRight(30, char.Parse(" ")) , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Fecha".PadRight(3, char.Parse(" ")) , fntTitleTbl ));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( " " , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( " " , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Fecha" , fntTitleTbl));
            // The "Fecha última vacación" label spans the Desde, Hasta and Días columns of the
            // second row. The first row still totals 13 cells: 6 single cells, this 3-wide cell
            // and 4 blanks.
            tblEmpresa.DefaultCell.Colspan = 3;
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Fecha última vacación" , fntTitleTbl));
            tblEmpresa.DefaultCell.Colspan = 1;
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( " " , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( " " , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( " " , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( " " , fntTitleTbl));
            tblEmpresa.DefaultCell.BorderWidthBottom=0.5f;
            tblEmpresa.DefaultCell.BorderWidthTop=0f;

            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "" , fntTitleTbl)); 
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "" , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Ingreso" , fntTitleTbl ));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Contrato" , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Sueldo" , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Término", fntTitleTbl));
            // A top border is set only for Desde, Hasta and Días, separating them from the
            // spanning label above; it is cleared again for the year columns.
            tblEmpresa.DefaultCell.BorderWidthTop=0.5f;
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Desde" , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Hasta", fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Días", fntTitleTbl));
            tblEmpresa.DefaultCell.BorderWidthTop=0;
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Anterior" , fntTitleTbl));
            // Year columns are labelled Anterior, Ano-1 and Ano. MakeDetail fills them with
            // AnoAnt2, AnoAnt and AnoAct in that order; for Ano = 2024 the headers read Anterior,
            // 2023, 2024.
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( (Ano-1).ToString() , fntTitleTbl));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( Ano.ToString() , fntTitleTbl)); 
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "Total", fntTitleTbl));

            tblEmpresa.HeaderRows=1;
            tblEmpresa.DefaultCell.BorderWidth=0;
            document.Add(tblEmpresa);

        }
        

        /// <summary>
        /// Prints one worker's line. The first nine cells come from the given row wDR. The year
        /// sums are computed over every row in ds whose IdTrabajador matches, so a worker with
        /// several rows shows combined figures.
        /// </summary>
        private void MakeDetail(iTextSharp.text.Document document , DSListadoVacacionesPendientes ds, DSListadoVacacionesPendientes.ListadoVacacionesPendientesRow wDR,string idTrabajador)
        {
            // All borders end up at 0 in the lines below, so detail lines print without grid
            // lines.
            PdfPTable tblEmpresa = new PdfPTable(13);
            tblEmpresa.DefaultCell.Padding = 1 ;
            float[] widths = new float[] {  7f,23f,7f,6f ,5f ,7f, 7f ,7f , 7f ,7f, 5f, 5f , 7f};
            tblEmpresa.SetTotalWidth(widths);
            tblEmpresa.WidthPercentage = 98;
            tblEmpresa.DefaultCell.BorderWidth= 0.5f;
            tblEmpresa.DefaultCell.BorderWidthBottom= 0f;            
            tblEmpresa.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER ;

            //Detalle
            tblEmpresa.DefaultCell.BorderWidthTop = 0 ;
            tblEmpresa.DefaultCell.BorderWidthLeft = 0 ;
            tblEmpresa.DefaultCell.BorderWidthRight  = 0 ;
            tblEmpresa.DefaultCell.BorderWidthBottom = 0;            
            tblEmpresa.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER ;

            tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDR.Rut  .ToString() + "-" + wDR.Digito  , fntTblDetail ));

            // Names are cut to their first 25 characters to fit the 23-unit column; a 30-character
            // name loses its last 5 characters.
            string Nombre="";
            if( wDR.Nombre.Length > 25 )
                Nombre = wDR.Nombre.Substring(0,25);
            else
                Nombre = wDR.Nombre;
            tblEmpresa.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT ;
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( Nombre, fntTblDetail ));
            tblEmpresa.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER ;
            // A null date or the date 30/12/1899 prints as a blank cell; the same check applies to
            // the termination and vacation dates below.
            if(wDR.IsFechaIngNull()==false && wDR.FechaIng != DateTime.Parse("30/12/1899"))
                tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDR.FechaIng.ToShortDateString() , fntTblDetail ));
            else
                tblEmpresa.AddCell(new iTextSharp.text.Phrase(" " , fntTblDetail ));
                
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDR.TipoContrato , fntTblDetail ));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDR.CalculoSueldo , fntTblDetail ));
            if(wDR.IsFechaTerminoNull()==false && wDR.FechaTermino != DateTime.Parse("30/12/1899"))
                tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDR.FechaTermino.ToShortDateString() , fntTblDetail ));
            else
                tblEmpresa.AddCell(new iTextSharp.text.Phrase( " " , fntTblDetail ));

            if(wDR.IsFecha_desdeNull()==false && wDR.Fecha_desde != DateTime.Parse("30/12/1899"))
                tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDR.Fecha_desde.ToShortDateString() , fntTblDetail ));
            else
                tblEmpresa.AddCell(new iTextSharp.text.Phrase( " " , fntTblDetail ));
            if(wDR.IsFecha_hastaNull()==false && wDR.Fecha_hasta != DateTime.Parse("30/12/1899"))
                tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDR.Fecha_hasta.ToShortDateString() , fntTblDetail ));
            else
                tblEmpresa.AddCell(new iTextSharp.text.Phrase( "" , fntTblDetail ));
            // Days print rounded to a whole number with group separators; any value of -1 or below
            // leaves the cell blank.
            if(wDR.Cant_dias>-1)
                tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDR.Cant_dias.ToString("##,0") , fntTblDetail ));
            else
                tblEmpresa.AddCell(new iTextSharp.text.Phrase( " " , fntTblDetail ));


            // Single quotes are doubled so the id can sit inside the quoted DataTable filter, e.g.
            // a'b becomes a''b; a null id filters on the empty string.
            string idFiltro = (idTrabajador ?? "").Replace("'", "''");
            tblEmpresa.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT ;
            // DataTable.Compute sums the column over the matching rows; the current row always
            // matches, so at least one row is summed.
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( ((double)ds.Tables[0].Compute("SUM(AnoAnt2)","IdTrabajador='"+idFiltro+"'")).ToString("N") , fntTblDetail ));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( ((double)ds.Tables[0].Compute("SUM(AnoAnt)","IdTrabajador='"+idFiltro+"'")).ToString("N") , fntTblDetail ));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( ((double)ds.Tables[0].Compute("SUM(AnoAct)","IdTrabajador='"+idFiltro+"'")).ToString("N") , fntTblDetail ));
            // The Total cell is the sum of all three year columns for this worker.
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( ((double)ds.Tables[0].Compute("SUM(AnoAct) + SUM(AnoAnt) + SUM(AnoAnt2)","IdTrabajador='"+idFiltro+"'")).ToString("N") , fntTblDetail ));
            document.Add(tblEmpresa);
            // One detail line counts as one entry toward MAX_ROW_PAGE.
            RowPrinted ++;
        }



        /// <summary>
        /// Prints a one-cell, borderless label line for a unit or centre; CreateReport indents the
        /// centre label with leading spaces.
        /// </summary>
        public void MakeGroupHeader(iTextSharp.text.Document document , String Texto)
        {

            PdfPTable tblEmpresa = new PdfPTable(1);
            tblEmpresa.DefaultCell.BorderWidthTop = 0 ;
            tblEmpresa.DefaultCell.BorderWidthLeft = 0 ;
            tblEmpresa.DefaultCell.BorderWidthRight  = 0 ;
            tblEmpresa.DefaultCell.BorderWidthBottom = 0;            

            float[] widths = new float[] {  100f};
            tblEmpresa.SetTotalWidth(widths);
            tblEmpresa.WidthPercentage = 95;
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( Texto , fntTblHeader));
            document.Add(tblEmpresa);
            RowPrinted ++;
        }


        /// <summary>
        /// Prints a totals line aligned to the 13-column grid. An empty FieldNombre labels it TOTAL
        /// GENERAL, which is how the final grand total is produced.
        /// </summary>
        private void MakeGroupFooter(iTextSharp.text.Document document , DSListadoVacacionesPendientes ds, string FieldNombre, rptListadoVacacionesPendientes.Totales wDRTotales)
        {

            PdfPTable tblEmpresa = new PdfPTable(13);
            float[] widths = new float[] {  7f,23f,7f,6f ,5f ,7f, 7f ,7f , 7f ,7f, 5f, 5f , 7f};
            tblEmpresa.SetTotalWidth(widths);
            tblEmpresa.WidthPercentage = 98;
            tblEmpresa.DefaultCell.BorderWidth = 0;
            tblEmpresa.DefaultCell.BorderWidthTop = 0.5f;
            tblEmpresa.DefaultCell.BorderWidthLeft = 0f ;
            tblEmpresa.DefaultCell.BorderWidthRight  = 0f ;
            tblEmpresa.DefaultCell.BorderWidthBottom = 0.5f;            

            tblEmpresa.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT ;
            // The label spans the first 8 columns, so the five figures that follow fall under
            // Días, Anterior, Ano-1, Ano and Total.
            tblEmpresa.DefaultCell.Colspan = 8;
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( "TOTAL " + ( FieldNombre==""?"GENERAL":FieldNombre), fntTblFooter ));

            tblEmpresa.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT ;
            tblEmpresa.DefaultCell.Colspan = 1;
            // Cant_dias here is the clamped running sum built in CreateReport, not a sum of the
            // printed detail cells.
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDRTotales.Cant_dias.ToString("N") , fntTblFooter ));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDRTotales.AnoAnt2.ToString("N") , fntTblFooter ));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDRTotales.AnoAnt.ToString("N") , fntTblFooter ));
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( wDRTotales.AnoAct.ToString("N") , fntTblFooter ));
            // The total is computed from the accumulator fields, matching the per-worker Total
            // column in MakeDetail.
            tblEmpresa.AddCell(new iTextSharp.text.Phrase( (wDRTotales.AnoAct + wDRTotales.AnoAnt + wDRTotales.AnoAnt2).ToString("N") , fntTblFooter ));

            tblEmpresa.DefaultCell.BorderWidthBottom = 0.5f;
            document.Add(tblEmpresa);
            RowPrinted ++;
        }
        

        /// <summary>
        /// Runs the whole report for year Ano; DataSource and the company datasets must be set
        /// first, and rows are expected to arrive grouped by unit and then centre, since any name
        /// change triggers a new group.
        /// </summary>
        public void CreateReport(int Ano)
        {

            string outputfile = _fileOut ;  
            // A4 page with zero left and right margins, 5 points at the top and 20 at the bottom.
            iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.A4 , 0f , 0f , 5f , 20f);
            iTextSharp.text.pdf.PdfWriter.GetInstance( document , new System.IO.FileStream(outputfile , System.IO.FileMode.Create) );   
            // The finally block closes the document even when building fails part way, so the
            // output file is not left open.
            try
            {
                document.Open();
                PageHeader(document , Ano );   

                // Names of the current unit and centre start empty. A first row with an empty unit
                // or centre name therefore prints no header for that group.
                string wUnidad="" ;
                string wCentro="" ;
                string wCentroSiguiente="" ;
                string wUnidadSiguiente="" ;
                string wIdTrabajador="";
                // Index of the current row, used to look ahead at the next row and to detect the
                // last row.
                int i=0;

                // Three accumulators run side by side: one for the unit, one for the centre and
                // one grand total.
                rptListadoVacacionesPendientes.Totales wDRTotalesUni = new rptListadoVacacionesPendientes.Totales();                
                rptListadoVacacionesPendientes.Totales wDRTotalesCen = new rptListadoVacacionesPendientes.Totales();
                rptListadoVacacionesPendientes.Totales wDRTotales = new rptListadoVacacionesPendientes.Totales();

                foreach(DSListadoVacacionesPendientes.ListadoVacacionesPendientesRow wDR in DataSource.Tables[0 /*DetalleVacaciones*/].Rows)
                {

                    //***********  Quiebre Unidad de Negocio  **********************
                    if(wDR.NombreUni!=wUnidad)
                    {
                        // Every unit after the first starts on a new page with a fresh header; the
                        // first unit stays on the page already opened.
                        if(wUnidad!=""){
                            document.NewPage();
                            PageNumber++;
                            RowPrinted=0;
                            PageHeader(document , Ano );
                        }
                        MakeGroupHeader(document, "  U. N. :" + wDR.NombreUni);
                        wUnidad= wDR.NombreUni;
                        // Clearing the centre forces its header to print again under the new unit,
                        // even when the centre name matches the last one.
                        wCentro="";      // Para que forze el quiebre del Nivel menor
                    }
                    //*********** Fin quiebre Unidad de Negocio  **********************

                    //***********  Quiebre Centro de Costo  ********************
                    if(wDR.NombreCen!=wCentro)
                    {
                        MakeGroupHeader(document, "        C. C. :" + wDR.NombreCen);
                        wCentro=wDR.NombreCen;
                    }
                    //*********** FIN Quiebre Centro de Costo  ********************
                    if(wIdTrabajador!=wDR.IdTrabajador)
                    {
                        // Only the first of consecutive rows for a worker prints a detail line,
                        // because MakeDetail already sums that worker's rows.
                        MakeDetail(document , (DSListadoVacacionesPendientes)DataSource , wDR , wDR.IdTrabajador);
                        wIdTrabajador=wDR.IdTrabajador;
                    }
                    

                    // Saldos parciales Unidad de Negocio
                    wDRTotalesUni.Cant_dias +=((wDR.Cant_dias < 0 )?  0 :  wDR.Cant_dias);
                    // Every row, not just a worker's first, adds to all three accumulators; in the
                    // line above and in each group, negative Cant_dias counts as 0.
                    wDRTotalesUni.AnoAct +=wDR.AnoAct;
                    wDRTotalesUni.AnoAnt +=wDR.AnoAnt;
                    wDRTotalesUni.AnoAnt2 +=wDR.AnoAnt2;

                    // Saldos parciales Centro de Costo
                    wDRTotalesCen.Cant_dias +=((wDR.Cant_dias < 0 )?  0 :  wDR.Cant_dias);
                    wDRTotalesCen.AnoAct +=wDR.AnoAct;
                    wDRTotalesCen.AnoAnt +=wDR.AnoAnt;
                    wDRTotalesCen.AnoAnt2 +=wDR.AnoAnt2;

                    // Saldos Totales
                    wDRTotales.Cant_dias +=((wDR.Cant_dias < 0 )?  0 :  wDR.Cant_dias);
                    wDRTotales.AnoAct +=wDR.AnoAct;
                    wDRTotales.AnoAnt +=wDR.AnoAnt;
                    wDRTotales.AnoAnt2 +=wDR.AnoAnt2;



                    // *** Control de quiebres, calcula el siguiente registro si es que existe
                    if( i < DataSource.Tables[0].Rows.Count-1)
                    {
                        // The next row's names are read ahead so footers print before the next
                        // row's headers. On the last row these keep their previous values, which
                        // is why the conditions below also test for the last index.
                        wCentroSiguiente = ((DSListadoVacacionesPendientes.ListadoVacacionesPendientesRow)DataSource.Tables[0].Rows[i+1]).NombreCen;
                        wUnidadSiguiente = ((DSListadoVacacionesPendientes.ListadoVacacionesPendientesRow)DataSource.Tables[0].Rows[i+1]).NombreUni;
                    }
                    // ************** Quiebre totales por Centro de Costo ***************
                    if(i==DataSource.Tables[0].Rows.Count-1 || wCentro!=wCentroSiguiente || wUnidad!=wUnidadSiguiente){
                        // A centre footer prints when the centre or the unit changes next.
                        // Example: rows (U1,C1),(U1,C2),(U2,C2) print footer C1 after row 0, then
                        // footers C2 and U1 after row 1. After row 2 they print footers C2 and U2,
                        // and then the grand total.
                        MakeGroupFooter(document, (DSListadoVacacionesPendientes)DataSource, wDR.NombreCen, wDRTotalesCen);
                        // Starting a new Totales resets the centre sums to 0 for the next group.
                        wDRTotalesCen = new rptListadoVacacionesPendientes.Totales();
                    }
                    // ********** FIN Quiebre Centro de Costo *************

                    // ************** Quiebre totales por Unidad de Negocio ***************
                    if(i==DataSource.Tables[0].Rows.Count-1 || wUnidad!=wUnidadSiguiente){
                        // The unit footer follows the centre footer, so the inner group always
                        // closes first.
                        MakeGroupFooter(document, (DSListadoVacacionesPendientes)DataSource, wDR.NombreUni, wDRTotalesUni);
                        wDRTotalesUni = new rptListadoVacacionesPendientes.Totales();
                    }
                    // ********** FIN Quiebre Unidad de Negocio *************

                    // *** Contador posicion recordset ***
                    i++;
                    // The check runs after the row's footers. A page can exceed MAX_ROW_PAGE by
                    // the footers of its last row, and a break here on the final row puts the
                    // grand total on a new page.
                    if( RowPrinted>=MAX_ROW_PAGE)
                    {
                        document.NewPage();
                        PageNumber++;                 
                        RowPrinted=0;
                        PageHeader(document , Ano );                     
                    }
                }
                // The grand total prints once after the loop. With an empty table it is the only
                // line, with all figures 0.
                MakeGroupFooter(document, (DSListadoVacacionesPendientes)DataSource, "", wDRTotales);        
            }
            finally
            {
                // Closing the document finishes the PDF written to FileOut.
                document.Close();
            }            
        }
        #endregion

        #region Events
        #endregion
        
        #region Properties
        /// <summary>
        /// Must hold a DSListadoVacacionesPendientes; other DataSet types fail on the casts in
        /// CreateReport.
        /// </summary>
        public System.Data.DataSet DataSource 
        {
            set { _dataSource = value ; }
            get { return _dataSource ; }
        }
        /// <summary>
        /// Its first Empresa row supplies RazonSocial and Comuna for the page header.
        /// </summary>
        public Remuneraciones.DataSetFT.DSEmpresa DataSourceEmpresa 
        {
            set { _dataSourceEmpresa = value ; }
            get { return _dataSourceEmpresa ; }
        }
        /// <summary>
        /// Its first EmpresaGeneral row supplies the Rut and Digito shown in the page header.
        /// </summary>
        public Remuneraciones.DataSetFT.DSEmpresaGeneral DataSourceEmpresaGeneral 
        {
            set { _dataSourceEmpresaGeneral = value ; }
            get { return _dataSourceEmpresaGeneral ; }
        }
        /// <summary>
        /// Set before CreateReport; an existing file at this path is overwritten.
        /// </summary>
        public string FileOut
        {
            set{ _fileOut = value ; }
            get{ return _fileOut ; }
        }
        public string UserName
        {
            set{ _UserName = value ; }
            get{ return _UserName ; }
        }
        #endregion
    }
}
