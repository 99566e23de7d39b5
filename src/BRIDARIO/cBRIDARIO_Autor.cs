using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
namespace zalraZo.BRIDARIO
{
    /// <summary>
    /// A plain record with no behaviour. Ime, Prezime and Naziv are separate fields, and nothing
    /// here builds Naziv from the other two, so each must be set on its own. New instances carry
    /// IDs of 0, empty strings, and DateTime.MinValue dates, which are below the SQL Server
    /// datetime range until assigned.
    /// </summary>
    public class cBRIDARIO_Autor
    {
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Autor 
        /// </summary>
        public int WebStranicaID;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Autor 
        /// ID (Identity ) :- AutorID
        /// </summary>
        public int AutorID = 0;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Autor 
        /// (varchar) :- Ime
        /// </summary>
        public string Ime = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Autor 
        /// (varchar) :- Prezime
        /// </summary>
        public string Prezime = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Autor 
        /// (varchar) :- Naziv
        /// </summary>
        public string Naziv = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Autor 
        /// (Text) :- Napomena
        /// </summary>
        public string Napomena = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Autor 
        /// (nvarchar) :- Unio username 
        /// </summary>
        public string sysUpisao = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Autor 
        /// (nvarchar) :- Mjenjao username 
        /// </summary>
        public string sysPromjenio = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Autor 
        /// (datetime) :- upisao datum
        /// </summary>
        public DateTime sysDatumUpisa = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Autor 
        /// (datetime) :- promjena datum
        /// </summary>
        public DateTime sysDatumPromjene = System.DateTime.MinValue;
    }
}
