using System;

namespace zalraZo.DORSANEX
{
    /// <summary>
    /// One user's sign-up for one event, keyed by DogadjajID and KorisnikID. Email is the address
    /// the sign-up was made with.
    /// </summary>
    public class cDORSANEX_DogadjajKorisnika
    {
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// </summary>
        public int WebStranicaID;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (lookup) :- ManifestacijaID
        /// </summary>
        public int ManifestacijaID = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (lookup) :- DogadjajID
        /// </summary>
        public int DogadjajID = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (lookup) :- KorisnikID
        /// </summary>
        public int KorisnikID = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (nvarchar) :- Naziv
        /// </summary>
        public string Naziv = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (nvarchar) :- Ime
        /// </summary>
        public string Ime = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (nvarchar) :- Prezime
        /// </summary>
        public string Prezime = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (nvarchar) :- ImePrezime
        /// </summary>
        public string ImePrezime = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (varchar) :- Email
        /// </summary>
        public string Email = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (varchar) :- Telefon
        /// </summary>
        public string Telefon = "";
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (int) :- BrojAkreditacija
        /// </summary>
        public int BrojAkreditacija = 0;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (bit) :- Prijava
        /// </summary>
        public bool Prijava = false;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (bit) :- Uplata
        /// </summary>
        public bool Uplata = false;
        /// <summary>
        ///  sytemska klasa   --  DORSANEX_DogadjajKorisnika 
        /// (bit) :- Potvrda
        /// </summary>
        public bool Potvrda = false;
    }
}
