/*
 * Runs the payroll listing queries on SQL Server and returns each result as a typed DataSet. Each
 * public listing method builds its parameters with UtilsDB.MP and runs them through
 * UtilsDB.ExecuteDataset, passing the connection or transaction the instance was built with. It
 * then hands the untyped result to a matching internal GetDSFT method. That method copies the
 * first result table row by row into the first table of the typed DataSet, matching columns by
 * name and writing 0 where an Int32, Double or Decimal column comes back null. Depositos is the
 * one query whose raw DataSet goes back to the caller unconverted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Municipalidad.Utils;
using Remuneraciones.DataSetFT;

namespace Remuneraciones.DataAccess
{
    /// <summary>
    /// Its only state is the connection or transaction set at construction, so one instance can run
    /// any number of these listings, one after another, against that same connection or
    /// transaction.
    /// </summary>
    public class Listados
    {

        /// <summary>
        /// Binds the instance to a plain connection. The _transaction field keeps its null
        /// initializer.
        /// </summary>
        public Listados(SqlConnection connection) { _connection = connection; }
        /// <summary>
        /// Binds the instance to a transaction. The _connection field keeps its null initializer,
        /// so every ExecuteDataset call receives a null connection together with this transaction.
        /// </summary>
        public Listados(SqlTransaction transaction) { _transaction = transaction; }
        /// <summary>
        /// Assigned only by the connection constructor and never reassigned. It is passed to every
        /// ExecuteDataset call alongside _transaction.
        /// </summary>
        private SqlConnection _connection = null;
        /// <summary>
        /// Assigned only by the transaction constructor. Because each constructor sets one field,
        /// at least one of the pair is always null when a query runs.
        /// </summary>
        private SqlTransaction _transaction = null;

        /// <summary>
        /// Reads uSp_ResumenRemuneracionesDesglose, filtered by idEmpresa, Mes, SEmp and the
        /// Ini/Fin pairs for sucursal, trabajador, unidad and centro. The result is converted with
        /// GetDSFTResumenPrevisional. In this method SEmp gets the int.MinValue check as well, so
        /// SEmp == int.MinValue goes out as null.
        /// </summary>
        public DSResumenPrevisional ListadoResumenPrevisional(String idEmpresa, int Mes, String SucursalIni, String SucursalFin, String TrabajadorIni, String TrabajadorFin, String UnidadIni, String UnidadFin, int SEmp, String CentroIni, String CentroFin)
        {
            System.Data.DataSet ds;
            // The catch only rethrows, so callers receive whatever exception ExecuteDataset
            // raised. Nothing is retried, logged or wrapped here.
            try
            {
                // A string filter is sent as null when it equals "", and an int filter when it
                // equals int.MinValue. A string that is already null does not match "" and is
                // passed as null anyway. The size argument is 3, 8 or 5 for the VarChar parameters
                // and 0 for the Int ones. Example: Mes = int.MinValue, SucursalIni = "" and
                // SucursalFin = "002" send @Mes and @idSucursalIni as null and @idSucursalFin as
                // "002".
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_ResumenRemuneracionesDesglose",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue ? null : (object)Mes)),
                        UtilsDB.MP("@idSucursalIni", SqlDbType.VarChar, 3, (SucursalIni == "" ? null : SucursalIni)),
                        UtilsDB.MP("@idSucursalFin", SqlDbType.VarChar, 3, (SucursalFin == "" ? null : SucursalFin)),
                        UtilsDB.MP("@TrabajadorIni", SqlDbType.VarChar, 8, (TrabajadorIni == "" ? null : TrabajadorIni)),
                        UtilsDB.MP("@TrabajadorFin", SqlDbType.VarChar, 8, (TrabajadorFin == "" ? null : TrabajadorFin)),
                        UtilsDB.MP("@UnidadIni", SqlDbType.VarChar, 3, (UnidadIni == "" ? null : UnidadIni)),
                        UtilsDB.MP("@UnidadFin", SqlDbType.VarChar, 3, (UnidadFin == "" ? null : UnidadFin)),
                        UtilsDB.MP("@SEmp", SqlDbType.Int, 0, (SEmp == int.MinValue ? null : (object)SEmp)),
                        UtilsDB.MP("@CentroIni", SqlDbType.VarChar, 5, (CentroIni == "" ? null : CentroIni)),
                        UtilsDB.MP("@CentroFin", SqlDbType.VarChar, 5, (CentroFin == "" ? null : CentroFin))
                    );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // The conversion runs outside the try. An exception raised while copying, such as a
            // result with no tables, therefore leaves the method directly rather than through the
            // catch above.
            return GetDSFTResumenPrevisional(ds);
        }

        //=========== RESUMEN PREVISIONAL ==========
        #region RESUMEN PREVISIONAL
        internal DSResumenPrevisional GetDSFTResumenPrevisional(System.Data.DataSet ds)
        {
            // Fills a new DSResumenPrevisional from ds. The typed table drives the copy: each of
            // its columns is read from the source row by name. A typed column that the result
            // lacks makes the DataRow indexer throw, while extra result columns are simply
            // ignored.
            DSResumenPrevisional dsFT = new DSResumenPrevisional();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            // Only the first result table is read. An empty table gives an empty typed DataSet,
            // and a result with no tables at all fails at Tables[0].
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // This is fetched again on every row, but it is always the same first table of
                // dsFT.
                DataTable tb = dsFT.Tables[0];

                // NewRow gives a detached row carrying the typed table's schema and column
                // defaults. It joins the table only at Rows.Add below.
                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        // Type.GetType with these three names yields typeof(int), typeof(double)
                        // and typeof(decimal). Only those column types are zeroed. A null headed
                        // for an Int16, Int64, Single, String or DateTime column is not assigned
                        // and keeps the default NewRow gave it. Example: DBNull into a Decimal
                        // column becomes 0, while DBNull into a String column stays at that
                        // column's default.
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            // A null numeric value is stored as 0, so downstream readers cannot
                            // tell a stored zero from a value that was missing in the result.
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        // Non-null values are copied as they are. The typed column converts each
                        // value to its DataType, or throws if the value cannot be converted.
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                // The row joins the typed table only here. If the typed table defines constraints
                // such as a key or a non-null column, this is where a violating row throws.
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // AcceptChanges is never called, so every row in the returned DataSet is still in the
            // Added state.
            return dsFT;
        }
        #endregion

        //================= DEPOSITOS =================
        public DataSet Depositos(string idEmpresa, int Mes, string idTrabajador)
        {
            // Selects every column of the table-valued function uFn_LiquidacionCtasCorrientes.
            // idEmpresa, Mes and idTrabajador are bound as parameters, not spliced into the SQL
            // text.
            DataSet ds;
            try
            {
                // CommandType.Text is used because a table-valued function is queried with a
                // SELECT rather than executed like the stored procedures elsewhere in this class.
                // The same "" and int.MinValue to null rule applies to the three arguments.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.Text, "select * from uFn_LiquidacionCtasCorrientes(@idNumero, @Mes, @idTrabajador)",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes== int.MinValue ? null : (object)Mes)),
                        UtilsDB.MP("@idTrabajador", SqlDbType.VarChar, 8, (idTrabajador == "" ? null : idTrabajador))
                    );
            }
            catch (Exception Ex)
            {
                // As in the other listings, the exception is rethrown unchanged.
                throw Ex;
            }
            // The raw result is returned without a GetDSFT pass. DBNull values in numeric columns
            // therefore reach the caller as DBNull, and the column set is whatever the function
            // returns.
            return ds;
        }

        #region LISTADO LIQUIDACIONES DE SUELDO

        /// <summary>
        /// Reads uSp_LiquidaFiltra with the same sucursal, trabajador, unidad and centro ranges as
        /// the other listings, but with no SEmp. Ano is sent last, and as null when it equals
        /// int.MinValue.
        /// </summary>
        public DSLiquidaciones ListadoLiquidaciones(String idEmpresa, int Mes, String SucursalIni, String SucursalFin, String TrabajadorIni, String TrabajadorFin, String UnidadIni, String UnidadFin, String CentroIni, String CentroFin, int Ano)
        {
            System.Data.DataSet ds;
            try
            {
                // Example: Ano = int.MinValue, CentroIni = "A1" and CentroFin = "" send @Ano as
                // null, @CentroIni as "A1" and @CentroFin as null. Every other filter follows the
                // same rule.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_LiquidaFiltra",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue ? null : (object)Mes)),
                        UtilsDB.MP("@idSucursalIni", SqlDbType.VarChar, 3, (SucursalIni == "" ? null : SucursalIni)),
                        UtilsDB.MP("@idSucursalFin", SqlDbType.VarChar, 3, (SucursalFin == "" ? null : SucursalFin)),
                        UtilsDB.MP("@TrabajadorIni", SqlDbType.VarChar, 8, (TrabajadorIni == "" ? null : TrabajadorIni)),
                        UtilsDB.MP("@TrabajadorFin", SqlDbType.VarChar, 8, (TrabajadorFin == "" ? null : TrabajadorFin)),
                        UtilsDB.MP("@UnidadIni", SqlDbType.VarChar, 3, (UnidadIni == "" ? null : UnidadIni)),
                        UtilsDB.MP("@UnidadFin", SqlDbType.VarChar, 3, (UnidadFin == "" ? null : UnidadFin)),
                        UtilsDB.MP("@CentroIni", SqlDbType.VarChar, 5, (CentroIni == "" ? null : CentroIni)),
                        UtilsDB.MP("@CentroFin", SqlDbType.VarChar, 5, (CentroFin == "" ? null : CentroFin)),
                        UtilsDB.MP("@Ano", SqlDbType.Int, 0, (Ano == int.MinValue ? null : (object)Ano))
                    );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // The copy into DSLiquidaciones happens after the try, so conversion errors bypass the
            // catch.
            return GetDSFTLiquidaciones(ds);
        }

        /// <summary>
        /// Repeats the null-to-zero copy of GetDSFTResumenPrevisional, here into DSLiquidaciones.
        /// The converters in this class are separate copies, so a change to the copying rule must
        /// be made in each of them.
        /// </summary>
        internal DSLiquidaciones GetDSFTLiquidaciones(System.Data.DataSet ds)
        {
            DSLiquidaciones dsFT = new DSLiquidaciones();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            // Rows are added in the order the procedure returned them. The copy does no sorting or
            // filtering of its own.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataTable tb = dsFT.Tables[0];

                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        // Only the Int32, Double and Decimal column types are replaced with 0. Any
                        // other column type left null here keeps its default value.
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // The DataSet handed back is always a fresh DSLiquidaciones, which has no rows when
            // the procedure returned none.
            return dsFT;
        }

        #endregion

        #region LISTADO LIBRO DE REMUNERACIONES
        /// <summary>
        /// Reads uSp_LibroRemuneracion with the ResumenPrevisional filters plus Ano. SEmp is sent
        /// as given, with no int.MinValue check, so whatever int the caller passes reaches the
        /// procedure as a number.
        /// </summary>
        public DSLibroRemuneraciones ListadoLibroRemuneraciones(String idEmpresa, int Mes, String SucursalIni, String SucursalFin, String TrabajadorIni, String TrabajadorFin, String UnidadIni, String UnidadFin, int SEmp, String CentroIni, String CentroFin, int Ano)
        {
            System.Data.DataSet ds;
            try
            {
                // Example: SEmp = 0 and Ano = int.MinValue send @SEmp as 0 and @Ano as null. The
                // @SEmp parameter is never null in this method.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_LibroRemuneracion",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue ? null : (object)Mes)),
                        UtilsDB.MP("@idSucursalIni", SqlDbType.VarChar, 3, (SucursalIni == "" ? null : SucursalIni)),
                        UtilsDB.MP("@idSucursalFin", SqlDbType.VarChar, 3, (SucursalFin == "" ? null : SucursalFin)),
                        UtilsDB.MP("@TrabajadorIni", SqlDbType.VarChar, 8, (TrabajadorIni == "" ? null : TrabajadorIni)),
                        UtilsDB.MP("@TrabajadorFin", SqlDbType.VarChar, 8, (TrabajadorFin == "" ? null : TrabajadorFin)),
                        UtilsDB.MP("@UnidadIni", SqlDbType.VarChar, 3, (UnidadIni == "" ? null : UnidadIni)),
                        UtilsDB.MP("@UnidadFin", SqlDbType.VarChar, 3, (UnidadFin == "" ? null : UnidadFin)),
                        UtilsDB.MP("@SEmp", SqlDbType.Int, 0, SEmp),
                        UtilsDB.MP("@CentroIni", SqlDbType.VarChar, 5, (CentroIni == "" ? null : CentroIni)),
                        UtilsDB.MP("@CentroFin", SqlDbType.VarChar, 5, (CentroFin == "" ? null : CentroFin)),
                        UtilsDB.MP("@Ano", SqlDbType.Int, 0, (Ano == int.MinValue ? null : (object)Ano))
                    );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // Conversion into DSLibroRemuneraciones happens outside the try block.
            return GetDSFTLibroRemuneracion(ds);
        }
        internal DSLibroRemuneraciones GetDSFTLibroRemuneracion(System.Data.DataSet ds)
        {
            // The source result must carry a column for every column of the DSLibroRemuneraciones
            // table, because each column is looked up by name. Extra source columns are not
            // copied.
            DSLibroRemuneraciones dsFT = new DSLibroRemuneraciones();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataTable tb = dsFT.Tables[0];

                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        // Example: a null in a Double column of the typed table becomes 0, while a
                        // null in a DateTime column is left unassigned.
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // Rows come back in the Added state, with numeric nulls already replaced by 0.
            return dsFT;
        }

        /// <summary>
        /// Takes the same arguments as ListadoLibroRemuneraciones but calls
        /// uSp_LibroRemuneracionExcel. SEmp is again sent unchecked.
        /// </summary>
        public DSLibroRemuneracionesExcel ListadoLibroRemuneracionesExcel(String idEmpresa, int Mes, String SucursalIni, String SucursalFin, String TrabajadorIni, String TrabajadorFin, String UnidadIni, String UnidadFin, int SEmp, String CentroIni, String CentroFin, int Ano)
        {
            System.Data.DataSet ds;
            try
            {
                // The parameter list matches the one in ListadoLibroRemuneraciones, except that
                // @TipoExcel is appended. It is always 0 and callers cannot change it.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_LibroRemuneracionExcel",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue ? null : (object)Mes)),
                        UtilsDB.MP("@idSucursalIni", SqlDbType.VarChar, 3, (SucursalIni == "" ? null : SucursalIni)),
                        UtilsDB.MP("@idSucursalFin", SqlDbType.VarChar, 3, (SucursalFin == "" ? null : SucursalFin)),
                        UtilsDB.MP("@TrabajadorIni", SqlDbType.VarChar, 8, (TrabajadorIni == "" ? null : TrabajadorIni)),
                        UtilsDB.MP("@TrabajadorFin", SqlDbType.VarChar, 8, (TrabajadorFin == "" ? null : TrabajadorFin)),
                        UtilsDB.MP("@UnidadIni", SqlDbType.VarChar, 3, (UnidadIni == "" ? null : UnidadIni)),
                        UtilsDB.MP("@UnidadFin", SqlDbType.VarChar, 3, (UnidadFin == "" ? null : UnidadFin)),
                        UtilsDB.MP("@SEmp", SqlDbType.Int, 0, SEmp),
                        UtilsDB.MP("@CentroIni", SqlDbType.VarChar, 5, (CentroIni == "" ? null : CentroIni)),
                        UtilsDB.MP("@CentroFin", SqlDbType.VarChar, 5, (CentroFin == "" ? null : CentroFin)),
                        UtilsDB.MP("@Ano", SqlDbType.Int, 0, (Ano == int.MinValue ? null : (object)Ano)),
                        UtilsDB.MP("@TipoExcel", SqlDbType.Int, 0, 0)
                    );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // The result lands in DSLibroRemuneracionesExcel, a different typed DataSet from the
            // one used by ListadoLibroRemuneraciones.
            return GetDSFTLibroRemuneracionExcel(ds);
        }
        internal DSLibroRemuneracionesExcel GetDSFTLibroRemuneracionExcel(System.Data.DataSet ds)
        {
            // Copies the Excel variant of the result the same way: matching by column name, with
            // nulls in Int32, Double and Decimal columns set to 0.
            DSLibroRemuneracionesExcel dsFT = new DSLibroRemuneracionesExcel();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataTable tb = dsFT.Tables[0];

                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        // Numeric types other than these three are not zeroed, so a typed column
                        // of another numeric type can still hold DBNull after the copy.
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // The returned set has no rows when the first result table was empty.
            return dsFT;
        }
        #endregion

        #region RESUMEN DE REMUNERACIONES

        /// <summary>
        /// Reads uSp_ResumenRemuneraciones with the same eleven filters as
        /// ListadoResumenPrevisional. Here, unlike there, SEmp is sent unchanged, so int.MinValue
        /// is not turned into null.
        /// </summary>
        public DSResumenRemuneracion ListadoResumenRemuneracion(String idEmpresa, int Mes, String SucursalIni, String SucursalFin, String TrabajadorIni, String TrabajadorFin, String UnidadIni, String UnidadFin, int SEmp, String CentroIni, String CentroFin)
        {
            System.Data.DataSet ds;
            try
            {
                // The parameter order and sizes match the uSp_ResumenRemuneracionesDesglose call
                // in ListadoResumenPrevisional. The difference lies only in the procedure name and
                // in the SEmp handling.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_ResumenRemuneraciones",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue ? null : (object)Mes)),
                        UtilsDB.MP("@idSucursalIni", SqlDbType.VarChar, 3, (SucursalIni == "" ? null : SucursalIni)),
                        UtilsDB.MP("@idSucursalFin", SqlDbType.VarChar, 3, (SucursalFin == "" ? null : SucursalFin)),
                        UtilsDB.MP("@TrabajadorIni", SqlDbType.VarChar, 8, (TrabajadorIni == "" ? null : TrabajadorIni)),
                        UtilsDB.MP("@TrabajadorFin", SqlDbType.VarChar, 8, (TrabajadorFin == "" ? null : TrabajadorFin)),
                        UtilsDB.MP("@UnidadIni", SqlDbType.VarChar, 3, (UnidadIni == "" ? null : UnidadIni)),
                        UtilsDB.MP("@UnidadFin", SqlDbType.VarChar, 3, (UnidadFin == "" ? null : UnidadFin)),
                        UtilsDB.MP("@SEmp", SqlDbType.Int, 0, SEmp),
                        UtilsDB.MP("@CentroIni", SqlDbType.VarChar, 5, (CentroIni == "" ? null : CentroIni)),
                        UtilsDB.MP("@CentroFin", SqlDbType.VarChar, 5, (CentroFin == "" ? null : CentroFin))
                    );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // The untyped result is turned into DSResumenRemuneracion outside the try.
            return GetDSFTResumenRemuneracion(ds);
        }

        internal DSResumenRemuneracion GetDSFTResumenRemuneracion(System.Data.DataSet ds)
        {
            // The typed DataSet's first table defines which columns are copied. A name present
            // there but absent from the result throws during the copy.
            DSResumenRemuneracion dsFT = new DSResumenRemuneracion();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataTable tb = dsFT.Tables[0];

                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        // Only typeof(int), typeof(double) and typeof(decimal) are recognised, so
                        // any other column type keeps its default when its source value is null.
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // Returned with every copied row in the Added state.
            return dsFT;
        }
        #endregion

        #region LISTADO VACACIONES PENDIENTES
        public DSListadoVacacionesPendientes ListadoVacacionesPendientes(String idEmpresa, int Mes, String idSucursalIni, String idSucursalFin, String TrabajadorIni, String TrabajadorFin, String UnidadIni, String UnidadFin, String CentroIni, String CentroFin, int Tipo, DateTime Fecha, int AnoTope)
        {
            System.Data.DataSet ds;
            try
            {
                // Example: Fecha = default(DateTime) equals DateTime.MinValue, so @Fecha is sent
                // as null. Tipo = 1 goes out as @Tipo = 1, and AnoTope = int.MinValue as null.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "Usp_ListadoVacacionesPendientes",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue ? null : (object)Mes)),
                        UtilsDB.MP("@idSucursalIni", SqlDbType.VarChar, 3, (idSucursalIni == "" ? null : idSucursalIni)),
                        UtilsDB.MP("@idSucursalFin", SqlDbType.VarChar, 3, (idSucursalFin == "" ? null : idSucursalFin)),
                        UtilsDB.MP("@idTrabajadorIni", SqlDbType.VarChar, 8, (TrabajadorIni == "" ? null : TrabajadorIni)),
                        UtilsDB.MP("@idTrabajadorFin", SqlDbType.VarChar, 8, (TrabajadorFin == "" ? null : TrabajadorFin)),
                        UtilsDB.MP("@UnidadIni", SqlDbType.VarChar, 3, (UnidadIni == "" ? null : UnidadIni)),
                        UtilsDB.MP("@UnidadFin", SqlDbType.VarChar, 3, (UnidadFin == "" ? null : UnidadFin)),
                        UtilsDB.MP("@CentroIni", SqlDbType.VarChar, 5, (CentroIni == "" ? null : CentroIni)),
                        UtilsDB.MP("@CentroFin", SqlDbType.VarChar, 5, (CentroFin == "" ? null : CentroFin)),
                        UtilsDB.MP("@Tipo", SqlDbType.Int, 0, (Tipo == int.MinValue ? null : (object)Tipo)),
                        UtilsDB.MP("@Fecha", SqlDbType.DateTime, 0, (Fecha == System.DateTime.MinValue ? null : (object)Fecha)),
                        UtilsDB.MP("@AnoTope", SqlDbType.Int, 0, (AnoTope == int.MinValue ? null : (object)AnoTope))
                    );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // The converter below is only reached after the procedure call succeeded.
            return GetDSFTListadoVacacionesPendientes(ds);
        }

        internal DSListadoVacacionesPendientes GetDSFTListadoVacacionesPendientes(System.Data.DataSet ds)
        {
            // Copies into DSListadoVacacionesPendientes. Only typed columns are filled, each
            // matched by name in the source row.
            DSListadoVacacionesPendientes dsFT = new DSListadoVacacionesPendientes();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataTable tb = dsFT.Tables[0];

                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        // A null in a column of any type other than Int32, Double or Decimal is
                        // skipped and keeps the typed column's default.
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // The result is empty when the procedure returned no rows, and holds Added rows
            // otherwise.
            return dsFT;
        }
        #endregion

        #region LISTADO PROVISION VACACIONES
        /// <summary>
        /// Reads Usp_ListadoProvisionVacaciones. It takes the same filters as
        /// ListadoVacacionesPendientes, but has FechaProv and Ano instead of AnoTope. Each of the
        /// two dates is checked against DateTime.MinValue on its own.
        /// </summary>
        public DSListadoProvisionVacaciones ListadoProvisionVacaciones(String idEmpresa, int Mes, String idSucursalIni, String idSucursalFin, String TrabajadorIni, String TrabajadorFin, String UnidadIni, String UnidadFin, String CentroIni, String CentroFin, int Tipo, DateTime Fecha, DateTime FechaProv, int Ano)
        {
            System.Data.DataSet ds;
            try
            {
                // Example: Fecha set and FechaProv = DateTime.MinValue send @Fecha with its value
                // and @FechaProv as null. Ano = int.MinValue is also sent as null.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "Usp_ListadoProvisionVacaciones",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue ? null : (object)Mes)),
                        UtilsDB.MP("@idSucursalIni", SqlDbType.VarChar, 3, (idSucursalIni == "" ? null : idSucursalIni)),
                        UtilsDB.MP("@idSucursalFin", SqlDbType.VarChar, 3, (idSucursalFin == "" ? null : idSucursalFin)),
                        UtilsDB.MP("@idTrabajadorIni", SqlDbType.VarChar, 8, (TrabajadorIni == "" ? null : TrabajadorIni)),
                        UtilsDB.MP("@idTrabajadorFin", SqlDbType.VarChar, 8, (TrabajadorFin == "" ? null : TrabajadorFin)),
                        UtilsDB.MP("@UnidadIni", SqlDbType.VarChar, 3, (UnidadIni == "" ? null : UnidadIni)),
                        UtilsDB.MP("@UnidadFin", SqlDbType.VarChar, 3, (UnidadFin == "" ? null : UnidadFin)),
                        UtilsDB.MP("@CentroIni", SqlDbType.VarChar, 5, (CentroIni == "" ? null : CentroIni)),
                        UtilsDB.MP("@CentroFin", SqlDbType.VarChar, 5, (CentroFin == "" ? null : CentroFin)),
                        UtilsDB.MP("@Tipo", SqlDbType.Int, 0, (Tipo == int.MinValue ? null : (object)Tipo)),
                        UtilsDB.MP("@Fecha", SqlDbType.DateTime, 0, (Fecha == System.DateTime.MinValue ? null : (object)Fecha)),
                        UtilsDB.MP("@FechaProv", SqlDbType.DateTime, 0, (FechaProv == System.DateTime.MinValue ? null : (object)FechaProv)),
                        UtilsDB.MP("@Ano", SqlDbType.Int, 0, (Ano == int.MinValue ? null : (object)Ano))
                    );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // Conversion to DSListadoProvisionVacaciones runs after, and outside, the try.
            return GetDSFTListadoProvisionVacaciones(ds);
        }

        internal DSListadoProvisionVacaciones GetDSFTListadoProvisionVacaciones(System.Data.DataSet ds)
        {
            // Every column of the typed table is read by name from each source row. Result columns
            // the typed table does not define are dropped.
            DSListadoProvisionVacaciones dsFT = new DSListadoProvisionVacaciones();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataTable tb = dsFT.Tables[0];

                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        // Only these three numeric types are defaulted to 0. For any other column
                        // type a null leaves the default from NewRow in place.
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // Returned in the Added state, with no AcceptChanges call.
            return dsFT;
        }
        #endregion

        #region LISTADO IMPUESTO UNICO
        /// <summary>
        /// This is the narrowest filter in the class: only idEmpresa, the
        /// TrabajadorIni/TrabajadorFin range and Ano are sent to uSp_ListadoImpuestoUnico.
        /// </summary>
        public DSListadoImpuestoUnico ListadoImpuestoUnico(String idEmpresa, String TrabajadorIni, String TrabajadorFin, int Ano)
        {
            System.Data.DataSet ds;

            try
            {
                // Example: TrabajadorIni = "" and TrabajadorFin = "" send both worker bounds as
                // null. Ano = int.MinValue does the same for @Ano.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_ListadoImpuestoUnico",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@TrabajadorIni", SqlDbType.VarChar, 8, (TrabajadorIni == "" ? null : TrabajadorIni)),
                        UtilsDB.MP("@TrabajadorFin", SqlDbType.VarChar, 8, (TrabajadorFin == "" ? null : TrabajadorFin)),
                        UtilsDB.MP("@Ano", SqlDbType.Int, 0, (Ano == int.MinValue ? null : (object)Ano))
                    );


            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // The typed copy into DSListadoImpuestoUnico follows.
            return GetDSFTListadoImpuestoUnico(ds);
        }

        internal DSListadoImpuestoUnico GetDSFTListadoImpuestoUnico(System.Data.DataSet ds)
        {
            // Same by-name copy into the first table of DSListadoImpuestoUnico. Numeric nulls in
            // Int32, Double and Decimal columns become 0.
            DSListadoImpuestoUnico dsFT = new DSListadoImpuestoUnico();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataTable tb = dsFT.Tables[0];

                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // An empty first result table yields an empty DSListadoImpuestoUnico.
            return dsFT;
        }
        #endregion


        #region CERTIFICADO DE SUELDOS
        /// <summary>
        /// Reads uSp_Certificados. Here the worker range is passed as int values sent as Int
        /// parameters, while elsewhere worker ids are VarChar strings. The month bounds are sent as
        /// SmallInt. This is the only listing that rejects an empty result.
        /// </summary>
        public DSCertificadosSueldo CertificadoSueldos(String idEmpresa, int TrabajadorIni, int TrabajadorFin, int MesIni, int MesFin, int Periodo)
        {
            System.Data.DataSet ds = new DataSet();
            try
            {
                // TrabajadorIni, TrabajadorFin and Periodo go out as null when they equal
                // int.MinValue. Example: TrabajadorIni = int.MinValue and Periodo = 5 send
                // @TrabajadorIni as null and @Periodo as 5.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "uSp_Certificados",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@TrabajadorIni", SqlDbType.Int, 0, (TrabajadorIni == int.MinValue ? null : (object)TrabajadorIni)),
                        UtilsDB.MP("@TrabajadorFin", SqlDbType.Int, 0, (TrabajadorFin == int.MinValue ? null : (object)TrabajadorFin)),
                        UtilsDB.MP("@MesIni", SqlDbType.SmallInt, 0, (MesIni == short.MinValue ? null : (object)MesIni)),
                        UtilsDB.MP("@MesFin", SqlDbType.SmallInt, 0, (MesFin == short.MinValue ? null : (object)MesFin)),
                        UtilsDB.MP("@Periodo", SqlDbType.Int, 0, (Periodo == int.MinValue ? null : (object)Periodo))
                    );

                // An empty first table raises an exception with the message shown. The catch below
                // rethrows it, so callers never receive an empty DSCertificadosSueldo from this
                // method.
                if (ds.Tables[0].Rows.Count == 0)
                    throw new Exception("La consulta no retorno datos");
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // It is only reached when at least one row came back, so the converted DataSet is
            // never empty here.
            return GetDSFTCertificados(ds);
        }

        internal DSCertificadosSueldo GetDSFTCertificados(System.Data.DataSet ds)
        {
            // Copies the certificate rows by column name into the first table of
            // DSCertificadosSueldo, zeroing nulls in Int32, Double and Decimal columns.
            DSCertificadosSueldo dsFT = new DSCertificadosSueldo();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataTable tb = dsFT.Tables[0];

                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // Rows are left in the Added state.
            return dsFT;
        }
        #endregion


        #region LISTADO ANUAL HABERES POR MES
        public DSListadoAnualHaberPorMes ListadoAnualHaberesPorMes(String idEmpresa,
                                                                    String TrabajadorIni,
                                                                    String TrabajadorFin,
                                                                    String HaberIni,
                                                                    String HaberFin,
                                                                    int MesIni,
                                                                    int MesFin
                                                                    )
        {
            System.Data.DataSet ds;
            try
            {
                // @TipoInforme is fixed at 2 here and 1 in ListadoAnualHaberesPorTrabajador.
                // HaberIni and HaberFin are sent as null when "", and MesIni and MesFin when
                // int.MinValue. Example: MesIni = 1 and MesFin = int.MinValue send @MesDesde as 1
                // and @MesHasta as null.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction,
                                            CommandType.StoredProcedure,
                                            "uSp_ListadoAnualHaberTrabajador",
                                            UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                                            UtilsDB.MP("@idTrabajadorDesde", SqlDbType.VarChar, 8, (TrabajadorIni == "" ? null : TrabajadorIni)),
                                            UtilsDB.MP("@idTrabajadorHasta", SqlDbType.VarChar, 8, (TrabajadorFin == "" ? null : TrabajadorFin)),
                                            UtilsDB.MP("@TipoInforme", SqlDbType.Int, 0, 2),
                                            UtilsDB.MP("@idHaberDesde", SqlDbType.VarChar, 3, (HaberIni == "" ? null : HaberIni)),
                                            UtilsDB.MP("@idHaberHasta", SqlDbType.VarChar, 3, (HaberFin == "" ? null : HaberFin)),
                                            UtilsDB.MP("@MesDesde", SqlDbType.Int, 0, (MesIni == int.MinValue ? null : (object)MesIni)),
                                            UtilsDB.MP("@MesHasta", SqlDbType.Int, 0, (MesFin == int.MinValue ? null : (object)MesFin))
                                            );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // The @TipoInforme 2 result is copied into DSListadoAnualHaberPorMes.
            return GetDSFTListadoAnualHaberesPorMes(ds);
        }
        internal DSListadoAnualHaberPorMes GetDSFTListadoAnualHaberesPorMes(System.Data.DataSet ds)
        {
            // The by-name copy requires every DSListadoAnualHaberPorMes column to exist in the
            // @TipoInforme 2 result.
            DSListadoAnualHaberPorMes dsFT = new DSListadoAnualHaberPorMes();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataTable tb = dsFT.Tables[0];

                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        // Only Int32, Double and Decimal nulls are replaced with 0. Nulls in
                        // columns of other types keep their defaults.
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // Returned with all rows in the Added state.
            return dsFT;
        }
        #endregion

        #region LISTADO ANUAL HABERES POR TRABAJADOR
        public DSListadoAnualHaberTrabajador ListadoAnualHaberesPorTrabajador(String idEmpresa,
                                                                    String TrabajadorIni,
                                                                    String TrabajadorFin,
                                                                    String HaberIni,
                                                                    String HaberFin,
                                                                    int MesIni,
                                                                    int MesFin
                                                                    )
        {
            System.Data.DataSet ds;
            try
            {
                // Apart from @TipoInforme = 1, the argument handling is identical to
                // ListadoAnualHaberesPorMes, including the "" and int.MinValue checks.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction,
                                            CommandType.StoredProcedure,
                                            "uSp_ListadoAnualHaberTrabajador",
                                            UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                                            UtilsDB.MP("@idTrabajadorDesde", SqlDbType.VarChar, 8, (TrabajadorIni == "" ? null : TrabajadorIni)),
                                            UtilsDB.MP("@idTrabajadorHasta", SqlDbType.VarChar, 8, (TrabajadorFin == "" ? null : TrabajadorFin)),
                                            UtilsDB.MP("@TipoInforme", SqlDbType.Int, 0, 1),
                                            UtilsDB.MP("@idHaberDesde", SqlDbType.VarChar, 3, (HaberIni == "" ? null : HaberIni)),
                                            UtilsDB.MP("@idHaberHasta", SqlDbType.VarChar, 3, (HaberFin == "" ? null : HaberFin)),
                                            UtilsDB.MP("@MesDesde", SqlDbType.Int, 0, (MesIni == int.MinValue ? null : (object)MesIni)),
                                            UtilsDB.MP("@MesHasta", SqlDbType.Int, 0, (MesFin == int.MinValue ? null : (object)MesFin))
                                            );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // The @TipoInforme 1 result is copied into DSListadoAnualHaberTrabajador.
            return GetDSFTListadoAnualHaberesPorTrabajador(ds);
        }
        internal DSListadoAnualHaberTrabajador GetDSFTListadoAnualHaberesPorTrabajador(System.Data.DataSet ds)
        {
            // DSListadoAnualHaberTrabajador's first table decides the columns, so the @TipoInforme
            // 1 result must supply each of them by name.
            DSListadoAnualHaberTrabajador dsFT = new DSListadoAnualHaberTrabajador();

            //AJUSTANDO LOS DATOS
            DataRow NewRow;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DataTable tb = dsFT.Tables[0];

                NewRow = tb.NewRow();
                //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                foreach (System.Data.DataColumn col in tb.Columns)
                {
                    //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                    if (row[col.ColumnName] is System.DBNull)
                    {
                        // Types outside these three are not defaulted, so their nulls stay as the
                        // column default.
                        if (col.DataType == System.Type.GetType("System.Int32")
                            || col.DataType == System.Type.GetType("System.Double")
                            || col.DataType == System.Type.GetType("System.Decimal"))
                        {
                            NewRow[col.ColumnName] = 0;
                        }
                    }
                    else
                    {
                        NewRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
                tb.Rows.Add(NewRow);
                NewRow = null;
            }
            // The result is empty when no rows came back, and holds Added rows otherwise.
            return dsFT;
        }
        #endregion

        #region LISTADOS VACACIONES
        #region LISTADO VACACIONES WEB, RESUMEN Y DETALLE
        public DSListadoVacacionesWebDetalle VacacionesWebDetalle(String idEmpresa, String idTrabajador, int Mes)
        {
            System.Data.DataSet ds;
            try
            {
                // idEmpresa and idTrabajador become null when "", and Mes when it equals
                // int.MinValue. Example: Mes = int.MinValue with idTrabajador = "" sends both as
                // null, with @Detalle true.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "Usp_ListadoVacacionesWeb",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue ? null : (object)Mes)),
                        UtilsDB.MP("@idTrabajador", SqlDbType.VarChar, 8, (idTrabajador == "" ? null : idTrabajador)),
                        UtilsDB.MP("@Detalle", SqlDbType.Bit, 0, true)
                    );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // Conversion is safe to reach even when the procedure returned no table, because of
            // the check in GetDSFTVacacionesWebDetalle.
            return GetDSFTVacacionesWebDetalle(ds);
        }

        internal DSListadoVacacionesWebDetalle GetDSFTVacacionesWebDetalle(System.Data.DataSet ds)
        {
            DSListadoVacacionesWebDetalle dsFT = new DSListadoVacacionesWebDetalle();
            // Unlike most converters here, this one checks that the result has a table. A result
            // with no tables returns an empty DSListadoVacacionesWebDetalle instead of failing at
            // Tables[0].
            if (ds.Tables.Count > 0)
            {
                //AJUSTANDO LOS DATOS
                DataRow NewRow;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    DataTable tb = dsFT.Tables[0];

                    NewRow = tb.NewRow();
                    //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                    foreach (System.Data.DataColumn col in tb.Columns)
                    {
                        //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                        if (row[col.ColumnName] is System.DBNull)
                        {
                            // Inside the guard the copy is unchanged: only Int32, Double and
                            // Decimal nulls become 0.
                            if (col.DataType == System.Type.GetType("System.Int32")
                                || col.DataType == System.Type.GetType("System.Double")
                                || col.DataType == System.Type.GetType("System.Decimal"))
                            {
                                NewRow[col.ColumnName] = 0;
                            }
                        }
                        else
                        {
                            NewRow[col.ColumnName] = row[col.ColumnName];
                        }
                    }
                    tb.Rows.Add(NewRow);
                    NewRow = null;
                }
            }
            // The result is empty both when there was no table and when the table had no rows.
            return dsFT;
        }

        public DSListadoVacacionesWebResumen VacacionesWebResumen(String idEmpresa, String idTrabajador, int Mes)
        {
            System.Data.DataSet ds;
            try
            {
                // Only @Detalle differs from the detail call. The other three parameters follow
                // the same "" and int.MinValue to null rule.
                ds = UtilsDB.ExecuteDataset(this._connection, this._transaction, CommandType.StoredProcedure, "Usp_ListadoVacacionesWeb",
                        UtilsDB.MP("@idNumero", SqlDbType.VarChar, 3, (idEmpresa == "" ? null : idEmpresa)),
                        UtilsDB.MP("@Mes", SqlDbType.Int, 0, (Mes == int.MinValue ? null : (object)Mes)),
                        UtilsDB.MP("@idTrabajador", SqlDbType.VarChar, 8, (idTrabajador == "" ? null : idTrabajador)),
                        UtilsDB.MP("@Detalle", SqlDbType.Bit, 0, false)
                    );
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            // Converted through the guarded GetDSFTVacacionesWebResumen.
            return GetDSFTVacacionesWebResumen(ds);
        }

        internal DSListadoVacacionesWebResumen GetDSFTVacacionesWebResumen(System.Data.DataSet ds)
        {
            DSListadoVacacionesWebResumen dsFT = new DSListadoVacacionesWebResumen();
            // A result without any table gives back an empty DSListadoVacacionesWebResumen rather
            // than throwing.
            if (ds.Tables.Count > 0)
            {
                //AJUSTANDO LOS DATOS
                DataRow NewRow;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    DataTable tb = dsFT.Tables[0];

                    NewRow = tb.NewRow();
                    //RECORRIENDO LAS COLUMNAS PARA ASIGNARLES VALORES
                    foreach (System.Data.DataColumn col in tb.Columns)
                    {
                        //CAMBIAR LOS NULL A CERO EN LAS COLUMNAS NUMERICAS
                        if (row[col.ColumnName] is System.DBNull)
                        {
                            // Nulls in other column types are skipped and keep the typed column's
                            // default.
                            if (col.DataType == System.Type.GetType("System.Int32")
                                || col.DataType == System.Type.GetType("System.Double")
                                || col.DataType == System.Type.GetType("System.Decimal"))
                            {
                                NewRow[col.ColumnName] = 0;
                            }
                        }
                        else
                        {
                            NewRow[col.ColumnName] = row[col.ColumnName];
                        }
                    }
                    tb.Rows.Add(NewRow);
                    NewRow = null;
                }
            }
            // Callers get an empty set when there was no table or no rows, and Added rows
            // otherwise.
            return dsFT;
        }
        #endregion
        #endregion
    }
}
