/*
 * An IPrincipal that carries, besides the identity, a user's session data: user and system ids,
 * company, home link, user type, worker id, and the working month and year. All of these are plain
 * settable properties filled by whoever creates the principal, with no checks; Mes and Ano stay 0
 * until set.
 */
using System;
using System.Security.Principal;

namespace Municipalidad.Utils
{
	public class CustomPrincipal : IPrincipal
	{
		#region Variables de la clase
		private IIdentity _identity;
		private int _idUsuario;
		private int _idSistema;
		private string _idEmpresa;
		private string _linkHomeSistema;
		private int _tipoUsuario;
		private string _usuario;
		private string _idTrabajador;
		private int _mes;
		private int _ano;
		#endregion

		#region Constructor de la clase
		public CustomPrincipal(IIdentity identity)
		{
			_identity = identity;
		}
		#endregion

		#region IPrincipal
		public IIdentity Identity
		{
			get { return _identity; }
		}

		/// <summary>
		/// Every role check returns false, so authorization by role never grants access through
		/// this principal.
		/// </summary>
		public bool IsInRole(string role)
		{
			return false;
		}
		#endregion

		#region Propiedades de la Clase
		public int idUsuario
		{
			get { return _idUsuario; }
			set { _idUsuario = value; }
		}

		public int idSistema
		{
			get { return _idSistema; }
			set { _idSistema = value; }
		}

		public string idEmpresa
		{
			get { return _idEmpresa; }
			set { _idEmpresa = value; }
		}

		public string linkHomeSistema
		{
			get { return _linkHomeSistema; }
			set { _linkHomeSistema = value; }
		}

		public int TipoUsuario
		{
			get { return _tipoUsuario; }
			set { _tipoUsuario = value; }
		}

		public string Usuario
		{
			get { return _usuario; }
			set { _usuario = value; }
		}

		public string idTrabajador
		{
			get { return _idTrabajador; }
			set { _idTrabajador = value; }
		}

		public int Mes
		{
			get { return _mes; }
			set { _mes = value; }
		}

		public int Ano
		{
			get { return _ano; }
			set { _ano = value; }
		}
		#endregion
	}
}
