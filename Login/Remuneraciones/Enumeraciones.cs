/*
 * Numbered enums for a worker's record: salary types, currency modes and gratification types;
 * Liquido and Porcentaje share the value 2.
 */
using System;

namespace Remuneraciones
{
	#region Enumeraciones de la ficha del trabajador
	public enum EnuTiposSueldos
	{
		SueldoNormal = 1,
		SueldoEmpresarial = 2,
		CasaParticular = 3,
		Jubilado = 4
	}

	public enum EnuModosMonedas
	{
		Pesos = 1,
		Liquido = 2,
		Porcentaje = 2,
		UF = 3,
		UTM = 4,
		Dolar = 5,
		Euro = 6
	}

	public enum EnuTiposGratificacion
	{
		TopeLegal = 1,
		Porporcional34 = 2,
		Proporcional = 3,
		MesCompleto = 4,
		SinGratificacion = 5
	}
	#endregion
}
