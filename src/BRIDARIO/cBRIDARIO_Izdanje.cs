using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace zalraZo.BRIDARIO
{
    /// <summary>
    /// A plain record of public fields with no checks on length, format or links. AutorID,
    /// VrstaGradjeID, JezikID and VlasnikID hold the IDs of looked-up records and stay 0 until
    /// assigned. Only one author is held by ID, and any others go into OstaliAutori as free text.
    /// Struka is a string, not an ID, so it is not tied to cBRIDARIO_Struka by key. GodinaIzdanja
    /// is also a string, so it compares as text: "987" sorts after "1850", because '9' is greater
    /// than '1'. The audit dates start at DateTime.MinValue, which is below the SQL Server datetime
    /// range, so set them before storing.
    /// </summary>
    public class cBRIDARIO_Izdanje
    {

        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 

        /// </summary>
        public int WebStranicaID;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// ID (Identity ) :- IzdanjeID
        /// </summary>
        public int IzdanjeID = 0;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (lookup) :- AutorID
        /// </summary>
        public int AutorID = 0;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- Naslov
        /// </summary>
        public string Naslov = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- Impresum
        /// </summary>
        public string Impresum = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- Izdanje
        /// </summary>
        public string Izdanje = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- MjestoIzdanja
        /// </summary>
        public string MjestoIzdanja = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- Nakladnik
        /// </summary>
        public string Nakladnik = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- MjestoTiska
        /// </summary>
        public string MjestoTiska = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- Tiskar
        /// </summary>
        public string Tiskar = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- GodinaIzdanja
        /// </summary>
        public string GodinaIzdanja = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- MaterijalniOpis
        /// </summary>
        public string MaterijalniOpis = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (Text) :- Napomena
        /// </summary>
        public string Napomena = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (Text) :- KratkiSadrzaj
        /// </summary>
        public string KratkiSadrzaj = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (lookup) :- VrstaGradjeID
        /// </summary>
        public int VrstaGradjeID = 0;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (lookup) :- JezikID
        /// </summary>
        public int JezikID = 0;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (Text) :- OstaliAutori
        /// </summary>
        public string OstaliAutori = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- Predmet
        /// </summary>
        public string Predmet = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- Struka
        /// </summary>
        public string Struka = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (lookup) :- VlasnikID
        /// </summary>
        public int VlasnikID = 0;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- LinkNaKatalozniZapis
        /// </summary>
        public string LinkNaKatalozniZapis = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- LinkNaDigitaliziranuKnjigu
        /// </summary>
        public string LinkNaDigitaliziranuKnjigu = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (varchar) :- BHOIDbroj
        /// </summary>
        public string BHOIDbroj = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (Text) :- KljucneRijeci
        /// </summary>
        public string KljucneRijeci = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (nvarchar) :- Unio username 
        /// </summary>
        public string sysUpisao = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (nvarchar) :- Mjenjao username 
        /// </summary>
        public string sysPromjenio = "";
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (datetime) :- upisao datum
        /// </summary>
        public DateTime sysDatumUpisa = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  BRIDARIO_Izdanje 
        /// (datetime) :- promjena datum
        /// </summary>
        public DateTime sysDatumPromjene = System.DateTime.MinValue;
    }
}
