using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace zalraZo.BRIDARIO
{
    /// <summary>
    /// A plain record of public fields with no checks. A new instance has WebStranicaID and
    /// VrstaGradjeID at 0, empty Naziv and Napomena, and both audit dates at DateTime.MinValue.
    /// That value is outside the SQL Server datetime range, so assign both dates before writing
    /// them there.
    /// </summary>
    public class cBRIDARIO_VrstaGradje
    {

        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_VrstaGradje 

        /// </summary>
        public int WebStranicaID;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_VrstaGradje 
        /// ID (Identity ) :- VrstaGradjeID
        /// </summary>
        public int VrstaGradjeID = 0;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_VrstaGradje 
        /// (varchar) :- Naziv
        /// </summary>
        public string Naziv = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_VrstaGradje 
        /// (Text) :- Napomena
        /// </summary>
        public string Napomena = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_VrstaGradje 
        /// (nvarchar) :- Unio username 
        /// </summary>
        public string sysUpisao = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_VrstaGradje 
        /// (nvarchar) :- Mjenjao username 
        /// </summary>
        public string sysPromjenio = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_VrstaGradje 
        /// (datetime) :- upisao datum
        /// </summary>
        public DateTime sysDatumUpisa = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_VrstaGradje 
        /// (datetime) :- promjena datum
        /// </summary>
        public DateTime sysDatumPromjene = System.DateTime.MinValue;
    }
}
