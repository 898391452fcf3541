// Stands in for iTextSharp (the PDF library): Image.GetInstance(bytes) and Alignment as the reports
// call them. The picture is drawn through PDFsharp at one point per pixel, as iTextSharp does.
using System;
using System.IO;
using PdfSharp.Drawing;

namespace iTextSharp.text
{
	public class Image : Rectangle, IElement
	{
		internal XImage _imagen;
		private int _alineacion = Element.ALIGN_LEFT;

		private Image(XImage imagen) : base(imagen.PixelWidth, imagen.PixelHeight)
		{
			_imagen = imagen;
		}

		public int Alignment
		{
			get { return _alineacion; }
			set { _alineacion = value; }
		}

		/// <summary>
		/// Imagen desde sus bytes. PDFsharp lee JPEG, PNG y BMP; otro formato (GIF, TIFF) pasa
		/// antes a PNG con System.Drawing.
		/// </summary>
		public static Image GetInstance(byte[] imgb)
		{
			try
			{
				return new Image(XImage.FromStream(new MemoryStream(imgb)));
			}
			catch (Exception)
			{
				MemoryStream png = new MemoryStream();
				using (System.Drawing.Image imagen = System.Drawing.Image.FromStream(new MemoryStream(imgb)))
					imagen.Save(png, System.Drawing.Imaging.ImageFormat.Png);
				png.Position = 0;
				return new Image(XImage.FromStream(png));
			}
		}
	}
}
