// Stands in for iTextSharp (the PDF library): Font, FontFactory, BaseFont, Phrase and Color as the
// reports call them. Fonts are written through PDFsharp; every family resolves to Debian's Liberation
// fonts (fonts-liberation), made with the widths of Helvetica/Arial, Times and Courier; a font file is used as it is.
using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using iTextSharp.text.pdf;

namespace iTextSharp.text
{
	/// <summary>
	/// Letra: familia (o archivo de la fuente), tamaño y negrita.
	/// </summary>
	public class Font
	{
		public const int NORMAL = 0;
		public const int BOLD = 1;

		private static XGraphics _medidor;

		internal string _familia;
		internal float _tamano;
		private bool _negrita;
		private XFont _fuente;

		static Font()
		{
			if (GlobalFontSettings.FontResolver == null)
				GlobalFontSettings.FontResolver = new ResolvedorFuentes();
			_medidor = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
		}

		public Font(BaseFont bf, float size) : this(bf._nombre, size, false)
		{
		}

		internal Font(string familia, float tamano, bool negrita)
		{
			_familia = familia;
			_tamano = tamano;
			_negrita = negrita;
		}

		internal XFont Fuente
		{
			get
			{
				if (_fuente == null)
					_fuente = new XFont(_familia, _tamano, _negrita ? XFontStyleEx.Bold : XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
				return _fuente;
			}
		}

		/// <summary>
		/// Ancho en puntos del texto escrito con esta letra.
		/// </summary>
		internal double Medir(string texto)
		{
			return texto.Length == 0 ? 0 : _medidor.MeasureString(texto, Fuente).Width;
		}
	}

	public class FontFactory
	{
		public const string HELVETICA = "Helvetica";

		public static Font GetFont(string fontname, float size, int style)
		{
			return new Font(fontname, size, (style & Font.BOLD) != 0);
		}
	}

	/// <summary>
	/// Texto con su letra; sin letra, Helvetica 12.
	/// </summary>
	public class Phrase
	{
		internal string _texto;
		internal Font _fuente;

		public Phrase(string str) : this(str, new Font(FontFactory.HELVETICA, 12, false))
		{
		}

		public Phrase(string str, Font font)
		{
			_texto = str == null ? "" : str;
			_fuente = font;
		}
	}

	public class Color
	{
		public static readonly Color WHITE = new Color(255, 255, 255);
		public static readonly Color LIGHT_GRAY = new Color(192, 192, 192);

		internal XColor _color;

		private Color(int r, int g, int b)
		{
			_color = XColor.FromArgb(r, g, b);
		}
	}
}

namespace iTextSharp.text.pdf
{
	/// <summary>
	/// Fuente base: nombre de una familia o ruta de un archivo .ttf.
	/// </summary>
	public class BaseFont
	{
		public const string HELVETICA = "Helvetica";
		public const string CP1252 = "Cp1252";

		internal string _nombre;

		private BaseFont(string nombre)
		{
			_nombre = nombre;
		}

		public static BaseFont CreateFont(string name, string encoding, bool embedded)
		{
			if (name.ToLower().EndsWith(".ttf") && !File.Exists(name))
				throw new IOException(name + " not found as file or resource.");
			return new BaseFont(name);
		}
	}

	/// <summary>
	/// Resuelve para PDFsharp cada familia en las fuentes Liberation de Debian, de los mismos anchos:
	/// Helvetica, Arial y las demás en Liberation Sans, Times en Liberation Serif, Courier en
	/// Liberation Mono; un archivo .ttf se usa tal cual.
	/// </summary>
	internal class ResolvedorFuentes : IFontResolver
	{
		private const string DIRECTORIO = "/usr/share/fonts/truetype/liberation/";

		public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
		{
			if (File.Exists(familyName))
				return new FontResolverInfo(familyName);
			string familia = familyName.ToLower();
			string archivo = "LiberationSans";
			if (familia.Contains("courier"))
				archivo = "LiberationMono";
			else if (familia.Contains("times"))
				archivo = "LiberationSerif";
			return new FontResolverInfo(DIRECTORIO + archivo + (bold ? "-Bold" : "-Regular") + ".ttf");
		}

		public byte[] GetFont(string faceName)
		{
			return File.ReadAllBytes(faceName);
		}
	}
}
