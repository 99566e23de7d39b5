using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace zalraZo.BRIDARIO
{
    /// <summary>
    /// A plain record of public fields with no behaviour. A new instance holds 0 in both IDs, empty
    /// strings, and DateTime.MinValue in both audit dates. That date lies below the SQL Server
    /// datetime range, so sysDatumUpisa and sysDatumPromjene need real values before they are
    /// written there.
    /// </summary>
    public class cBRIDARIO_Struka
    {

        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Struka 

        /// </summary>
        public int WebStranicaID;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Struka 
        /// ID (Identity ) :- StrukaID
        /// </summary>
        public int StrukaID = 0;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Struka 
        /// (varchar) :- Naziv
        /// </summary>
        public string Naziv = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Struka 
        /// (Text) :- Napomena
        /// </summary>
        public string Napomena = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Struka 
        /// (nvarchar) :- Unio username 
        /// </summary>
        public string sysUpisao = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Struka 
        /// (nvarchar) :- Mjenjao username 
        /// </summary>
        public string sysPromjenio = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Struka 
        /// (datetime) :- upisao datum
        /// </summary>
        public DateTime sysDatumUpisa = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Struka 
        /// (datetime) :- promjena datum
        /// </summary>
        public DateTime sysDatumPromjene = System.DateTime.MinValue;
    }
}
