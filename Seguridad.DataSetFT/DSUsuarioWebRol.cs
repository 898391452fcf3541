namespace Seguridad.DataSetFT
{
	public partial class DSUsuarioWeb
	{
		#region Roles
		/// <summary>
		/// Tipos de usuario (UsuarioWeb.TipoUsuario): 2 elige sucursal al entrar, 3 no ve el filtro de administrador.
		/// </summary>
		public enum DSUsuarioRowRolEnum
		{
			/// <summary>
			/// Values must match stored TipoUsuario numbers, not member order.
			/// </summary>
			Administrador = 2,
			TrabajadorDatosPersonales = 3
		}
		#endregion
	}
}
