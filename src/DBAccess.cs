/*
 * Saves and deletes menu records in SQL Server through stored procedures, using the class's shared
 * connection field. AddMenu either inserts or updates a menu, depending on a flag. It binds every
 * menu property as a parameter and reports the procedure's integer return value through an out
 * argument. DelMenu removes one menu by id. Each method opens the connection before executing and
 * closes it in a finally block, so calls must run one at a time on an instance.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;

namespace zalraZo
{
    public partial class DBAccess : System.Web.UI.Page
    {
        /// <summary>
        /// The novi flag selects both the procedure and the audit pair: true calls AddMenu with
        /// sysUpisao and sysDatumUpisa, false calls UpdateMenu with sysPromjenio and
        /// sysDatumPromjene. oMenuID receives whatever integer the procedure returns, for example
        /// 42 if it ends with RETURN 42.
        /// </summary>
        public bool AddMenu(cMenu c, bool novi, out int oMenuID)
        {
            SqlCommand oCommand;
            if (novi)
                oCommand = new SqlCommand("AddMenu", connection);
            else
                oCommand = new SqlCommand("UpdateMenu", connection);
            oCommand.CommandType = CommandType.StoredProcedure;

            // Add Parameters to SPROC
            SqlParameter parameterMenuID = new SqlParameter("@MenuID", System.Data.SqlDbType.Int);
            // @MenuID is sent on both paths, so an insert still passes c.MenuID even though the
            // new id comes back through the return value.
            parameterMenuID.Value = c.MenuID;
            oCommand.Parameters.Add(parameterMenuID);

            SqlParameter parameterNadMenuID = new SqlParameter("@NadMenuID", System.Data.SqlDbType.Int);
            parameterNadMenuID.Value = c.NadMenuID;
            oCommand.Parameters.Add(parameterNadMenuID);

            SqlParameter parameterMenuTipID = new SqlParameter("@MenuTipID", System.Data.SqlDbType.Int);
            parameterMenuTipID.Value = c.MenuTipID;
            oCommand.Parameters.Add(parameterMenuTipID);

            SqlParameter parameterPoz = new SqlParameter("@Poz", System.Data.SqlDbType.Int);
            parameterPoz.Value = c.Poz;
            oCommand.Parameters.Add(parameterPoz);

            // No size is set on the string parameters, so ADO.NET infers each size from the value
            // assigned.
            SqlParameter parameterNaziv = new SqlParameter("@Naziv", System.Data.SqlDbType.NVarChar);
            parameterNaziv.Value = c.Naziv;
            oCommand.Parameters.Add(parameterNaziv);

            SqlParameter parameterOpis = new SqlParameter("@Opis", System.Data.SqlDbType.NVarChar);
            parameterOpis.Value = c.Opis;
            oCommand.Parameters.Add(parameterOpis);

            SqlParameter parameterStranicaID = new SqlParameter("@StranicaID", System.Data.SqlDbType.NVarChar);
            parameterStranicaID.Value = c.StranicaID;
            oCommand.Parameters.Add(parameterStranicaID);

            SqlParameter parameterAkcija = new SqlParameter("@Akcija", System.Data.SqlDbType.VarChar);
            parameterAkcija.Value = c.Akcija;
            oCommand.Parameters.Add(parameterAkcija);

            SqlParameter parameterUrl = new SqlParameter("@Url", System.Data.SqlDbType.VarChar);
            parameterUrl.Value = c.Url;
            oCommand.Parameters.Add(parameterUrl);

            SqlParameter parameterSlikaIndex = new SqlParameter("@SlikaIndex", System.Data.SqlDbType.Int);
            parameterSlikaIndex.Value = c.SlikaIndex;
            oCommand.Parameters.Add(parameterSlikaIndex);

            SqlParameter parameterSlikaPath = new SqlParameter("@SlikaPath", System.Data.SqlDbType.VarChar);
            parameterSlikaPath.Value = c.SlikaPath;
            oCommand.Parameters.Add(parameterSlikaPath);

            // These Bit parameters take the boolean flags directly.
            SqlParameter parameterVidljiv = new SqlParameter("@Vidljiv", System.Data.SqlDbType.Bit);
            parameterVidljiv.Value = c.Vidljiv;
            oCommand.Parameters.Add(parameterVidljiv);

            SqlParameter parameterAktivan = new SqlParameter("@Aktivan", System.Data.SqlDbType.Bit);
            parameterAktivan.Value = c.Aktivan;
            oCommand.Parameters.Add(parameterAktivan);

            SqlParameter parameterNapomena = new SqlParameter("@Napomena", System.Data.SqlDbType.NVarChar);
            parameterNapomena.Value = c.Napomena;
            oCommand.Parameters.Add(parameterNapomena);

            // Only one audit pair is added per call, matching the parameter list of the procedure
            // chosen above.
            if (novi)
            {
                SqlParameter parameterUpis = new SqlParameter("@sysUpisao", System.Data.SqlDbType.NVarChar);
                parameterUpis.Value = c.sysUpisao;
                oCommand.Parameters.Add(parameterUpis);

                SqlParameter parameterDatumUpisa = new SqlParameter("@sysDatumUpisa", System.Data.SqlDbType.DateTime);
                parameterDatumUpisa.Value = c.sysDatumUpisa;
                oCommand.Parameters.Add(parameterDatumUpisa);
            }
            else
            {
                SqlParameter parameterPromjenio = new SqlParameter("@sysPromjenio", System.Data.SqlDbType.NVarChar);
                parameterPromjenio.Value = c.sysPromjenio;
                oCommand.Parameters.Add(parameterPromjenio);

                SqlParameter parameterDatumPromjene = new SqlParameter("@sysDatumPromjene", System.Data.SqlDbType.DateTime);
                parameterDatumPromjene.Value = c.sysDatumPromjene;
                oCommand.Parameters.Add(parameterDatumPromjene);
            }

            // Add return param        
            SqlParameter parameterReturn = new SqlParameter("@RETURN_VALUE", SqlDbType.Int);
            // ReturnValue direction captures the procedure's RETURN integer rather than a
            // result-set column.
            parameterReturn.Direction = ParameterDirection.ReturnValue;
            oCommand.Parameters.Add(parameterReturn);
                        

            try
            {
                connection.Open();
                // The reader is opened and closed without reading any rows. The return parameter
                // is only filled in once the reader is closed, so the Close must come before the
                // value is read.
                SqlDataReader reader = oCommand.ExecuteReader();
                reader.Close();
                // Convert.ToInt32 turns the boxed parameter value into the out id.
                oMenuID = Convert.ToInt32(parameterReturn.Value); 
                // Success is the only way to reach a return, so callers see true or an exception,
                // never false.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure from Open, execution or conversion reaches the caller after the
                // finally block has run.
                throw ex;
            }
            finally
            {
                // Closing here, even after a failed Open or execute, leaves the shared connection
                // ready for the next call.
                connection.Close();
            }
        }


        /// <summary>
        /// Deletes the menu whose id is given and returns true. Errors propagate the same way as in
        /// AddMenu.
        /// </summary>
        public bool DelMenu(int MenuID)
        {
            SqlCommand oCommand;
            oCommand = new SqlCommand("DelMenu", connection);
            oCommand.CommandType = CommandType.StoredProcedure;

            // Add Parameters to SPROC
            SqlParameter parameterMenuID = new SqlParameter("@MenuID", System.Data.SqlDbType.Int);
            parameterMenuID.Value = MenuID;
            oCommand.Parameters.Add(parameterMenuID);

            try
            {
                connection.Open();
                // ExecuteNonQuery is used because nothing is read back, neither the affected row
                // count nor a return value.
                oCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closing in finally mirrors AddMenu, so either method can be called next on the
                // same connection.
                connection.Close();
            }
        }
    }

}
