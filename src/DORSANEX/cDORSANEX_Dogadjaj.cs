using System;

namespace zalraZo.DORSANEX
{
    /// <summary>
    /// One event of a festival. DatumOd, DatumDo, DatumPrijaveOd and the audit date that is sent
    /// must be set, since they start at DateTime.MinValue, below the SQL Server datetime range; a
    /// DatumPrijaveDo left at DateTime.MinValue is stored as NULL. BrojKorisnika is only read back.
    /// </summary>
    public class cDORSANEX_Dogadjaj
    {
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// </summary>
        public int WebStranicaID;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// ID (Identity ) :- DogadjajID
        /// </summary>
        public int DogadjajID = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (lookup) :- ManifestacijaID
        /// </summary>
        public int ManifestacijaID = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (nvarchar) :- Naziv
        /// </summary>
        public string Naziv = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (ntext) :- Tekst
        /// </summary>
        public string Tekst = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (datetime) :- DatumOd
        /// </summary>
        public DateTime DatumOd = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (datetime) :- DatumDo
        /// </summary>
        public DateTime DatumDo = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (datetime) :- DatumPrijaveOd
        /// </summary>
        public DateTime DatumPrijaveOd = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (datetime) :- DatumPrijaveDo
        /// </summary>
        public DateTime DatumPrijaveDo = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (nvarchar) :- Lokacija
        /// </summary>
        public string Lokacija = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (nvarchar) :- Voditelj
        /// </summary>
        public string Voditelj = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (varchar) :- SlikaPath
        /// </summary>
        public string SlikaPath = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (varchar) :- Link
        /// </summary>
        public string Link = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (int) :- BrojMjesta
        /// </summary>
        public int BrojMjesta = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (decimal) :- Cijena
        /// </summary>
        public decimal Cijena = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (int) :- Status
        /// </summary>
        public int Status = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (bit) :- Prikazati
        /// </summary>
        public bool Prikazati = false;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (int) :- BrojPregleda
        /// </summary>
        public int BrojPregleda = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (int) :- BrojKorisnika
        /// </summary>
        public int BrojKorisnika = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (nvarchar) :- Unio username 
        /// </summary>
        public string sysUpisao = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (nvarchar) :- Mjenjao username 
        /// </summary>
        public string sysPromjenio = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (datetime) :- upisao datum
        /// </summary>
        public DateTime sysDatumUpisa = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Dogadjaj 
        /// (datetime) :- promjena datum
        /// </summary>
        public DateTime sysDatumPromjene = System.DateTime.MinValue;
    }
}
