using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace zalraZo.BRIDARIO
{
    /// <summary>
    /// A plain record of public fields. Nothing here checks its contents. A fresh instance has
    /// WebStranicaID and VlasnikID at 0, empty texts, and DateTime.MinValue audit dates. That date
    /// falls outside SQL Server datetime, so set both dates before storing them in such a column.
    /// </summary>
    public class cBRIDARIO_Vlasnik
    {

        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Vlasnik 

        /// </summary>
        public int WebStranicaID;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Vlasnik 
        /// ID (Identity ) :- VlasnikID
        /// </summary>
        public int VlasnikID = 0;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Vlasnik 
        /// (varchar) :- Naziv
        /// </summary>
        public string Naziv = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Vlasnik 
        /// (Text) :- Napomena
        /// </summary>
        public string Napomena = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Vlasnik 
        /// (nvarchar) :- Unio username 
        /// </summary>
        public string sysUpisao = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Vlasnik 
        /// (nvarchar) :- Mjenjao username 
        /// </summary>
        public string sysPromjenio = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Vlasnik 
        /// (datetime) :- upisao datum
        /// </summary>
        public DateTime sysDatumUpisa = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Vlasnik 
        /// (datetime) :- promjena datum
        /// </summary>
        public DateTime sysDatumPromjene = System.DateTime.MinValue;
    }
}
