/*
 * Holds a set of report totals as double values for one certificate report, acting as a plain
 * mutable container with no calculations of its own. Every public property reads or writes its
 * matching private field directly, so callers may set and read the values in any order.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;
using System.Data.SqlClient;
using DrateRix.Reportes;

namespace DrateRix.Reportes
{
    /// <summary>
    /// A new instance starts with every total at 0.0, since the parameterless constructor sets
    /// nothing and double fields default to zero.
    /// </summary>
    public class TotalesCertificados
    {
        #region Atributos
        //Atributos
        private System.Double _TotalAfectoImpuesto;
        private System.Double _ImpTotal;
        /// <summary>
        /// The numbered column totals are stored independently; nothing here sums them or checks
        /// them against the overall totals.
        /// </summary>
        private System.Double _ColumnaCertificado2;
        private System.Double _ColumnaCertificado3;
        private System.Double _ColumnaCertificado7;
        private System.Double _ColumnaCertificado8;
        private System.Double _RentasExentas;
        private System.Double _RentasExentasAct;
        #endregion
        #region Constructores
        //Constructores
        public TotalesCertificados()
        {

        }
        #endregion
        #region Propiedades
        //Propiedades
        public System.Double TotalAfectoImpuesto
        {
            get { return this._TotalAfectoImpuesto; }
            // Setters accept any double, including negative values and NaN, without validation.
            set { this._TotalAfectoImpuesto = value; }
        }
        public System.Double ImpTotal
        {
            get { return this._ImpTotal; }
            set { this._ImpTotal = value; }
        }
        public System.Double ColumnaCertificado2
        {
            get { return this._ColumnaCertificado2; }
            set { this._ColumnaCertificado2 = value; }
        }
        public System.Double ColumnaCertificado3
        {
            get { return this._ColumnaCertificado3; }
            set { this._ColumnaCertificado3 = value; }
        }
        public System.Double ColumnaCertificado7
        {
            get { return this._ColumnaCertificado7; }
            set { this._ColumnaCertificado7 = value; }
        }
        public System.Double ColumnaCertificado8
        {
            get { return this._ColumnaCertificado8; }
            set { this._ColumnaCertificado8 = value; }
        }

        public System.Double RentasExentas
        {
            get { return this._RentasExentas; }
            set { this._RentasExentas = value; }
        }

        public System.Double RentasExentasAct
        {
            get { return this._RentasExentasAct; }
            set { this._RentasExentasAct = value; }
        }

        #endregion

    }
}
