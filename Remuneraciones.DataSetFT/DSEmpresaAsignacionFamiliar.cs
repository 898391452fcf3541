namespace Remuneraciones.DataSetFT
{
	public partial class DSEmpresa
	{
		#region Asignacion Familiar
		/// <summary>
		/// Sistemas de la empresa (idSistema de uSp_BuscaEmpresa): 2 remuneraciones.
		/// </summary>
		public enum AsignacionFamiliarEnum
		{
			/// <summary>
			/// Backing value 2; anything cast to or from int relies on it.
			/// </summary>
			Hijos = 2
		}
		#endregion
	}
}
