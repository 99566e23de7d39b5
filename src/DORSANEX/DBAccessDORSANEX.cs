/*
 * Gives the site's pages stored-procedure access to users, festivals and their events,
 * per-language event texts and user sign-ups to events, and every call sends the inherited
 * WebStranicaID as @WebStranicaID. Each method builds a SqlCommand or SqlDataAdapter on the
 * inherited shared connection, opens it just before executing and closes it in a finally block.
 * The connection is therefore left closed between calls, and calls on one instance must not
 * overlap. Reads come back either as a DataTable filled by the adapter or as one entity object
 * copied field by field from the first row through eDataReader. Writes pick an Add or Update
 * procedure from the novi flag, and the user and event writers hand back the procedure's return
 * value as a key.
 */
using System;
using System.Data;
using System.Data.SqlClient;


using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace zalraZo.DORSANEX
{
	/// <summary>
	/// Declares no fields of its own; connection and WebStranicaID are used as inherited from
	/// DBAccess, and every method here reads both.
	/// </summary>
	public class DBAccessDORSANEX: DBAccess
	{
		public DBAccessDORSANEX()
		{
		}

		/// <summary>
		/// Inserts (novi true, DPApAddKorisnika) or updates (DPApUpdateKorisnika) one user taken
		/// from c. Whatever integer the procedure RETURNs is handed back in oKorisnikID. The method
		/// itself returns true whenever no exception escapes, so a failure shows up only as an
		/// exception. The same field set goes to both procedures, KorisnikID included on insert,
		/// plus one audit pair chosen by novi.
		/// </summary>
		public bool DORSANEX_AddKorisnika (cDORSANEX_Korisnik c, bool novi, out int oKorisnikID)
		{
			SqlCommand komanda;
			if (novi)
				komanda = new SqlCommand("DPApAddKorisnika", connection);
			else
				komanda = new SqlCommand("DPApUpdateKorisnika", connection);
			
			komanda.CommandType = CommandType.StoredProcedure;
			komanda.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			komanda.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = c.KorisnikID;
			komanda.Parameters.Add("@KorIme", SqlDbType.NVarChar).Value = c.KorIme;
			komanda.Parameters.Add("@Lozinka", SqlDbType.NVarChar).Value = c.Lozinka;
			komanda.Parameters.Add("@Ime", SqlDbType.NVarChar).Value = c.Ime;
			komanda.Parameters.Add("@Prezime", SqlDbType.NVarChar).Value = c.Prezime;
			komanda.Parameters.Add("@Email", SqlDbType.NVarChar).Value = c.Email;
			komanda.Parameters.Add("@Telefon", SqlDbType.NVarChar).Value = c.Telefon;
			komanda.Parameters.Add("@Spol", SqlDbType.Char).Value = c.Spol;
			komanda.Parameters.Add("@Mjesto", SqlDbType.NVarChar).Value = c.Mjesto;
			komanda.Parameters.Add("@Adresa", SqlDbType.NVarChar).Value = c.Adresa;
			komanda.Parameters.Add("@Napomena", SqlDbType.NVarChar).Value = c.Napomena;
			
			// Only one audit pair is sent: sysUpisao/sysDatumUpisa on insert,
			// sysPromjenio/sysDatumPromjene on update, so the Add and Update procedures receive
			// different parameter lists.
			if (novi)
			{
				// DateTime.MinValue is the value of an unset DateTime and lies outside the range
				// SQL Server datetime accepts, so sending it would make the call fail; it is
				// replaced with the current local time instead.
				if (c.sysDatumUpisa == DateTime.MinValue)
				{
					// The replacement is written back into c, so the caller's object holds the
					// timestamp that was sent. Example: a new user with no sysDatumUpisa set comes
					// out of the call with sysDatumUpisa equal to the moment of the call.
					c.sysDatumUpisa = DateTime.Now;
				}

				komanda.Parameters.Add("@sysUpisao", SqlDbType.NVarChar).Value = c.sysUpisao;
				komanda.Parameters.Add("@sysDatumUpisa", SqlDbType.DateTime).Value = c.sysDatumUpisa;
			}
			else
			{
				if (c.sysDatumPromjene == DateTime.MinValue)
				{
					c.sysDatumPromjene = DateTime.Now;
				}

				komanda.Parameters.Add("@sysPromjenio", SqlDbType.NVarChar).Value = c.sysPromjenio;
				komanda.Parameters.Add("@sysDatumPromjene", SqlDbType.DateTime).Value = c.sysDatumPromjene;
			}

			// Captures the integer from the procedure's RETURN statement; SQL Server yields 0 when
			// a procedure ends without returning a value.
			SqlParameter parRet = new SqlParameter("@RETURN_VALUE", SqlDbType.Int);
			parRet.Direction = ParameterDirection.ReturnValue;
			
			komanda.Parameters.Add(parRet);

			// Opened only after every parameter is built, so an exception while preparing the
			// command cannot leave the shared connection open.
			connection.Open();
			try
			{
				// The reader is closed straight away because ADO.NET fills return and output
				// parameter values only once the reader is closed; reading parRet.Value before
				// Close would not give the procedure's result.
				SqlDataReader tmpDataReader = komanda.ExecuteReader();
				tmpDataReader.Close();
				// If the procedure returns 42, oKorisnikID becomes 42. On update it is whatever
				// DPApUpdateKorisnika returns, which this code does not compare with the
				// KorisnikID it sent.
				oKorisnikID = Convert.ToInt32(parRet.Value);
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// Runs on success and failure alike, leaving the shared connection closed so the
				// next method's Open does not hit an already open connection, which SqlConnection
				// rejects.
				connection.Close();
			}

			return true;
		}

		/// <summary>
		/// Fills a DataTable from DPApGetKorisnikeDogadjajaManifestacije for one festival and
		/// event. Because the connection is opened before Fill, Fill leaves it open and the finally
		/// block is what closes it. A result with no rows gives an empty table, never null.
		/// </summary>
		public DataTable DORSANEX_GetKorisnikeDogadjajaManifestacije (int ManifestacijaID, int DogadjajID)
		{
			SqlDataAdapter tmpDataAdapter = new SqlDataAdapter("DPApGetKorisnikeDogadjajaManifestacije", connection);
			tmpDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			tmpDataAdapter.SelectCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = ManifestacijaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = DogadjajID;

			connection.Open();
			DataTable tmpDataTable = new DataTable();
			try
			{
				tmpDataAdapter.Fill(tmpDataTable); 
			}
			finally
			{
				connection.Close();
			}

			return tmpDataTable;
		}

		/// <summary>
		/// Same open, Fill, close sequence, keyed only by the site and ManifestacijaID.
		/// </summary>
		public DataTable DORSANEX_GetDogadjajeManifestacije(int ManifestacijaID)
		{
			SqlDataAdapter tmpDataAdapter = new SqlDataAdapter("DPApGetDogadjajeManifestacije", connection);
			tmpDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			tmpDataAdapter.SelectCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = ManifestacijaID;

			connection.Open();
			DataTable tmpDataTable = new DataTable();
			try
			{
				tmpDataAdapter.Fill(tmpDataTable); 
			}
			finally
			{
				connection.Close();
			}

			return tmpDataTable;
		}

		public DataTable DORSANEX_GetDogadjajeManifestacijeKorisnika(int ManifestacijaID, int KorisnikID)
		{
			SqlDataAdapter tmpDataAdapter = new SqlDataAdapter("DPApGetDogadjajeManifestacijeKorisnika", connection);
			tmpDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			tmpDataAdapter.SelectCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = ManifestacijaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = KorisnikID;

			connection.Open();
			DataTable tmpDataTable = new DataTable();
			try
			{
				tmpDataAdapter.Fill(tmpDataTable); 
			}
			finally
			{
				connection.Close();
			}

			return tmpDataTable;
		}

		/// <summary>
		/// Same parameters as DORSANEX_GetDogadjajeManifestacijeKorisnika; only the procedure called
		/// differs.
		/// </summary>
		public DataTable DORSANEX_GetDogadjajeManifestacijeKorisnikaSve(int ManifestacijaID, int KorisnikID)
		{
			SqlDataAdapter tmpDataAdapter = new SqlDataAdapter("DPApGetDogadjajeManifestacijeKorisnikaSve", connection);
			tmpDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			tmpDataAdapter.SelectCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = ManifestacijaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = KorisnikID;

			connection.Open();
			DataTable tmpDataTable = new DataTable();
			try
			{
				tmpDataAdapter.Fill(tmpDataTable); 
			}
			finally
			{
				connection.Close();
			}

			return tmpDataTable;
		}

		public DataTable DORSANEX_GetDogadjajeManifestacijeKorisnikaJezik(int ManifestacijaID, int KorisnikID, int JezikID)
		{
			SqlDataAdapter tmpDataAdapter = new SqlDataAdapter("DPApGetDogadjajeManifestacijeKorisnikaJezik", connection);
			tmpDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			tmpDataAdapter.SelectCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = ManifestacijaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = KorisnikID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@JezikID", SqlDbType.Int).Value = JezikID;
			connection.Open();
			DataTable tmpDataTable = new DataTable();
			try
			{
				tmpDataAdapter.Fill(tmpDataTable); 
			}
			finally
			{
				connection.Close();
			}

			return tmpDataTable;
		}

		/// <summary>
		/// Same parameters as DORSANEX_GetDogadjajeManifestacijeKorisnikaJezik; only the procedure
		/// called differs.
		/// </summary>
		public DataTable DORSANEX_GetDogadjajeManifestacijeKorisnikaJezikSve(int ManifestacijaID, int KorisnikID, int JezikID)
		{
			SqlDataAdapter tmpDataAdapter = new SqlDataAdapter("DPApGetDogadjajeManifestacijeKorisnikaJezikSve", connection);
			tmpDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			tmpDataAdapter.SelectCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = ManifestacijaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = KorisnikID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@JezikID", SqlDbType.Int).Value = JezikID;
			connection.Open();
			DataTable tmpDataTable = new DataTable();
			try
			{
				tmpDataAdapter.Fill(tmpDataTable); 
			}
			finally
			{
				connection.Close();
			}

			return tmpDataTable;
		}

		/// <summary>
		/// Festival-wide read: only the site and festival keys go to DPApGetKorisnikeManifestacije.
		/// </summary>
		public DataTable DORSANEX_GetKorisnikeManifestacije(int ManifestacijaID)
		{
			SqlDataAdapter tmpDataAdapter = new SqlDataAdapter("DPApGetKorisnikeManifestacije", connection);
			tmpDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			tmpDataAdapter.SelectCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = ManifestacijaID;

			connection.Open();
			DataTable tmpDataTable = new DataTable();
			try
			{
				tmpDataAdapter.Fill(tmpDataTable); 
			}
			finally
			{
				connection.Close();
			}

			return tmpDataTable;
		}

		/// <summary>
		/// Shares DPApAddDogadjajKorisnika with the overload taking cDORSANEX_DogadjajKorisnika.
		/// This one sends only the event and user keys.
		/// </summary>
		public bool DORSANEX_AddDogadjajKorisnika(int DogadjajID, int KorisnikID)
		{
			SqlCommand komanda;
			// Only the three keys are sent and no return-value parameter is attached, so nothing
			// comes back. The result is true unless the call throws.
			komanda = new SqlCommand("DPApAddDogadjajKorisnika", connection);
			
			komanda.CommandType = CommandType.StoredProcedure;
			komanda.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			komanda.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = DogadjajID;
			komanda.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = KorisnikID;

			connection.Open();
			try
			{
				komanda.ExecuteReader();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return true;
		}

		/// <summary>
		/// Inserts or updates one event of a festival. novi picks the procedure, and the audit pair
		/// follows the same rule as in DORSANEX_AddKorisnika.
		/// </summary>
		public bool DORSANEX_AddDogadjaj (cDORSANEX_Dogadjaj c, bool novi, out int oDogadjajID)
		{
			SqlCommand komanda;
			if (novi)
				komanda = new SqlCommand("DPApAddDogadjaj", connection);
			else
				komanda = new SqlCommand("DPApUpdateDogadjaj", connection);
			
			komanda.CommandType = CommandType.StoredProcedure;
			komanda.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			// DogadjajID is sent on insert as well; the key the caller receives comes from the
			// procedure's return value, not from this parameter.
			komanda.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = c.DogadjajID;
			komanda.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = c.ManifestacijaID;
			komanda.Parameters.Add("@Naziv", SqlDbType.NVarChar).Value = c.Naziv;
			komanda.Parameters.Add("@Tekst", SqlDbType.NText).Value = c.Tekst;
			komanda.Parameters.Add("@DatumOd", SqlDbType.DateTime).Value = c.DatumOd;
			komanda.Parameters.Add("@DatumDo", SqlDbType.DateTime).Value = c.DatumDo;
			komanda.Parameters.Add("@DatumPrijaveOd", SqlDbType.DateTime).Value = c.DatumPrijaveOd;
			
			// An unset closing sign-up date (DateTime.MinValue) is sent as SQL NULL so the call
			// does not fail on the datetime range. DatumOd, DatumDo and DatumPrijaveOd get no such
			// check and must hold dates SQL Server datetime accepts.
			if (c.DatumPrijaveDo != DateTime.MinValue)
				komanda.Parameters.Add("@DatumPrijaveDo", SqlDbType.DateTime).Value = c.DatumPrijaveDo;
			else
				komanda.Parameters.Add("@DatumPrijaveDo", SqlDbType.DateTime).Value = DBNull.Value;

			komanda.Parameters.Add("@Lokacija", SqlDbType.NVarChar).Value = c.Lokacija;
			komanda.Parameters.Add("@Voditelj", SqlDbType.NVarChar).Value = c.Voditelj;
			komanda.Parameters.Add("@SlikaPath", SqlDbType.VarChar).Value = c.SlikaPath;
			komanda.Parameters.Add("@Link", SqlDbType.VarChar).Value = c.Link;
			komanda.Parameters.Add("@BrojMjesta", SqlDbType.Int).Value = c.BrojMjesta;
			komanda.Parameters.Add("@Cijena", SqlDbType.Decimal).Value = c.Cijena;
			komanda.Parameters.Add("@Status", SqlDbType.Int).Value = c.Status;
			komanda.Parameters.Add("@Prikazati", SqlDbType.Bit).Value = c.Prikazati;
			// BrojPregleda is passed from c on both insert and update, so an update sends whatever
			// count the caller's object holds.
			komanda.Parameters.Add("@BrojPregleda", SqlDbType.Int).Value = c.BrojPregleda;
			
			// Unlike DORSANEX_AddKorisnika, no audit date is defaulted here. The caller must set
			// sysDatumUpisa or sysDatumPromjene to a date that SQL Server datetime can hold.
			if (novi)
			{
				komanda.Parameters.Add("@sysUpisao", SqlDbType.NVarChar).Value = c.sysUpisao;
				komanda.Parameters.Add("@sysDatumUpisa", SqlDbType.DateTime).Value = c.sysDatumUpisa;
			}
			else
			{
				komanda.Parameters.Add("@sysPromjenio", SqlDbType.NVarChar).Value = c.sysPromjenio;
				komanda.Parameters.Add("@sysDatumPromjene", SqlDbType.DateTime).Value = c.sysDatumPromjene;
			}
			

			SqlParameter parRet = new SqlParameter("@RETURN_VALUE", SqlDbType.Int);
			parRet.Direction = ParameterDirection.ReturnValue;
			
			komanda.Parameters.Add(parRet);

			connection.Open();
			try
			{
				// Same order as in DORSANEX_AddKorisnika: the reader is closed before parRet is
				// read, because the return value is only available after Close.
				SqlDataReader tmpDataReader = komanda.ExecuteReader();
				tmpDataReader.Close();
				// oDogadjajID is whatever the procedure RETURNs, for example 0 if it ends without
				// a RETURN value.
				oDogadjajID = Convert.ToInt32(parRet.Value);
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return true;
		}

		/// <summary>
		/// Inserts or updates the text of one event in one language, keyed by c.DogadjajID and
		/// c.JezikID. Unlike the user and event writers, it runs ExecuteNonQuery, attaches no
		/// return-value parameter and has no out key. It neither defaults the audit date nor maps
		/// DateTime.MinValue to NULL, so c must carry a storable date in the pair that novi
		/// selects.
		/// </summary>
		public bool DORSANEX_AddDogadjajJezik (cDORSANEX_DogadjajJezik c, bool novi)
		{
			SqlCommand komanda;
			if (novi)
				komanda = new SqlCommand("DPApAddDogadjajJezik", connection);
			else
				komanda = new SqlCommand("DPApUpdateDogadjajJezik", connection);
			
			komanda.CommandType = CommandType.StoredProcedure;
			komanda.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			komanda.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = c.DogadjajID;
			komanda.Parameters.Add("@JezikID", SqlDbType.Int).Value = c.JezikID;
			komanda.Parameters.Add("@Naziv", SqlDbType.NVarChar).Value = c.Naziv;
			komanda.Parameters.Add("@Tekst", SqlDbType.NText).Value = c.Tekst;
			komanda.Parameters.Add("@Status", SqlDbType.Int).Value = c.Status;
			komanda.Parameters.Add("@Prikazati", SqlDbType.Bit).Value = c.Prikazati;
			komanda.Parameters.Add("@BrojPregleda", SqlDbType.Int).Value = c.BrojPregleda;
			
			// As in the other writers, novi decides which audit pair is sent; the other pair is
			// not sent at all.
			if (novi)
			{
				komanda.Parameters.Add("@sysUpisao", SqlDbType.NVarChar).Value = c.sysUpisao;
				komanda.Parameters.Add("@sysDatumUpisa", SqlDbType.DateTime).Value = c.sysDatumUpisa;
			}
			else
			{
				komanda.Parameters.Add("@sysPromjenio", SqlDbType.NVarChar).Value = c.sysPromjenio;
				komanda.Parameters.Add("@sysDatumPromjene", SqlDbType.DateTime).Value = c.sysDatumPromjene;
			}

			connection.Open();
			try
			{
				komanda.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return true;
		}

		/// <summary>
		/// Reads only the first row. When the procedure returns no row, the new cDORSANEX_Dogadjaj
		/// comes back holding only what its parameterless constructor set, never null.
		/// </summary>
		public cDORSANEX_Dogadjaj DORSANEX_GetDogadjaj(int DogadjajID)
		{
			SqlCommand tmpCommand = new SqlCommand("DPApGetDogadjaj", connection);
			tmpCommand.CommandType = CommandType.StoredProcedure;
			tmpCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpCommand.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = DogadjajID;
			
			cDORSANEX_Dogadjaj tmpDogadjaj = new cDORSANEX_Dogadjaj();

			connection.Open();
			try
			{
				// Each eDataReader getter below is given a column name, so this mapping depends on
				// the column names DPApGetDogadjaj returns; renaming a column in the procedure
				// means changing the matching string here.
				eDataReader tmpDataReader = new eDataReader(tmpCommand.ExecuteReader());
				
				if(tmpDataReader.Read())
				{		
					tmpDogadjaj.WebStranicaID = tmpDataReader.GetInt32("WebStranicaID");
					tmpDogadjaj.DogadjajID = tmpDataReader.GetInt32("DogadjajID");
					tmpDogadjaj.ManifestacijaID = tmpDataReader.GetInt32("ManifestacijaID");
					tmpDogadjaj.Naziv = tmpDataReader.GetString("Naziv");
					tmpDogadjaj.Tekst = tmpDataReader.GetString("Tekst");
					tmpDogadjaj.DatumOd = tmpDataReader.GetDateTime("DatumOd");
					tmpDogadjaj.DatumDo = tmpDataReader.GetDateTime("DatumDo");
					tmpDogadjaj.DatumPrijaveOd = tmpDataReader.GetDateTime("DatumPrijaveOd");
					// DORSANEX_AddDogadjaj stores NULL here when the closing sign-up date is
					// unset, so what this property receives in that case depends on how
					// eDataReader.GetDateTime treats a NULL column.
					tmpDogadjaj.DatumPrijaveDo = tmpDataReader.GetDateTime("DatumPrijaveDo");
					tmpDogadjaj.Lokacija = tmpDataReader.GetString("Lokacija");
					tmpDogadjaj.Voditelj = tmpDataReader.GetString("Voditelj");
					tmpDogadjaj.SlikaPath = tmpDataReader.GetString("SlikaPath");
					tmpDogadjaj.Link = tmpDataReader.GetString("Link");
					tmpDogadjaj.BrojMjesta = tmpDataReader.GetInt32("BrojMjesta");
					tmpDogadjaj.Cijena = tmpDataReader.GetDecimal("Cijena");
					tmpDogadjaj.Status = tmpDataReader.GetInt32("Status");
					tmpDogadjaj.Prikazati = tmpDataReader.GetBoolean("Prikazati");
					tmpDogadjaj.BrojPregleda = tmpDataReader.GetInt32("BrojPregleda");
					
					//sys **********************************************************
					tmpDogadjaj.sysUpisao = tmpDataReader.GetString("sysUpisao");
					tmpDogadjaj.sysPromjenio = tmpDataReader.GetString("sysPromjenio");
					// All four audit columns are read, whereas each call to DORSANEX_AddDogadjaj
					// sends only one pair, so the other pair reflects whatever the database
					// already held.
					tmpDogadjaj.sysDatumUpisa = tmpDataReader.GetDateTime("sysDatumUpisa");
					tmpDogadjaj.sysDatumPromjene = tmpDataReader.GetDateTime("sysDatumPromjene");

					// BrojKorisnika is read from the procedure result only; DORSANEX_AddDogadjaj
					// never sends it.
					tmpDogadjaj.BrojKorisnika = tmpDataReader.GetInt32("BrojKorisnika");
					
				}

			}
			catch (Exception e)
			{	
				connection.Close();
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return tmpDogadjaj;
		}

		/// <summary>
		/// Returns every row DPApGetDogadjajJezike gives for the event as a table, whereas
		/// DORSANEX_GetDogadjajJezik loads a single language into an object.
		/// </summary>
		public DataTable DORSANEX_GetDogadjajJezike(int dogadjajID)
		{
			SqlDataAdapter tmpDataAdapter = new SqlDataAdapter("DPApGetDogadjajJezike", connection);
			tmpDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			tmpDataAdapter.SelectCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = dogadjajID;
			connection.Open();
			DataTable tmpDataTable = new DataTable();
			try
			{
				tmpDataAdapter.Fill(tmpDataTable); 
			}
			finally
			{
				connection.Close();
			}
			return tmpDataTable;
			
		}

		/// <summary>
		/// Same rule as DORSANEX_GetDogadjaj: first row only, and an object with constructor
		/// defaults when the event has no text in that language.
		/// </summary>
		public cDORSANEX_DogadjajJezik DORSANEX_GetDogadjajJezik(int DogadjajID, int JezikID)
		{
			SqlCommand tmpCommand = new SqlCommand("DPApGetDogadjajJezik", connection);
			tmpCommand.CommandType = CommandType.StoredProcedure;
			tmpCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpCommand.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = DogadjajID;
			tmpCommand.Parameters.Add("@JezikID", SqlDbType.Int).Value = JezikID;
			
			cDORSANEX_DogadjajJezik tmpDogadjajJezik = new cDORSANEX_DogadjajJezik();

			connection.Open();
			try
			{
				// The columns read cover every field DORSANEX_AddDogadjajJezik sends, plus
				// WebStranicaID and all four audit columns.
				eDataReader tmpDataReader = new eDataReader(tmpCommand.ExecuteReader());
				
				if(tmpDataReader.Read())
				{		
					tmpDogadjajJezik.WebStranicaID = tmpDataReader.GetInt32("WebStranicaID");
					tmpDogadjajJezik.DogadjajID = tmpDataReader.GetInt32("DogadjajID");
					tmpDogadjajJezik.JezikID = tmpDataReader.GetInt32("JezikID");
					tmpDogadjajJezik.Naziv = tmpDataReader.GetString("Naziv");
					tmpDogadjajJezik.Tekst = tmpDataReader.GetString("Tekst");
					tmpDogadjajJezik.Status = tmpDataReader.GetInt32("Status");
					tmpDogadjajJezik.Prikazati = tmpDataReader.GetBoolean("Prikazati");
					tmpDogadjajJezik.BrojPregleda = tmpDataReader.GetInt32("BrojPregleda");
					
					//sys **********************************************************
					tmpDogadjajJezik.sysUpisao = tmpDataReader.GetString("sysUpisao");
					tmpDogadjajJezik.sysPromjenio = tmpDataReader.GetString("sysPromjenio");
					tmpDogadjajJezik.sysDatumUpisa = tmpDataReader.GetDateTime("sysDatumUpisa");
					tmpDogadjajJezik.sysDatumPromjene = tmpDataReader.GetDateTime("sysDatumPromjene");
				}

			}
			catch (Exception e)
			{	
				connection.Close();
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return tmpDogadjajJezik;
		}

		/// <summary>
		/// Sends one Bit flag for a user across a festival; which event rows change is decided
		/// inside DPApSetDogadjajeManifestacijeKorisnikaEmailSve. Returns true unless the call
		/// throws.
		/// </summary>
		public bool DORSANEX_SetDogadjajeManifestacijeKorisnikaEmailSve(int ManifestacijaID, int KorisnikID, bool Email)
		{
			SqlCommand komanda;
			komanda = new SqlCommand("DPApSetDogadjajeManifestacijeKorisnikaEmailSve", connection);
			
			komanda.CommandType = CommandType.StoredProcedure;
			komanda.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			komanda.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = ManifestacijaID;
			komanda.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = KorisnikID;
			komanda.Parameters.Add("@Email", SqlDbType.Bit).Value = Email;

			connection.Open();
			try
			{
				komanda.ExecuteReader();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return true;
		}

		public bool DORSANEX_SetDogadjajeManifestacijeKorisnikaBrojAkreditacija(int ManifestacijaID, int DogadjajID, int KorisnikID, int BrojAkreditacija)
		{
			SqlCommand komanda;
			komanda = new SqlCommand("DPApSetDogadjajeManifestacijeKorisnikaBrojAkreditacija", connection);
			
			komanda.CommandType = CommandType.StoredProcedure;
			komanda.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			komanda.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = DogadjajID;
			komanda.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = KorisnikID;
			komanda.Parameters.Add("@BrojAkreditacija", SqlDbType.Int).Value = BrojAkreditacija;
			
			connection.Open();
			try
			{
				komanda.ExecuteReader();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return true;
		}

		/// <summary>
		/// Takes the same pair of keys as the DORSANEX_AddDogadjajKorisnika(int, int) overload and
		/// sends them to DPApDelDogadjajKorisnika.
		/// </summary>
		public bool DORSANEX_DelDogadjajKorisnika(int DogadjajID, int KorisnikID)
		{
			SqlCommand komanda;
			komanda = new SqlCommand("DPApDelDogadjajKorisnika", connection);
			
			komanda.CommandType = CommandType.StoredProcedure;
			komanda.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			komanda.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = DogadjajID;
			komanda.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = KorisnikID;

			connection.Open();
			try
			{
				komanda.ExecuteReader();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return true;
		}

		/// <summary>
		/// Deletes by DogadjajID alone within the site; whether the event's language texts or user
		/// sign-ups are removed too is up to DPApDelDogadjaj.
		/// </summary>
		public bool DORSANEX_DelDogadjaj(int DogadjajID)
		{
			SqlCommand komanda;
			komanda = new SqlCommand("DPApDelDogadjaj", connection);
			
			komanda.CommandType = CommandType.StoredProcedure;
			komanda.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			komanda.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = DogadjajID;

			connection.Open();
			try
			{
				komanda.ExecuteReader();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return true;
		}

		/// <summary>
		/// Takes no arguments: the only filter sent is the inherited WebStranicaID.
		/// </summary>
		public DataTable DORSANEX_GetRootManifestacije()
		{
			SqlDataAdapter tmpDataAdapter = new SqlDataAdapter("DPApGetRootManifestacije", connection);
			tmpDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			tmpDataAdapter.SelectCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;

			connection.Open();
			DataTable tmpDataTable = new DataTable();
			try
			{
				tmpDataAdapter.Fill(tmpDataTable); 
			}
			finally
			{
				connection.Close();
			}

			return tmpDataTable;
		}

		/// <summary>
		/// Same open, Fill, close sequence as the other table readers, keyed by the site and
		/// ManifestacijaID.
		/// </summary>
		public DataTable GetPodManifestacije(int ManifestacijaID)
		{
			SqlDataAdapter tmpDataAdapter = new SqlDataAdapter("DPApGetPodManifestacije", connection);
			tmpDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			tmpDataAdapter.SelectCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpDataAdapter.SelectCommand.Parameters.Add("@ManifestacijaID", SqlDbType.VarChar).Value = ManifestacijaID;

			connection.Open();
			DataTable tmpDataTable = new DataTable();
			try
			{
				tmpDataAdapter.Fill(tmpDataTable); 
			}
			finally
			{
				connection.Close();
			}

			return tmpDataTable;
		}

		/// <summary>
		/// Loads one user's sign-up for an event into a cDORSANEX_DogadjajKorisnika, reading the
		/// first row only. When no row comes back, the object keeps its constructor defaults and is
		/// returned, never null. All three keys are sent to DPApGetDogadjajKorisnika.
		/// </summary>
		public cDORSANEX_DogadjajKorisnika DORSANEX_GetDogadjajKorisnica(int ManifestacijaID, int DogadjajID, int KorisnikID)
		{
			SqlCommand tmpCommand = new SqlCommand("DPApGetDogadjajKorisnika", connection);
			tmpCommand.CommandType = CommandType.StoredProcedure;
			tmpCommand.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			tmpCommand.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = ManifestacijaID;
			tmpCommand.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = DogadjajID;
			tmpCommand.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = KorisnikID;
			
			cDORSANEX_DogadjajKorisnika tmpDogadjajKorisnika = new cDORSANEX_DogadjajKorisnika();

			connection.Open();
			try
			{
				eDataReader tmpDataReader = new eDataReader(tmpCommand.ExecuteReader());
				
				if(tmpDataReader.Read())
				{		
					tmpDogadjajKorisnika.WebStranicaID = tmpDataReader.GetInt32("WebStranicaID");
					tmpDogadjajKorisnika.ManifestacijaID = tmpDataReader.GetInt32("ManifestacijaID");
					tmpDogadjajKorisnika.DogadjajID = tmpDataReader.GetInt32("DogadjajID");
					tmpDogadjajKorisnika.KorisnikID = tmpDataReader.GetInt32("KorisnikID");
					tmpDogadjajKorisnika.Naziv = tmpDataReader.GetString("Naziv");
					tmpDogadjajKorisnika.Ime = tmpDataReader.GetString("Ime");
					tmpDogadjajKorisnika.Prezime = tmpDataReader.GetString("Prezime");
					tmpDogadjajKorisnika.ImePrezime = tmpDataReader.GetString("ImePrezime");
					tmpDogadjajKorisnika.Email = tmpDataReader.GetString("Email");
					tmpDogadjajKorisnika.Telefon = tmpDataReader.GetString("Telefon");
					tmpDogadjajKorisnika.BrojAkreditacija = tmpDataReader.GetInt32("BrojAkreditacija");
					// Prijava, Uplata and Potvrda are read as booleans;
					// DORSANEX_AddDogadjajKorisnika(cDORSANEX_DogadjajKorisnika, bool) sends the
					// same three fields as Bit parameters.
					tmpDogadjajKorisnika.Prijava = tmpDataReader.GetBoolean("Prijava");
					tmpDogadjajKorisnika.Uplata = tmpDataReader.GetBoolean("Uplata");
					tmpDogadjajKorisnika.Potvrda = tmpDataReader.GetBoolean("Potvrda");
				}

			}
			catch (Exception e)
			{	
				connection.Close();
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return tmpDogadjajKorisnika;
		}

		/// <summary>
		/// Shares DPApAddDogadjajKorisnika with the (int, int) overload but sends the full sign-up
		/// record; novi false switches to DPApUpdateDogadjajKorisnika. Unlike the user and event
		/// writers, it sends no audit pair and hands no key back, returning true unless the call
		/// throws.
		/// </summary>
		public bool DORSANEX_AddDogadjajKorisnika(cDORSANEX_DogadjajKorisnika c, bool novi)
		{
			SqlCommand komanda;
			if (novi)
				komanda = new SqlCommand("DPApAddDogadjajKorisnika", connection);
			else
				komanda = new SqlCommand("DPApUpdateDogadjajKorisnika", connection);
			
			komanda.CommandType = CommandType.StoredProcedure;
			komanda.Parameters.Add("@WebStranicaID", SqlDbType.Int).Value = WebStranicaID;
			komanda.Parameters.Add("@ManifestacijaID", SqlDbType.Int).Value = c.ManifestacijaID;
			komanda.Parameters.Add("@DogadjajID", SqlDbType.Int).Value = c.DogadjajID;
			komanda.Parameters.Add("@KorisnikID", SqlDbType.Int).Value = c.KorisnikID;
			komanda.Parameters.Add("@Naziv", SqlDbType.NVarChar).Value = c.Naziv;
			komanda.Parameters.Add("@Ime", SqlDbType.NVarChar).Value = c.Ime;
			komanda.Parameters.Add("@Prezime", SqlDbType.NVarChar).Value = c.Prezime;
			komanda.Parameters.Add("@ImePrezime", SqlDbType.NVarChar).Value = c.ImePrezime;
			// Email and Telefon go as VarChar here, whereas DORSANEX_AddKorisnika sends fields of
			// the same names as NVarChar.
			komanda.Parameters.Add("@Email", SqlDbType.VarChar).Value = c.Email;
			komanda.Parameters.Add("@Telefon", SqlDbType.VarChar).Value = c.Telefon;
			komanda.Parameters.Add("@BrojAkreditacija", SqlDbType.Int).Value = c.BrojAkreditacija;
			komanda.Parameters.Add("@Prijava", SqlDbType.Bit).Value = c.Prijava;
			komanda.Parameters.Add("@Uplata", SqlDbType.Bit).Value = c.Uplata;
			komanda.Parameters.Add("@Potvrda", SqlDbType.Bit).Value = c.Potvrda;

			SqlParameter parRet = new SqlParameter("@RETURN_VALUE", SqlDbType.Int);
			parRet.Direction = ParameterDirection.ReturnValue;
			
			komanda.Parameters.Add(parRet);

			connection.Open();
			try
			{
				komanda.ExecuteReader();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				connection.Close();
			}

			return true;
		}
	}
}
