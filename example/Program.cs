/*
 * Walks through the library once, in an order the IDs force. Each Add call hands its new ID back
 * through an out parameter, and that ID feeds the later calls: the event needs the festival's
 * ManifestacijaID, and the sign-up needs both the event's and the user's IDs. It ends by printing
 * two listings that should show the new sign-up.
 */
using System;
using System.Data;
using System.Linq;
using zalraZo;
using zalraZo.DORSANEX;

// Uses the library as a page of the site would: DBAccess and DBAccessDORSANEX take the
// connection string and the site from Example.exe.config, and each call prints what came back.
class Program
{
    static void Main()
    {
        int menuID, korisnikID, dogadjajID;
        var menu = new cMenu { Naziv = "Festivali", Url = "/festivali", Vidljiv = true, Aktivan = true, sysUpisao = "example", sysDatumUpisa = DateTime.Now };
        new DBAccess().AddMenu(menu, true, out menuID);
        Console.WriteLine("Menu entry saved: MenuID " + menuID);

        var db = new DBAccessDORSANEX();
        // Takes the first root festival, so at least one must exist; on an empty table Rows[0]
        // throws IndexOutOfRangeException.
        DataRow festival = db.DORSANEX_GetRootManifestacije().Rows[0];
        int manifestacijaID = (int)festival["ManifestacijaID"];
        Console.WriteLine("Festival: ManifestacijaID " + manifestacijaID + ", " + festival["Naziv"]);

        var korisnik = new cDORSANEX_Korisnik { KorIme = "ana", Ime = "Ana", Prezime = "Horvat", Email = "ana@example.com", Telefon = "091 123 456" };
        db.DORSANEX_AddKorisnika(korisnik, true, out korisnikID);
        Console.WriteLine("User saved: KorisnikID " + korisnikID);

        // Starts the event at 20:00 on the thirtieth day from today, so DatumDo falls at 22:00 the
        // same day.
        var pocetak = DateTime.Today.AddDays(30).AddHours(20);
        var dogadjaj = new cDORSANEX_Dogadjaj { ManifestacijaID = manifestacijaID, Naziv = "Koncert", Tekst = "Koncert na otvorenom", DatumOd = pocetak, DatumDo = pocetak.AddHours(2), DatumPrijaveOd = DateTime.Today, Lokacija = "Trg", BrojMjesta = 200, Prikazati = true, sysUpisao = "example", sysDatumUpisa = DateTime.Now };
        db.DORSANEX_AddDogadjaj(dogadjaj, true, out dogadjajID);
        Console.WriteLine("Event saved: DogadjajID " + dogadjajID);

        db.DORSANEX_AddDogadjajKorisnika(dogadjajID, korisnikID);
        Console.WriteLine("User " + korisnikID + " signed up for event " + dogadjajID);

        Print("The festival's events for the user:", db.DORSANEX_GetDogadjajeManifestacijeKorisnikaSve(manifestacijaID, korisnikID), "DogadjajID", "Naziv", "DatumOd", "Prijavljen");
        Print("The event's users:", db.DORSANEX_GetKorisnikeDogadjajaManifestacije(manifestacijaID, dogadjajID), "KorisnikID", "ImePrezime", "Email", "Telefon");
    }

    static void Print(string title, DataTable table, params string[] columns)
    {
        Console.WriteLine(title);
        Console.WriteLine("  " + string.Join(" | ", columns));
        // A column name missing from the table makes row[c] throw. A NULL value prints as an empty
        // string, since DBNull.ToString gives "".
        foreach (DataRow row in table.Rows)
            Console.WriteLine("  " + string.Join(" | ", columns.Select(c => row[c])));
    }
}
