/*
 * Reads and writes DSTrabajador data through the data-access Trabajador class. LoadAll reads
 * through REMUNERACIONES, and LoadByID reads from the database picked for Ano. Add, Save and
 * Delete always write to REMUNERACIONES inside a transaction, insert _sglAuditoria on a second
 * AUDITORIA connection, and only then commit. Add and public Save both call one private Save,
 * whose bool chooses between insert and update.
 */
using System;
using System.Data.SqlClient;

/// <summary>
/// This file can be edited to customize the behaviour(business). 
/// </summary>
namespace Remuneraciones.BusinessObjects
{
    public abstract class RlsTrabajadorCRUD
    {

        #region RlsTrabajadorCRUD Constructor

        /// <summary>
        /// Audit entry written by every Save and Delete. Add also copies the new id into its
        /// idRegistro when the entry is non-null.
        /// </summary>
        private Seguridad.SingleObjects.SglAuditoria _sglAuditoria;

        public RlsTrabajadorCRUD() { }

        public RlsTrabajadorCRUD(Seguridad.SingleObjects.SglAuditoria sglAuditoria)
        {
            _sglAuditoria = sglAuditoria;
        }

        #endregion
		
    	#region LoadAll

    	public Remuneraciones.DataSetFT.DSTrabajador LoadAll()
    	{
			SqlConnection _connRemuneraciones = null;
			
			try
			{
				_connRemuneraciones = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.REMUNERACIONES));
				Remuneraciones.DataAccess.Trabajador ad_Trabajador = new Remuneraciones.DataAccess.Trabajador(_connRemuneraciones);
				return ad_Trabajador.SelectAll();
			}
			catch (Exception ex)
			{	
				throw ex;
			}
			finally
			{
				if (_connRemuneraciones != null)
					_connRemuneraciones.Dispose();
				
			}
    	}
    	#endregion


    	
    	#region LoadByID
    	public Remuneraciones.DataSetFT.DSTrabajador LoadByID(string idNumero, Int16 mes, string idTrabajador, int Ano)
    	{
			SqlConnection _connRemuneraciones = null;
			
			try
			{
                // Unlike the write methods, which always use REMUNERACIONES, this read picks its
                // database from Ano.
                _connRemuneraciones = Municipalidad.Utils.UtilsDB.GetConnection(Utils.GetAnoConnection(Ano));
				Remuneraciones.DataAccess.Trabajador ad_Trabajador = new Remuneraciones.DataAccess.Trabajador(_connRemuneraciones);
				return ad_Trabajador.SelectByID(idNumero, mes, idTrabajador);
            }
			catch (Exception ex)
			{	
				throw ex;
			}
			finally
			{
				if (_connRemuneraciones != null)
					_connRemuneraciones.Dispose();
				
			}
        }

    	#endregion
        

        #region Save; Add

        /// <summary>
        /// Passes false so the private Save takes the insert branch, and returns the value that
        /// Trabajador.Insert produced.
        /// </summary>
        public int Add(Remuneraciones.SingleObjects.SglTrabajador sglTrabajador)
        {
            return Save(sglTrabajador, false);
            
        }

        /// <summary>
        /// The int.MinValue that the private Save returns on the update path is discarded here.
        /// </summary>
        public void Save(Remuneraciones.SingleObjects.SglTrabajador sglTrabajador)
        {
            Save(sglTrabajador, true);
        }


        /// <summary>
        /// True means update and false means insert. The row change runs on trans against
        /// REMUNERACIONES, and the audit entry is inserted on _connAuditoria. trans is committed
        /// only after both succeed; any exception rolls trans back and is rethrown, and finally
        /// disposes both connections.
        /// </summary>
        private int Save(Remuneraciones.SingleObjects.SglTrabajador sglTrabajador, bool operation)
        {
			SqlConnection _conn = null,
			              _connAuditoria = null;
			int retValue;

			try
			{
				_conn = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.REMUNERACIONES));
				_connAuditoria = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.AUDITORIA));
				using (SqlTransaction trans = _conn.BeginTransaction())
				{
					try
					{
						Remuneraciones.DataAccess.Trabajador ad_Trabajador = new Remuneraciones.DataAccess.Trabajador(trans);
						if (operation)
						{
							ad_Trabajador.Update(sglTrabajador);
							// Update yields no id, so int.MinValue is returned instead. For
							// example, Save(x, true) returns int.MinValue, while Save(x, false)
							// returns the Insert result.
							retValue = int.MinValue;
						}						
						else						
						{
							retValue = ad_Trabajador.Insert(sglTrabajador);
						    // The new id is copied into the audit entry before it is written, so
						    // the audit row refers to the inserted record.
						    if (_sglAuditoria != null) _sglAuditoria.idRegistro = retValue;
						}
        
						//Grabando la auditoria
						Municipalidad.Utils.Auditoria auditoria = new Municipalidad.Utils.Auditoria(_connAuditoria);
						auditoria.Insert(_sglAuditoria);

						// Commit comes after the audit insert, so a failure while writing the
						// audit entry rolls back the row change as well.
						trans.Commit();
					}
					catch (Exception ex)
					{
						trans.Rollback();
						throw ex;
					}
				}
			}
			catch (Exception ex)
			{	
				throw ex;
			}
			finally
			{
				if (_conn != null)
					_conn.Dispose();
				if (_connAuditoria != null)
					_connAuditoria.Dispose();
			}
			// Reached only after the inner try committed, because every failure path rethrows;
			// retValue is therefore always assigned here.
			return retValue;
        }
        #endregion

        
        #region Delete



        /// <summary>
        /// Deletes the row for idNumero, mes and idTrabajador using the same transaction-then-audit
        /// order as Save. _sglAuditoria is written unchanged because a delete produces no new id.
        /// </summary>
        public void Delete(string idNumero, Int16 mes, string idTrabajador)
        {
			SqlConnection _conn = null,
			              _connAuditoria = null;

			try
			{
				_conn = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.REMUNERACIONES));
				_connAuditoria = Municipalidad.Utils.UtilsDB.GetConnection(Municipalidad.Utils.UtilsConnectionManager.GetConnection(Municipalidad.Utils.eConnectionString.AUDITORIA));
				using (SqlTransaction trans = _conn.BeginTransaction())
				{

					try
					{
						Remuneraciones.DataAccess.Trabajador ad_Trabajador = new Remuneraciones.DataAccess.Trabajador(trans);
                        ad_Trabajador.Delete(idNumero, mes, idTrabajador);

						Municipalidad.Utils.Auditoria auditoria = new Municipalidad.Utils.Auditoria(_connAuditoria);
						auditoria.Insert(_sglAuditoria);

						trans.Commit();
					}
					catch (Exception ex)
					{
						trans.Rollback();
						throw ex;
					}
				}
			}
			catch (Exception ex)
			{	
				throw ex;
			}
			finally
			{
				if (_conn != null)
					_conn.Dispose();
				if (_connAuditoria != null)
					_connAuditoria.Dispose();
			}
			
        }
        #endregion
    }
}
