// Stands in for iTextSharp (the PDF library): PdfPTable and PdfPCell as the reports call them.
// The table is laid out row by row with its relative column widths and its width percentage, the
// text wraps inside the cells, a row that doesn't fit goes to the next page (repeating the
// HeaderRows rows there), and fills, text and borders are drawn through PDFsharp.
using System;
using System.Collections.Generic;
using PdfSharp.Drawing;

namespace iTextSharp.text.pdf
{
	/// <summary>
	/// Celda: bordes, fondo, relleno, interlineado, alineación y columnas que abarca.
	/// </summary>
	public class PdfPCell : Rectangle
	{
		#region Constantes

		// lados del borde, como en iTextSharp
		private const int ARRIBA = 1;
		private const int ABAJO = 2;
		private const int IZQUIERDA = 4;
		private const int DERECHA = 8;

		#endregion

		#region Atributos

		private int _borde = ARRIBA | ABAJO | IZQUIERDA | DERECHA;
		private float _anchoBorde = 0.5f;
		private float[] _anchoLado = { -1, -1, -1, -1 };	// arriba, abajo, izquierda, derecha; -1: el de BorderWidth
		private Color _fondo;
		private float _relleno = 2;
		private int _colspan = 1;
		private int _alineacion = Element.ALIGN_LEFT;
		private float _interlineadoFijo = 0;
		private float _interlineadoMultiplo = 1;
		private float _espacioParrafo = 0;
		private Phrase _frase;

		#endregion

		internal PdfPCell() : base(0, 0)
		{
		}

		/// <summary>
		/// Copia de la celda por defecto con el texto de la nueva celda.
		/// </summary>
		internal PdfPCell Copia(Phrase frase)
		{
			PdfPCell celda = (PdfPCell)MemberwiseClone();
			celda._anchoLado = (float[])_anchoLado.Clone();
			celda._frase = frase;
			return celda;
		}

		#region Propiedades

		public int Border
		{
			get { return _borde; }
			set { _borde = value; }
		}

		public float BorderWidth
		{
			get { return _anchoBorde; }
			set { _anchoBorde = value; }
		}

		public float BorderWidthTop
		{
			get { return AnchoLado(0, ARRIBA); }
			set { FijarLado(0, ARRIBA, value); }
		}

		public float BorderWidthBottom
		{
			get { return AnchoLado(1, ABAJO); }
			set { FijarLado(1, ABAJO, value); }
		}

		public float BorderWidthLeft
		{
			get { return AnchoLado(2, IZQUIERDA); }
			set { FijarLado(2, IZQUIERDA, value); }
		}

		public float BorderWidthRight
		{
			get { return AnchoLado(3, DERECHA); }
			set { FijarLado(3, DERECHA, value); }
		}

		public Color BackgroundColor
		{
			get { return _fondo; }
			set { _fondo = value; }
		}

		public float Padding
		{
			get { return _relleno; }
			set { _relleno = value; }
		}

		public int Colspan
		{
			get { return _colspan; }
			set { _colspan = value; }
		}

		public int HorizontalAlignment
		{
			get { return _alineacion; }
			set { _alineacion = value; }
		}

		public float ExtraParagraphSpace
		{
			get { return _espacioParrafo; }
			set { _espacioParrafo = value; }
		}

		/// <summary>
		/// Interlineado = fijo + múltiplo * tamaño de la letra.
		/// </summary>
		public void SetLeading(float fixedLeading, float multipliedLeading)
		{
			_interlineadoFijo = fixedLeading;
			_interlineadoMultiplo = multipliedLeading;
		}

		#endregion

		#region Bordes

		/// <summary>
		/// Un ancho de lado mayor que cero pone ese lado en el borde; cero lo quita.
		/// </summary>
		private void FijarLado(int indice, int lado, float ancho)
		{
			_anchoLado[indice] = ancho;
			if (ancho > 0)
				_borde |= lado;
			else
				_borde &= ~lado;
		}

		private float AnchoLado(int indice, int lado)
		{
			if ((_borde & lado) == 0)
				return 0;
			return _anchoLado[indice] >= 0 ? _anchoLado[indice] : _anchoBorde;
		}

		private static void Linea(XGraphics g, float ancho, double x1, double y1, double x2, double y2)
		{
			if (ancho > 0)
				g.DrawLine(new XPen(XColors.Black, ancho), x1, y1, x2, y2);
		}

		#endregion

		#region Texto

		private float Interlineado
		{
			get { return _interlineadoFijo + _interlineadoMultiplo * _frase._fuente._tamano; }
		}

		/// <summary>
		/// Parte el texto en las líneas que caben en el ancho dado. La última línea de cada
		/// párrafo termina en '\n' (no se justifica y lleva el espacio extra de párrafo).
		/// </summary>
		private List<string> Lineas(double ancho)
		{
			List<string> lineas = new List<string>();
			if (_frase == null || _frase._texto.Length == 0)
				return lineas;
			Font fuente = _frase._fuente;
			foreach (string parrafo in _frase._texto.Replace("\t", " ").Replace("\r", "").Split('\n'))
			{
				string linea = "";
				int i = 0;
				while (i < parrafo.Length)
				{
					// palabra con los espacios que la preceden
					int fin = i;
					while (fin < parrafo.Length && parrafo[fin] == ' ')
						fin++;
					while (fin < parrafo.Length && parrafo[fin] != ' ')
						fin++;
					string palabra = parrafo.Substring(i, fin - i);
					i = fin;
					if (linea.Length > 0 && fuente.Medir((linea + palabra).TrimEnd()) > ancho)
					{
						lineas.Add(linea.TrimEnd());
						linea = palabra.TrimStart();
					}
					else
						linea += palabra;
					// una palabra más ancha que la celda se corta donde llegue
					while (linea.Length > 1 && fuente.Medir(linea.TrimEnd()) > ancho)
					{
						int largo = linea.Length - 1;
						while (largo > 1 && fuente.Medir(linea.Substring(0, largo)) > ancho)
							largo--;
						lineas.Add(linea.Substring(0, largo));
						linea = linea.Substring(largo);
					}
				}
				lineas.Add(linea.TrimEnd() + "\n");
			}
			return lineas;
		}

		/// <summary>
		/// Alto de la celda con el ancho dado: relleno, líneas e interlineado.
		/// </summary>
		internal double Alto(double ancho)
		{
			double alto = 2 * _relleno;
			List<string> lineas = Lineas(ancho - 2 * _relleno);
			for (int i = 0; i < lineas.Count; i++)
				alto += Interlineado + (lineas[i].EndsWith("\n") && i < lineas.Count - 1 ? _espacioParrafo : 0);
			return alto;
		}

		/// <summary>
		/// Dibuja fondo, texto y bordes de la celda en el rectángulo dado.
		/// </summary>
		internal void Dibujar(XGraphics g, double x1, double y1, double x2, double y2)
		{
			if (_fondo != null)
				g.DrawRectangle(new XSolidBrush(_fondo._color), x1, y1, x2 - x1, y2 - y1);

			double ancho = x2 - x1 - 2 * _relleno;
			List<string> lineas = Lineas(ancho);
			double y = y1 + _relleno;
			for (int i = 0; i < lineas.Count; i++)
			{
				y += Interlineado;
				bool finParrafo = lineas[i].EndsWith("\n");
				string texto = lineas[i].TrimEnd('\n');
				double sobra = ancho - _frase._fuente.Medir(texto);
				double x = x1 + _relleno;
				if (_alineacion == Element.ALIGN_CENTER)
					x += sobra / 2;
				else if (_alineacion == Element.ALIGN_RIGHT)
					x += sobra;
				if (_alineacion == Element.ALIGN_JUSTIFIED && !finParrafo && texto.Contains(" "))
				{
					// el espacio que sobra se reparte entre las palabras
					string[] palabras = texto.Split(' ');
					double extra = sobra / (palabras.Length - 1);
					foreach (string palabra in palabras)
					{
						g.DrawString(palabra, _frase._fuente.Fuente, XBrushes.Black, x, y, XStringFormats.BaseLineLeft);
						x += _frase._fuente.Medir(palabra + " ") + extra;
					}
				}
				else if (texto.Length > 0)
					g.DrawString(texto, _frase._fuente.Fuente, XBrushes.Black, x, y, XStringFormats.BaseLineLeft);
				if (finParrafo)
					y += _espacioParrafo;
			}

			Linea(g, BorderWidthTop, x1, y1, x2, y1);
			Linea(g, BorderWidthBottom, x1, y2, x2, y2);
			Linea(g, BorderWidthLeft, x1, y1, x1, y2);
			Linea(g, BorderWidthRight, x2, y1, x2, y2);
		}

		#endregion
	}

	/// <summary>
	/// Tabla: las celdas se agregan de izquierda a derecha; sólo las filas completas se dibujan.
	/// </summary>
	public class PdfPTable : IElement
	{
		#region Atributos

		private float[] _anchos;
		private float _porcentaje = 80;
		private int _filasEncabezado = 0;
		private PdfPCell _celdaDefecto = new PdfPCell();
		private List<PdfPCell[]> _filas = new List<PdfPCell[]>();
		private PdfPCell[] _filaActual;
		private int _columnaActual = 0;

		#endregion

		public PdfPTable(int numColumns)
		{
			_anchos = new float[numColumns];
			for (int i = 0; i < numColumns; i++)
				_anchos[i] = 1;
			_filaActual = new PdfPCell[numColumns];
		}

		#region Propiedades y métodos públicos

		public PdfPCell DefaultCell
		{
			get { return _celdaDefecto; }
		}

		public float WidthPercentage
		{
			get { return _porcentaje; }
			set { _porcentaje = value; }
		}

		public int HeaderRows
		{
			get { return _filasEncabezado; }
			set { _filasEncabezado = value; }
		}

		/// <summary>
		/// Anchos de las columnas; valen en proporción al ancho de la tabla.
		/// </summary>
		public void SetTotalWidth(float[] columnWidth)
		{
			_anchos = (float[])columnWidth.Clone();
		}

		/// <summary>
		/// Agrega una celda copiada de DefaultCell; su Colspan no pasa del fin de la fila.
		/// </summary>
		public void AddCell(Phrase phrase)
		{
			PdfPCell celda = _celdaDefecto.Copia(phrase);
			celda.Colspan = Math.Min(Math.Max(celda.Colspan, 1), _anchos.Length - _columnaActual);
			_filaActual[_columnaActual] = celda;
			_columnaActual += celda.Colspan;
			if (_columnaActual >= _anchos.Length)
			{
				_filas.Add(_filaActual);
				_filaActual = new PdfPCell[_anchos.Length];
				_columnaActual = 0;
			}
		}

		#endregion

		#region Dibujo

		/// <summary>
		/// Ubica la tabla centrada en el documento, fila por fila. Una tabla sin filas fuera de
		/// las de encabezado no se dibuja.
		/// </summary>
		internal void Dibujar(Document document)
		{
			if (_filas.Count <= _filasEncabezado)
				return;

			double anchoTabla = document.AnchoUtil * _porcentaje / 100;
			double suma = 0;
			foreach (float ancho in _anchos)
				suma += ancho;
			double[] x = new double[_anchos.Length + 1];
			x[0] = document.Izquierda + (document.AnchoUtil - anchoTabla) / 2;
			for (int i = 0; i < _anchos.Length; i++)
				x[i + 1] = x[i] + anchoTabla * _anchos[i] / suma;

			double[] altos = new double[_filas.Count];
			for (int f = 0; f < _filas.Count; f++)
				for (int c = 0; c < _anchos.Length; c += _filas[f][c].Colspan)
					altos[f] = Math.Max(altos[f], _filas[f][c].Alto(x[c + _filas[f][c].Colspan] - x[c]));

			for (int f = 0; f < _filas.Count; f++)
			{
				// el encabezado empieza en la misma página que la primera fila que le sigue
				double necesario = altos[f];
				if (f == 0)
					for (int e = 1; e <= _filasEncabezado; e++)
						necesario += altos[e];
				if (!document.Cabe(necesario))
				{
					document.NewPage();
					if (f >= _filasEncabezado)
						for (int e = 0; e < _filasEncabezado; e++)
							DibujarFila(document, e, altos[e], x);
				}
				DibujarFila(document, f, altos[f], x);
			}
		}

		private void DibujarFila(Document document, int fila, double alto, double[] x)
		{
			XGraphics g = document.Pagina();
			double y = document.Y;
			for (int c = 0; c < _anchos.Length; c += _filas[fila][c].Colspan)
				_filas[fila][c].Dibujar(g, x[c], y, x[c + _filas[fila][c].Colspan], y + alto);
			document.Y = y + alto;
		}

		#endregion
	}
}
