/*
 * Builds a PDF salary certificate with iTextSharp, one certificate per employee, from monthly rows
 * grouped by their Rutt value. CreateReport reads the first table of DataSource in order. Each
 * time Rutt changes to a new nonzero value, it closes the previous employee with MakeGroupFooter,
 * starts a new page and draws PageHeader. Every row is then drawn by MakeDetail and added into a
 * TotalesCertificados accumulator. DataSource, DataSourceEmpresa, DataSourceEmpresaGeneral,
 * FileOut and Ano must all be set before CreateReport, because the header and footer read row 0 of
 * each company data set. Rows for one employee must be adjacent, since grouping only compares each
 * row with the previous group's Rutt.
 */
using System;
using System.Data;
using System.IO;
using Remuneraciones.DataSetFT;
using Remuneraciones.EventsController;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace DrateRix.Reportes
{
    /// <summary>
    /// Holds the inputs set through its properties and the fonts shared by the header, detail and
    /// footer builders. Nothing is drawn until CreateReport is called.
    /// </summary>
    public class rptCertificadoSueldos
    {
        #region Variables globales
        /// <summary>
        /// Only Tables[0] is read, and each of its rows is cast to
        /// DSCertificadosSueldo.CertificadosRow, so that table must have that row type.
        /// </summary>
        private DataSet _dataSource;
        /// <summary>
        /// Only row 0 of Empresa is used. It supplies the name, address, Comuna code and Giro for
        /// the header, and the representative data for the footer. An empty table throws when the
        /// first header or footer is drawn.
        /// </summary>
        private DSEmpresa    _dataSourceEmpresa;
        /// <summary>
        /// Row 0 of EmpresaGeneral supplies the Rut and Digito printed in the header.
        /// </summary>
        private DSEmpresaGeneral _dataSourceEmpresaGeneral;
        /// <summary>
        /// Output path. CreateReport opens it with FileMode.Create, so an existing file is
        /// overwritten.
        /// </summary>
        private string _fileOut;
        /// <summary>
        /// Printed in the certification paragraph only. The rows are not filtered by this year.
        /// </summary>
        private int _ano;
        #endregion
        #region Propiedades
        public DataSet DataSource
        {
            get { return this._dataSource;}
            set { this._dataSource = value;}
        }
        public DSEmpresa    DataSourceEmpresa
        {
            get { return this._dataSourceEmpresa;}
            set { this._dataSourceEmpresa = value;}
        }
        public DSEmpresaGeneral    DataSourceEmpresaGeneral
        {
            get { return this._dataSourceEmpresaGeneral;}
            set { this._dataSourceEmpresaGeneral = value;}
        }
        public string FileOut
        {
            get { return this._fileOut;}
            set { this._fileOut = value;}
        }
        public int Ano
        {
            get { return this._ano;}
            set { this._ano = value;}
        }
    	#endregion

        #region Variables globales
        /// <summary>
        /// All fonts are 8-point Helvetica except font_title, which is 12-point bold and used for
        /// the certificate title line.
        /// </summary>
        private Font fntTblDetail = FontFactory.GetFont   ("Helvetica", 8, Font.NORMAL);
        private	Font fntTblFooter = FontFactory.GetFont("Helvetica", 8, Font.BOLD);
        private Font fntTblHeader = FontFactory.GetFont("Helvetica", 8, Font.BOLD);
        private Font fntTitle = FontFactory.GetFont("Helvetica", 8, Font.BOLD);
        private Font fntTitleTbl = FontFactory.GetFont("Helvetica", 8, Font.BOLD);
        private Font font_title = FontFactory.GetFont("Helvetica", 12, Font.BOLD);
        private const int MAX_ROW_PAGE = 68;
        /// <summary>
        /// Incremented once per detail row by MakeDetail and never reset, so it counts rows across
        /// all employees in the report.
        /// </summary>
        private int RowPrinted = 0;
        #endregion
        #region Constructors
        public rptCertificadoSueldos()
        {
        }
        
    	#endregion
        #region Métodos privados

        /// <summary>
        /// Draws three tables in order: company block, certification paragraph, and the
        /// eight-column header. Row 0 of Empresa, EmpresaGeneral and the looked-up commune must
        /// exist, or indexing throws IndexOutOfRangeException.
        /// </summary>
        private void PageHeader(Document document, DSCertificadosSueldo.CertificadosRow wCertificado)
        {
             /**************************************************/
            /*               encabezado dos                   */
            /**************************************************/
            //row1
            DSEmpresa.EmpresaRow wDR = (DSEmpresa.EmpresaRow)
                this._dataSourceEmpresa.Empresa.Rows[0];
            DSEmpresaGeneral.EmpresaGeneralRow wDR2 = (DSEmpresaGeneral.EmpresaGeneralRow)
                this._dataSourceEmpresaGeneral.EmpresaGeneral.Rows[0];
            Controller ControllerWork = Controller.GetInstance();
            // Looks up the commune by the company's Comuna code through the Controller singleton.
            // Only NomComuna from its first row is printed.
            DSComuna wComuna = ControllerWork.GetComuna(wDR.Comuna);
            DSComuna.ComunaRow wComunaRow = (DSComuna.ComunaRow)((wComuna.Comuna).Rows[0]);

            // The widths are proportions, because the table width is not locked. They sum to 100
            // and are spread over 98% of the usable page width.
            PdfPTable Tabla = new PdfPTable(4);
            Tabla.DefaultCell.Padding = 1;
            Tabla.DefaultCell.Border = Rectangle.NO_BORDER;
            float [] widths = new float[]{30.0f,50.0f,5.0f,15.0f};
            Tabla.SetTotalWidth(widths);
            Tabla.WidthPercentage = 98;
       
            // Cells flow left to right, four per row, giving five rows. The first column holds the
            // company name, Rut, address, commune and Giro. The last column holds the date, time,
            // user and page number. The middle columns are blank.
            Tabla.AddCell(new Phrase(wDR.RazonSocial,fntTitle));
            Tabla.AddCell(new Phrase(" ",fntTitle));
            Tabla.AddCell(new Phrase(" ",fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",fntTitleTbl));
            Tabla.AddCell(new Phrase(wDR2.Rut + "-" + wDR2.Digito,fntTitle));
            // The centre alignment applies only to the next blank cell and is reset at once, so
            // the date column stays left-aligned.
            Tabla.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            Tabla.AddCell(new Phrase(" ", this.font_title));
            Tabla.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            Tabla.AddCell(new Phrase(" ",fntTitle));
            Tabla.AddCell(new Phrase("Fecha  : " + DateTime.Now.ToShortDateString(),fntTitle));
            Tabla.AddCell(new Phrase(wDR.Direccion,fntTitle));
            Tabla.AddCell(new Phrase(" ",fntTitle));
            Tabla.AddCell(new Phrase(" ",fntTitle));
            Tabla.AddCell(new Phrase("Hora   : " + DateTime.Now.ToShortTimeString(),fntTitle));
            Tabla.AddCell(new Phrase(wComunaRow.NomComuna,fntTitle));
            Tabla.AddCell(new Phrase(" ",fntTitle));
            Tabla.AddCell(new Phrase(" ",fntTitle));
            Tabla.AddCell(new Phrase("Usuario: Jdoe",fntTitle));
            Tabla.AddCell(new Phrase(wDR.Giro,fntTitle));
            Tabla.AddCell(new Phrase(" ",fntTitle));
            Tabla.AddCell(new Phrase(" ",fntTitle));
            // document.PageNumber is the current page number. CreateReport calls NewPage per
            // employee, so numbering keeps counting across certificates.
            Tabla.AddCell(new Phrase("Página : " + document.PageNumber.ToString(),fntTitle));
            // Colspan 4 makes the title fill a whole row. Colspan goes back to 1 so the four
            // blanks form a full spacer row. PdfPTable only renders complete rows, so a short row
            // would be dropped.
            Tabla.DefaultCell.Colspan = 4;
            Tabla.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            Tabla.AddCell(new Phrase("CERTIFICADO SOBRE SUELDOS Y OTRAS RENTAS SIMILARES ", this.font_title));
            Tabla.DefaultCell.Colspan = 1;
            Tabla.AddCell(new Phrase(" ", this.fntTitle));
            Tabla.AddCell(new Phrase(" ", this.fntTitle));
            Tabla.AddCell(new Phrase(" ", this.fntTitle));
            Tabla.AddCell(new Phrase(" ", this.fntTitle));
            document.Add(Tabla);  
            
            Tabla = new PdfPTable(1);
            Tabla.DefaultCell.Padding = 1;
            Tabla.DefaultCell.Border = Rectangle.NO_BORDER;
            Tabla.WidthPercentage = 98;    

            // Sexo true selects "el señor" and false selects "la señora". Rutt is formatted with
            // group separators and the check digit is appended directly, with no hyphen. For
            // example, 12345678 and "5" become "12.345.6785" under a Chilean culture, or
            // "12,345,6785" under the invariant culture.
            string msg = this.DataSourceEmpresa.Empresa[0].RazonSocial + ", Certifica que "
                + (wCertificado.Sexo ? "el señor " : "la señora ") + wCertificado.Nombre + ", Rut Nº "
                + wCertificado.Rutt.ToString("##,0") + wCertificado.Digito + ", en su calidad de empleado dependiente, durante el año "
                + this._ano.ToString() + " se le han pagado las rentas que se indican y sobre las cuales se le practicaron las rentas de impuestos que se señalan:";
            Tabla.AddCell(new Phrase(msg,this.fntTitle));
            document.Add(Tabla);    
            /***************************************************/
            /*                 Encabezado tres                 */
            /***************************************************/
            Tabla = new PdfPTable(8);
            Tabla.DefaultCell.Padding = 1;
            Tabla.DefaultCell.Colspan = 0;
            float [] widths2 = new float[]{14.0f,13.0f,13.0f,13.0f,11.0f,10.0f,13.0f,13.0f};
            Tabla.SetTotalWidth(widths2);
            Tabla.WidthPercentage = 98;
            // Top, left and right borders are on and the bottom border is off. Later rows also
            // drop the top border, so each column's stacked label lines read as one boxed cell.
            Tabla.DefaultCell.BorderWidthTop = 0.5f;
            Tabla.DefaultCell.BorderWidthLeft = 0.5f;
            Tabla.DefaultCell.BorderWidthRight = 0.5f;
            Tabla.DefaultCell.BorderWidthBottom = 0;
            Tabla.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase( "Cotización",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Renta",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            // The last two columns are joined under one label. Only this cell gets a bottom
            // border, which separates it from the sub-labels below.
            Tabla.DefaultCell.Colspan = 2;
            Tabla.DefaultCell.BorderWidthBottom = 0.5f;
            Tabla.AddCell(new Phrase("Montos Actualizados",this.fntTitleTbl));
            Tabla.DefaultCell.BorderWidthBottom = 0;
            Tabla.DefaultCell.Colspan = 1;
            Tabla.DefaultCell.BorderWidthTop = 0;
            // Every group of eight cells is one row, and the labels for a column are stacked
            // across rows 2 to 6. Adding or removing a single cell shifts every later label into
            // the wrong column.
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Previsional",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Imponible",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Impuesto",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Factor",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("PERIODO",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Sueldo o",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("de cargo del",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("afecta al",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Unico",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("de",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Renta Afecta",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Impuesto",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Pensión Bruta",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Trabajador",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Impuesto",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Retenido",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Actualización",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("al Impuesto Unico",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Unico",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Unico de 2da",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("de 2da Categoría",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("Retenido",this.fntTitleTbl));
            
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase( "Categoría",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase(" ",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("",this.fntTitleTbl));
            
            // Turning the bottom border on for the numbering row closes the header box. The
            // formulas state that columns 7 and 8 are columns 4 and 5 multiplied by the factor in
            // column 6.
            Tabla.DefaultCell.BorderWidthBottom = 0.5f;
            Tabla.AddCell(new Phrase("(1)",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("(2)",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("(3)",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("(2)-(3)=(4)",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("(5)",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("(6)",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("(4)*(6)=(7)",this.fntTitleTbl));
            Tabla.AddCell(new Phrase("(5)*(6)=(8)",this.fntTitleTbl));
            Tabla.DefaultCell.BorderWidth = 0;
            document.Add(Tabla);    
            
        }
        #endregion
        #region Métodos Públicos
        /// <summary>
        /// Adds one monthly row as its own eight-column table, so each row can fall on a new page
        /// independently. Columns 2 and 3 are left empty. Columns 7 and 8 print the values already
        /// stored in the row; nothing is computed here.
        /// </summary>
        private void MakeDetail(Document document, DSCertificadosSueldo.CertificadosRow wDR)
        {
            PdfPTable wPdfPTable = new PdfPTable(8);
            wPdfPTable.DefaultCell.Padding = 1;
            
            float [] widths = new float[]{14.0f,13.0f,13.0f,13.0f,11.0f,10.0f,13.0f,13.0f} ;
            wPdfPTable.SetTotalWidth(widths);
            wPdfPTable.WidthPercentage = 98;    
            wPdfPTable.DefaultCell.BorderWidth = 0.5f;
            wPdfPTable.DefaultCell.BorderWidthBottom = 0;
            wPdfPTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            // These assignments override the 0.5 width set above, leaving every border at zero, so
            // detail rows print without lines.
            wPdfPTable.DefaultCell.BorderWidthTop = 0;
            wPdfPTable.DefaultCell.BorderWidthLeft = 0;
            wPdfPTable.DefaultCell.BorderWidthRight = 0;
            wPdfPTable.DefaultCell.BorderWidthBottom = 0;
            wPdfPTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;

            wPdfPTable.AddCell(new Phrase(wDR.NombreMes ,this.fntTblDetail));
            wPdfPTable.AddCell(new Phrase("" ,this.fntTblDetail));
            wPdfPTable.AddCell(new Phrase("" ,this.fntTblDetail));
            wPdfPTable.AddCell(new Phrase(wDR.TotalAfectaImpuesto.ToString("##,0") ,this.fntTblDetail));
            wPdfPTable.AddCell(new Phrase(wDR.ImpTotal.ToString("##,0"),this.fntTblDetail));
            // The "N" format prints the factor with the culture's default two decimals and group
            // separators. For example, 1.0235 prints as "1.02" with an invariant culture.
            wPdfPTable.AddCell(new Phrase(wDR.FactorIPC.ToString("N"),this.fntTblDetail));
            wPdfPTable.AddCell(new Phrase(wDR.ColumnaCertificado7.ToString("##,0"),this.fntTblDetail));
            wPdfPTable.AddCell(new Phrase(wDR.ColumnaCertificado8.ToString("##,0"),this.fntTblDetail));
            document.Add(wPdfPTable);

            this.RowPrinted++;
        }
        /// <summary>
        /// Prints the totals for one employee, then the legal text and the signature block.
        /// wTotales must hold only that employee's sums, which CreateReport ensures by replacing it
        /// after each footer.
        /// </summary>
        private void MakeGroupFooter(Document document, DSEmpresa.EmpresaRow wDR, TotalesCertificados wTotales)
        {
            PdfPTable wPdfPTable = new PdfPTable(8);
            float [] widths = new float[]{8.0f,14.0f,13.0f,15.0f,8.0f,14.0f,13.0f,15.0f} ;
            wPdfPTable.SetTotalWidth(widths);
            wPdfPTable.WidthPercentage = 95;  
            wPdfPTable.DefaultCell.BorderWidth = 0;  
            wPdfPTable.DefaultCell.BorderWidthTop = 0;  
            wPdfPTable.DefaultCell.BorderWidthLeft = 0;  
            wPdfPTable.DefaultCell.BorderWidthRight = 0;  
            wPdfPTable.DefaultCell.BorderWidthBottom = 0.5f;
            // A row of eight blank cells with only a bottom border draws a rule under the last
            // detail row.
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));

            wPdfPTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            wPdfPTable.DefaultCell.BorderWidthTop = 0.5f;
            wPdfPTable.DefaultCell.BorderWidthLeft = 0;
            wPdfPTable.DefaultCell.BorderWidthRight = 0;
            wPdfPTable.DefaultCell.BorderWidthBottom = 0.5f;

            // Totals go in columns 4, 5, 7 and 8. Column 6 stays blank because the factors are not
            // summed.
            wPdfPTable.AddCell(new Phrase(" " , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" " , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" " , this.fntTblFooter));

            // The "##,0" format rounds the double to a whole number with group separators. For
            // example, 1234567.6 prints as "1,234,568" with an invariant culture.
            wPdfPTable.AddCell(new Phrase(wTotales.TotalAfectoImpuesto.ToString("##,0") , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(wTotales.ImpTotal.ToString("##,0") , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" " , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(wTotales.ColumnaCertificado7.ToString("##,0") , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(wTotales.ColumnaCertificado8.ToString("##,0") , this.fntTblFooter));

            document.Add(wPdfPTable);
            
            // A 70/30 two-column table. The legal text spans both columns, and then each pair of
            // cells puts a blank on the left and content on the right. This places the signature
            // line, name, Rut and title in the right 30%.
            wPdfPTable = new PdfPTable(2);
            float [] widths2 = new float[2] {70.0f, 30.0f};
            wPdfPTable.SetTotalWidth(widths2);
            wPdfPTable.WidthPercentage = 95;  
            wPdfPTable.DefaultCell.BorderWidth = 0;  
            wPdfPTable.DefaultCell.Colspan = 2;  
            wPdfPTable.AddCell(new Phrase("               Se extiende el presente certificado en cumplimiento de lo dispuesto en la Resolución Ex. Nº 6.509 del servicio de Impuesto Internos,",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase("publicada en el Diario Oficial de fecha 20 de diciembre de 1993 y sus modificaciónes posteriores.",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" ",this.fntTblFooter));
            wPdfPTable.DefaultCell.Colspan = 1;  
            wPdfPTable.DefaultCell.HorizontalAlignment = Element.ALIGN_CENTER;
            wPdfPTable.AddCell(new Phrase(" " , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase("-----------------------------------------" , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" " , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(wDR.Representante , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" " , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(wDR.RutRepresentante + "-" + wDR.DVRepresentante , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase(" " , this.fntTblFooter));
            wPdfPTable.AddCell(new Phrase("Representante Legal" , this.fntTblFooter));
            document.Add(wPdfPTable);
        }
       
        /// <summary>
        /// Writes the whole report to FileOut. The page is A4 with zero side margins, a top margin
        /// of 5 and a bottom margin of 20. Exceptions from file access or data lookups are not
        /// caught, so the document may be left unclosed.
        /// </summary>
        public void CreateReport()
        {
            string outputPDFFile = this._fileOut;
            Document document = new Document(PageSize.A4, 0, 0, 5, 20);
                PdfWriter.GetInstance(document, new FileStream(outputPDFFile, FileMode.Create));
                document.Open();

                // -1 means no employee group has started yet.
                int rutPG = (-1);
                TotalesCertificados wTotales = new TotalesCertificados();
                //*** Encabezado General
                foreach (DSCertificadosSueldo.CertificadosRow wDR in this.DataSource.Tables[0].Rows)
                {
                    // A row with Rutt 0 never starts a group. It is drawn and summed under the
                    // current employee, so the Rutt sequence 5, 5, 0, 7 keeps the 0 row on
                    // employee 5's certificate. If the first row has Rutt 0, it is printed before
                    // any header.
                    if (rutPG != wDR.Rutt && wDR.Rutt != 0)
                    {
                        //*** Pié de grupo
                        if (rutPG != (-1))
                        {
                            // Runs only when a previous group exists. The order matters: footer,
                            // then new page, then fresh totals, so sums never carry into the next
                            // employee.
                            this.MakeGroupFooter(document , ((DSEmpresa.EmpresaRow)((this.DataSourceEmpresa.Empresa).Rows[0])) , wTotales );
                            document.NewPage();
                            wTotales = new TotalesCertificados();
                        }
                        this.PageHeader(document , wDR);
                        rutPG = wDR.Rutt;
                    }
                    this.MakeDetail(document , wDR);
                    // Totals are added after each detail row, so the footer sums exactly the rows
                    // printed above it.
                    wTotales.TotalAfectoImpuesto += wDR.TotalAfectaImpuesto;
                    wTotales.ImpTotal += wDR.ImpTotal;
                    wTotales.ColumnaCertificado7 += wDR.ColumnaCertificado7;
                    wTotales.ColumnaCertificado8 += wDR.ColumnaCertificado8;
                }
                // Closes the last group. With no rows at all, this still runs and prints a footer
                // with zero totals and no header.
                this.MakeGroupFooter(document , ((DSEmpresa.EmpresaRow)((this.DataSourceEmpresa.Empresa).Rows[0])) , wTotales);
                // Close finishes the PDF structure. The file is incomplete until this call.
                document.Close();
            

        }
        #endregion        
        
    }
    /// <summary>
    /// A plain accumulator of four double totals, all starting at zero. CreateReport creates a new
    /// one for each employee and adds each detail row's amounts into it.
    /// </summary>
    public class TotalesCertificados
    {
        private double _TotalAfectoImpuesto;
        private double _ImpTotal;
        private double _ColumnaCertificado7;
        private double _ColumnaCertificado8;
        public TotalesCertificados()
        {}
        public double TotalAfectoImpuesto
        {
            set{this._TotalAfectoImpuesto = value;}
            get{return this._TotalAfectoImpuesto;}
        }
        public double ImpTotal
        {
            set{this._ImpTotal = value;}
            get{return this._ImpTotal;}
        }
        public double ColumnaCertificado7
        {
            set{this._ColumnaCertificado7 = value;}
            get{return this._ColumnaCertificado7;}
        }
        public double ColumnaCertificado8
        {
            set{this._ColumnaCertificado8 = value;}
            get{return this._ColumnaCertificado8;}
        }
    }    
}
