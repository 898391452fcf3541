/*
 * Static helpers for web responses: a Spanish month-name lookup, sending a generated PDF file to
 * the browser and then deleting it, and writing a DataTable as an HTML table served with the Excel
 * content type. The response methods clear what was buffered, write their content and end the
 * response.
 */
using System;
using System.Data;
using sdc=System.Data.Common;

using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Text;

namespace Remuneraciones.Utils
{
	/// <summary>
	/// Summary description for UtilsRem.
	/// </summary>
	public class UtilsRem
	{
		public UtilsRem()
		{
		}


		/// <summary>
		/// Maps 1 to 12 to Spanish month names; any other value, 0 or 13 included, gives an empty
		/// string.
		/// </summary>
		public static string GetMesName (int _mes) 
		{
			switch (_mes) 
			{
				case 1:
					return "Enero";
				case 2:
					return "Febrero";
				case 3:
					return "Marzo";
				case 4:
					return "Abril";
				case 5:
					return "Mayo";
				case 6:
					return "Junio";
				case 7:
					return "Julio";
				case 8:
					return "Agosto";
				case 9:
					return "Septiembre";
				case 10:
					return "Octubre";
				case 11:
					return "Noviembre";
				case 12:
					return "Diciembre";
				default:
					return "";
			}
		}

		/// <summary>
		/// The file is read fully into memory and deleted before anything is written, and
		/// Content-Length comes from its size on disk.
		/// </summary>
		public static void CreateResponse(System.Web.HttpResponse Response, string pFileName)
		{
			FileInfo fi = new FileInfo(pFileName);

			Response.ClearContent();
			Response.ClearHeaders();
			Response.ContentType = "application/pdf";
			Response.AddHeader("Content-disposition", "inline;filename=" + fi.Name);
			Response.AddHeader("Content-Length", fi.Length.ToString());

			byte[] download = GetContentsOfFile(fi);
			DeleteFile(pFileName);
			Response.BinaryWrite(download);
			Response.Flush();
			// Response.End stops the request by throwing ThreadAbortException, which is why the
			// call sits in a try.
			try 
			{
				Response.End();
			}
			catch
			{}
		}

		/// <summary>
		/// Delete errors are ignored, so a locked or missing file does not stop the response.
		/// </summary>
		private static void DeleteFile(string pFile)
		{
			try
			{
				File.Delete(pFile);
			}
			catch
			{}
		}
		
		private static byte[] GetContentsOfFile(FileInfo fi)
		{
			using (BinaryReader br = new BinaryReader(new FileStream(fi.FullName, FileMode.Open, FileAccess.Read)))
			{
				return br.ReadBytes((int)fi.Length);
			}
		}

		public static void CreateExcelFile(System.Web.HttpResponse Response, DataTable dt)
		{
			Response.Clear();
			Response.Buffer = true;
			Response.ContentType = "application/vnd.ms-excel";
			Response.Charset = "";			
			StringBuilder sb = new StringBuilder("");
			sb.Append("<html><body><table><tr>");

			// Only ReadOnly columns are exported, both as captions here and as cells below, where
			// i tracks the column of each value.
			foreach (DataColumn dc in dt.Columns)
				if(dc.ReadOnly)
					sb.Append("<td>" + dc.Caption + "</td>");
			
			sb.Append("</tr>");

			foreach (DataRow dr in dt.Rows)
			{
				sb.Append("<tr>");
				int i = 0;
				foreach (object o in dr.ItemArray)
				{
					if(dr.Table.Columns[i].ReadOnly)
					{
						string resul = "";
						// DateTime values print as short dates; other values use ToString, which
						// leaves DBNull cells empty.
						if(o.GetType().Name == "String")
							resul = o.ToString();
						else if(o.GetType().Name == "DateTime")
							resul = DateTime.Parse(o.ToString()).ToShortDateString();
						else
							resul = o.ToString();
					
						sb.Append("<td>" + HttpUtility.HtmlEncode(resul) + "</td>");
					}
					i++;
				}
				sb.Append("</tr>");
			}
			sb.Append("</table></body></html>");

			System.IO.StringWriter sw = new System.IO.StringWriter();
			HtmlTextWriter hw = new HtmlTextWriter(sw);
			Response.Clear();
			Response.Buffer = true;
			Response.ClearContent();
			Response.ClearHeaders();
			Response.ContentType = "application/vnd.ms-excel";
			// The file name offered is always Prueba.xls.
			Response.AddHeader("Content-disposition", "inline;filename=Prueba.xls");
			Response.Write(sb.ToString());
			Response.Flush();
			Response.SuppressContent = true;
			try 
			{
				Response.End();
			}
			catch
			{
			}
		}
	}
}
