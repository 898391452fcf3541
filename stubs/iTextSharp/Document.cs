// Stands in for iTextSharp (the PDF library): Document, PageSize, Rectangle, Element and PdfWriter
// as the reports call them. The document lays tables and images out from the top of each page and
// writes the file through PDFsharp.
using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace iTextSharp.text
{
	/// <summary>
	/// Lo que se puede agregar a un Document (tablas e imágenes).
	/// </summary>
	public interface IElement
	{
	}

	/// <summary>
	/// Constantes de alineación.
	/// </summary>
	public class Element
	{
		public const int ALIGN_LEFT = 0;
		public const int ALIGN_CENTER = 1;
		public const int ALIGN_RIGHT = 2;
		public const int ALIGN_JUSTIFIED = 3;
	}

	/// <summary>
	/// Rectángulo: tamaño de página, base de celdas e imágenes.
	/// </summary>
	public class Rectangle : Element
	{
		public const int NO_BORDER = 0;

		internal float _ancho;
		internal float _alto;

		public Rectangle(float ancho, float alto)
		{
			_ancho = ancho;
			_alto = alto;
		}

		/// <summary>
		/// La misma hoja apaisada.
		/// </summary>
		public Rectangle Rotate()
		{
			return new Rectangle(_alto, _ancho);
		}
	}

	public class PageSize
	{
		public static readonly Rectangle A4 = new Rectangle(595, 842);
	}

	/// <summary>
	/// Documento PDF: recibe tablas e imágenes y las ubica de arriba hacia abajo, pasando a la
	/// página siguiente cuando no caben.
	/// </summary>
	public class Document
	{
		#region Atributos

		private Rectangle _tamano;
		private float _margenIzq;
		private float _margenDer;
		private float _margenSup;
		private float _margenInf;

		internal Stream _salida;
		private PdfDocument _pdf;
		private XGraphics _grafico;		// página actual; null mientras no tenga contenido
		private double _y;				// primera posición libre desde el borde superior
		private bool _abierto;

		#endregion

		public Document(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
		{
			_tamano = pageSize;
			_margenIzq = marginLeft;
			_margenDer = marginRight;
			_margenSup = marginTop;
			_margenInf = marginBottom;
		}

		#region Métodos públicos

		public void Open()
		{
			_pdf = new PdfDocument();
			_abierto = true;
		}

		public bool IsOpen()
		{
			return _abierto;
		}

		/// <summary>
		/// Cierra la página actual; una página sin contenido no se cierra (no deja hojas en blanco).
		/// </summary>
		public void NewPage()
		{
			if (_grafico != null)
			{
				_grafico.Dispose();
				_grafico = null;
			}
		}

		public void Add(IElement element)
		{
			if (element is Image)
				AgregarImagen((Image)element);
			else
				((iTextSharp.text.pdf.PdfPTable)element).Dibujar(this);
		}

		/// <summary>
		/// Escribe el archivo y cierra el stream del PdfWriter.
		/// </summary>
		public void Close()
		{
			if (!_abierto)
				return;
			_abierto = false;
			NewPage();
			try
			{
				if (_pdf.PageCount == 0)
					throw new IOException("The document has no pages.");
				_pdf.Save(_salida, false);
			}
			finally
			{
				_salida.Close();
			}
		}

		#endregion

		#region Ubicación en la página

		internal double Izquierda
		{
			get { return _margenIzq; }
		}

		internal double AnchoUtil
		{
			get { return _tamano._ancho - _margenIzq - _margenDer; }
		}

		internal double Y
		{
			get { return _y; }
			set { _y = value; }
		}

		/// <summary>
		/// Indica si lo que mide alto cabe en lo que queda de la página (una página nueva siempre sirve).
		/// </summary>
		internal bool Cabe(double alto)
		{
			return _grafico == null || _y + alto <= _tamano._alto - _margenInf;
		}

		/// <summary>
		/// Devuelve el dibujo de la página actual, abriendo una página nueva si no hay.
		/// </summary>
		internal XGraphics Pagina()
		{
			if (_grafico == null)
			{
				PdfPage pagina = _pdf.AddPage();
				pagina.Width = XUnit.FromPoint(_tamano._ancho);
				pagina.Height = XUnit.FromPoint(_tamano._alto);
				_grafico = XGraphics.FromPdfPage(pagina);
				_y = _margenSup;
			}
			return _grafico;
		}

		private void AgregarImagen(Image imagen)
		{
			double escala = Math.Min(1, Math.Min(AnchoUtil / imagen._ancho, (_tamano._alto - _margenSup - _margenInf) / imagen._alto));
			double ancho = imagen._ancho * escala;
			double alto = imagen._alto * escala;
			if (!Cabe(alto))
				NewPage();
			XGraphics g = Pagina();
			double x = _margenIzq;
			if (imagen.Alignment == Element.ALIGN_CENTER)
				x += (AnchoUtil - ancho) / 2;
			else if (imagen.Alignment == Element.ALIGN_RIGHT)
				x += AnchoUtil - ancho;
			g.DrawImage(imagen._imagen, x, _y, ancho, alto);
			_y += alto;
		}

		#endregion
	}
}

namespace iTextSharp.text.pdf
{
	/// <summary>
	/// Asocia el documento al stream donde se escribirá al cerrarlo.
	/// </summary>
	public class PdfWriter
	{
		private PdfWriter()
		{
		}

		public static PdfWriter GetInstance(Document document, Stream os)
		{
			document._salida = os;
			return new PdfWriter();
		}
	}
}
