/*
 * Static helpers for the login UI: message texts, a focus script, connection strings cached in the
 * page Cache, creation of forms-authentication ticket cookies, salt generation and salted SHA1
 * hashing. The Login page calls VerifyPassword first and then MakeCookie. VerifyPassword loads the
 * user through the security controller for the AsistenciaP system. It hashes the typed password
 * followed by the stored SaltHash, the same order CreatePasswordHash uses, so a stored hash
 * matches only if it was built that way.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;
using System.Web.Security;
using System.Configuration;
using Municipalidad.Utils;

namespace Login.UILogin
{
	using ControllerSeguridad = global::Seguridad.EventsController;
	using Seguridad = global::Seguridad.DataSetFT;

	/// <summary>
	/// The private constructor and the sealed modifier leave only the static members usable.
	/// </summary>
	internal sealed class Projecto
	{
		internal enum eConnection { AyudaSocial, Seguridad }
		internal enum eStateButton { Nuevo, Guardar, Modificar, Eliminar, Inicializar }
		/// <summary>
		/// These numbers are compared with the TipoUsuario column; Login checks for UserAdmin (2).
		/// </summary>
		internal enum eTypeUsuario { UserNormal = 3, UserAdmin = 2, UserAdminFull = 1 }

		public const string messageRut = "El rut es incorrecto.";
		public const string messageEOF = "El registro no existe.";
		public const string messageEOFCreate = "El registro no existe. Complete el resto de los datos si desea crearlo.";
		public const string messageDelete = "¿Está seguro que desea eliminar el registro permanentemente?";

		private Projecto() { }

		internal static string MessageNull(string field)
		{
			return "El contenido del campo '" + field + "' no puede ser un valor nulo, debe ingresar un valor aquí.";
		}
		
		internal static void SetFocus(System.Web.UI.Page page, System.Web.UI.Control control)
		{
			// The key "SetFocus" is fixed, so only the first call per page registers a script, and
			// later calls are ignored.
			page.RegisterStartupScript("SetFocus","<script>document.forms[0]."+ control.ClientID +".focus();</script>");
		}

		internal static string GetConnectionString(System.Web.UI.Page page, eConnection connection)
		{
			string connectionString = null;

			switch (connection)
			{
				case eConnection.AyudaSocial:
					connectionString = (string) page.Cache["ConnectionAyudaSocial"];
					break;
				case eConnection.Seguridad:
					connectionString = (string) page.Cache["ConnectionSeguridad"];
					break;
			}

			// On a cache miss the value is read from appSettings and stored in the Cache, so later
			// requests skip the configuration read. An enum value without a case returns null.
			if (connectionString == null)
			{
				switch (connection)
				{
					case eConnection.AyudaSocial:
						page.Cache["ConnectionAyudaSocial"] = ConfigurationSettings.AppSettings["ConnectionAyudaSocial"];
						connectionString = (string) page.Cache["ConnectionAyudaSocial"];
						break;
					case eConnection.Seguridad:
						page.Cache["ConnectionSeguridad"] = ConfigurationSettings.AppSettings["ConnectionSeguridad"];
						connectionString = (string) page.Cache["ConnectionSeguridad"];
						break;
				}
			}

			return connectionString;
		}

		public static System.Web.HttpCookie MakeCookie(string myRoles, string Usuario)
		{
			// Loads the forms configuration, so that FormsCookieName and the encryption settings
			// are set before use.
			FormsAuthentication.Initialize();
			// The ticket is version 1, issued now, expires in five minutes and is not persistent.
			// The role string goes in UserData.
			FormsAuthenticationTicket tkt = new FormsAuthenticationTicket(1, Usuario, DateTime.Now, DateTime.Now.AddMinutes(5), false, myRoles);
			string cookiestr = FormsAuthentication.Encrypt(tkt);
			return new HttpCookie(FormsAuthentication.FormsCookieName, cookiestr);
		}

		internal static string CreateSalt(int size)
		{
			RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
			byte[] buff = new byte[size];

			rng.GetBytes(buff);

			// Base64 length is 4 times size/3 rounded up; for example, 16 bytes give 24
			// characters.
			return Convert.ToBase64String(buff);
		}

		internal static string CreatePasswordHash(string pwd, string salt)
		{
			string saltAndPwd = pwd + salt;
			return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(saltAndPwd, "SHA1");
		}

        internal static bool VerifyPassword(int RutEmpresa, string Usuario, string Contrasena, out Seguridad.DSUsuarioByEmpresaAndTrabajador ds)
        {

            ControllerSeguridad.Controller controller = ControllerSeguridad.Controller.GetInstance();

            ds = controller.LoadUsuarioByEmpresaAndTrabajador( RutEmpresa, Usuario,
                                                                ControllerSeguridad.Controller.Sistemas.AsistenciaP );
            // With no row the method returns false, while ds is still assigned.
            if (ds.Tables[0].Rows.Count == 0)
                return false;

            Seguridad.DSUsuarioByEmpresaAndTrabajador.UsuarioByEmpresaAndTrabajadorRow row = (Seguridad.DSUsuarioByEmpresaAndTrabajador.UsuarioByEmpresaAndTrabajadorRow)ds.Tables[0].Rows[0];
            string saltAndPwd = Contrasena + row.SaltHash;
           
            string hashPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(saltAndPwd, "SHA1");

           // The hash is compared as uppercase hex with a case-sensitive Equals, so the stored
           // Password must be in the same 40-character form.
           return hashPwd.Equals(row.Password);
        }

	}
}
