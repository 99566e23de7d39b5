using System;

namespace zalraZo.DORSANEX
{
    /// <summary>
    /// A user of one site. Spol is sent as a char. The audit date that the call sends is set to now
    /// by DORSANEX_AddKorisnika when it is left at DateTime.MinValue.
    /// </summary>
    public class cDORSANEX_Korisnik
    {
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// ID (Identity ) :- KorisnikID
        /// </summary>
        public int KorisnikID = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- KorIme
        /// </summary>
        public string KorIme = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- Lozinka
        /// </summary>
        public string Lozinka = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- Ime
        /// </summary>
        public string Ime = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- Prezime
        /// </summary>
        public string Prezime = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- Email
        /// </summary>
        public string Email = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- Telefon
        /// </summary>
        public string Telefon = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (char) :- Spol
        /// </summary>
        public string Spol = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- Mjesto
        /// </summary>
        public string Mjesto = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- Adresa
        /// </summary>
        public string Adresa = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- Napomena
        /// </summary>
        public string Napomena = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- Unio username 
        /// </summary>
        public string sysUpisao = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (nvarchar) :- Mjenjao username 
        /// </summary>
        public string sysPromjenio = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (datetime) :- upisao datum
        /// </summary>
        public DateTime sysDatumUpisa = System.DateTime.MinValue;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_Korisnik 
        /// (datetime) :- promjena datum
        /// </summary>
        public DateTime sysDatumPromjene = System.DateTime.MinValue;
    }
}
