using System;

namespace zalraZo.DORSANEX
{
    /// <summary>
    /// The text of one event in one language, keyed by DogadjajID and JezikID. The audit date that
    /// is sent must be set before storing.
    /// </summary>
    public class cDORSANEX_DogadjajJezik
    {
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// </summary>
        public int WebStranicaID;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (lookup) :- DogadjajID
        /// </summary>
        public int DogadjajID = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (lookup) :- JezikID
        /// </summary>
        public int JezikID = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (nvarchar) :- Naziv
        /// </summary>
        public string Naziv = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (ntext) :- Tekst
        /// </summary>
        public string Tekst = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (int) :- Status
        /// </summary>
        public int Status = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (bit) :- Prikazati
        /// </summary>
        public bool Prikazati = false;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (int) :- BrojPregleda
        /// </summary>
        public int BrojPregleda = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (nvarchar) :- Unio username 
        /// </summary>
        public string sysUpisao = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (nvarchar) :- Mjenjao username 
        /// </summary>
        public string sysPromjenio = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (datetime) :- upisao datum
        /// </summary>
        public DateTime sysDatumUpisa = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajJezik 
        /// (datetime) :- promjena datum
        /// </summary>
        public DateTime sysDatumPromjene = System.DateTime.MinValue;
    }
}
