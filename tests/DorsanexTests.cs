/*
 * Tests the DORSANEX calls end to end against the database. Helpers insert festivals directly with
 * SQL and create users and events through the library. Each test then reads the rows back through
 * the library or by SQL and compares them. OtherSite makes the same calls but sends site 2, so
 * tests can check that rows made for site 1 stay hidden from another site and untouched by it.
 * Nothing is deleted between tests, so listings are scoped to a festival made in the same test,
 * and the root list is checked with Contains rather than by count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using zalraZo.DORSANEX;
using Xunit;

namespace zalraZo.Tests
{
    public class DorsanexTests : DbTest
    {
        // The same calls for site 2, where the configuration names site 1.
        class OtherSite : DBAccessDORSANEX
        {
            /// <summary>
            /// The constructor body runs after the field initializers, so 2 replaces the site taken
            /// from the configuration.
            /// </summary>
            public OtherSite() { WebStranicaID = 2; }
        }

        /// <summary>
        /// xUnit creates a new instance of the test class for each test, so each test gets its own
        /// DBAccessDORSANEX.
        /// </summary>
        readonly DBAccessDORSANEX db = new DBAccessDORSANEX();

        static int Festival(string naziv, object nadManifestacijaID = null, int site = 1)
        {
            // A null nadManifestacijaID reaches psql as an empty v2, which NULLIF turns into NULL
            // and so into a root festival. Festival("Ljeto jazz", a) instead sends a's ID and
            // makes a sub-festival.
            return int.Parse(Sql("INSERT INTO \"Manifestacija\" (\"WebStranicaID\", \"NadManifestacijaID\", \"Naziv\") "
                + "VALUES (:'v1', NULLIF(:'v2', '')::int, :'v3') RETURNING \"ManifestacijaID\"", site, nadManifestacijaID, naziv));
        }

        int User(string ime)
        {
            var c = new cDORSANEX_Korisnik { KorIme = ime.ToLower(), Ime = ime, Prezime = "Horvat", Email = ime + "@example.com", Telefon = "091", Spol = "M" };
            int id;
            db.DORSANEX_AddKorisnika(c, true, out id);
            return id;
        }

        static cDORSANEX_Dogadjaj Event(int manifestacijaID, string naziv)
        {
            // A fixed whole-hour start makes read-back dates exact within datetime's 1/300-second
            // precision. DatumDo is two hours later, DatumPrijaveOd 30 days earlier and
            // sysDatumUpisa 60 days earlier.
            var od = new DateTime(2027, 5, 1, 18, 0, 0);
            return new cDORSANEX_Dogadjaj { ManifestacijaID = manifestacijaID, Naziv = naziv, Tekst = naziv + " tekst", DatumOd = od, DatumDo = od.AddHours(2), DatumPrijaveOd = od.AddDays(-30), BrojMjesta = 50, Cijena = 120, Prikazati = true, sysUpisao = "test", sysDatumUpisa = od.AddDays(-60) };
        }

        int SaveEvent(int manifestacijaID, string naziv)
        {
            int id;
            db.DORSANEX_AddDogadjaj(Event(manifestacijaID, naziv), true, out id);
            return id;
        }

        static string Column(DataTable t, string name)
        {
            // Values are joined in the table's row order, so expectations also check the order.
            // Booleans print as True or False, and NULL prints as an empty string.
            return string.Join(",", t.Rows.Cast<DataRow>().Select(r => r[name].ToString()));
        }

        [Fact]
        public void Users_are_inserted_and_updated()
        {
            int ana = User("Ana"), ivo = User("Ivo");
            Assert.NotEqual(ana, ivo);
            var c = new cDORSANEX_Korisnik { KorisnikID = ivo, KorIme = "ivo", Ime = "Ivo", Prezime = "Babic", Spol = "M", sysPromjenio = "urednik" };
            int updated;
            Assert.True(db.DORSANEX_AddKorisnika(c, false, out updated));
            Assert.Equal(ivo, updated);
            // c.sysDatumPromjene was left at DateTime.MinValue, so a set value shows that the
            // update call wrote its audit date back into c.
            Assert.NotEqual(DateTime.MinValue, c.sysDatumPromjene);
            // psql -tA prints booleans as t and f. Ivo's Email comes back empty because the update
            // sent the blank field. Only the updated row has sysDatumPromjene.
            Assert.Equal("1|Ana|Horvat|Ana@example.com|M|f\n1|Ivo|Babic||M|t", Sql("SELECT \"WebStranicaID\", \"Ime\", \"Prezime\", \"Email\", \"Spol\", "
                + "\"sysDatumPromjene\" IS NOT NULL FROM \"Korisnik\" WHERE \"KorisnikID\" IN (:v1, :v2) ORDER BY \"KorisnikID\"", ana, ivo));
        }

        [Fact]
        public void Root_and_sub_festivals_are_listed_for_the_site_alone()
        {
            int a = Festival("Ljeto"), b = Festival("Zima"), a1 = Festival("Ljeto jazz", a), a2 = Festival("Ljeto film", a);
            // This festival belongs to site 2, so it must be missing from site 1's root list.
            int other = Festival("Drugi", null, 2);
            var roots = db.DORSANEX_GetRootManifestacije().Rows.Cast<DataRow>().Select(r => (int)r["ManifestacijaID"]).ToList();
            Assert.Contains(a, roots);
            Assert.Contains(b, roots);
            Assert.DoesNotContain(a1, roots);
            Assert.DoesNotContain(other, roots);
            Assert.Equal(a1 + "," + a2, Column(db.GetPodManifestacije(a), "ManifestacijaID"));
            Assert.Equal("Ljeto jazz,Ljeto film", Column(db.GetPodManifestacije(a), "Naziv"));
            // The sub-festivals of a site 1 festival are invisible when asked for with site 2.
            Assert.Equal(0, new OtherSite().GetPodManifestacije(a).Rows.Count);

            // A database error in the list must not leave the shared connection open.
            Sql("ALTER FUNCTION DPApGetRootManifestacije RENAME TO DPApGetRootManifestacijeOff");
            // Renaming the function makes the server report the call as an error, which SqlClient
            // raises as SqlException.
            Assert.Throws<SqlException>(() => db.DORSANEX_GetRootManifestacije());
            Sql("ALTER FUNCTION DPApGetRootManifestacijeOff RENAME TO DPApGetRootManifestacije");
            // Had the failed call left the shared connection open, the next Open would throw
            // InvalidOperationException; a matching count shows the connection is usable again.
            Assert.Equal(roots.Count, db.DORSANEX_GetRootManifestacije().Rows.Count);
        }

        [Fact]
        public void Events_are_saved_read_and_listed_for_the_site_alone()
        {
            int f = Festival("Sajam");
            var prvi = Event(f, "Otvorenje");
            // Only the first event gets DatumPrijaveDo, so the second one checks that an unset
            // value reads back as DateTime.MinValue.
            prvi.DatumPrijaveDo = new DateTime(2027, 4, 25, 12, 0, 0);
            int prviID, drugiID, updated;
            Assert.True(db.DORSANEX_AddDogadjaj(prvi, true, out prviID));
            drugiID = SaveEvent(f, "Koncert");
            db.DORSANEX_AddDogadjajKorisnika(prviID, User("Marko"));

            var read = db.DORSANEX_GetDogadjaj(prviID);
            // WebStranicaID 1 comes from the configuration, and BrojKorisnika 1 counts Marko's
            // sign-up above.
            Assert.Equal(new object[] { 1, prviID, f, "Otvorenje", "Otvorenje tekst", 120m, true, 50, 1 },
                new object[] { read.WebStranicaID, read.DogadjajID, read.ManifestacijaID, read.Naziv, read.Tekst, read.Cijena, read.Prikazati, read.BrojMjesta, read.BrojKorisnika });
            Assert.Equal(prvi.DatumPrijaveDo, read.DatumPrijaveDo);
            Assert.Equal(prvi.sysDatumUpisa, read.sysDatumUpisa);
            Assert.Equal(DateTime.MinValue, read.sysDatumPromjene);
            // A DatumPrijaveDo that was never set is stored as NULL, which the reader turns back
            // into DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, db.DORSANEX_GetDogadjaj(drugiID).DatumPrijaveDo);

            var change = Event(f, "Koncert u parku");
            change.DogadjajID = drugiID;
            change.sysPromjenio = "urednik";
            change.sysDatumPromjene = new DateTime(2027, 3, 1);
            Assert.True(db.DORSANEX_AddDogadjaj(change, false, out updated));
            Assert.Equal(drugiID, updated);
            Assert.Equal("urednik", db.DORSANEX_GetDogadjaj(drugiID).sysPromjenio);
            var list = db.DORSANEX_GetDogadjajeManifestacije(f);
            Assert.Equal("Otvorenje,Koncert u parku", Column(list, "Naziv"));
            Assert.Equal("1,0", Column(list, "BrojKorisnika"));

            var other = new OtherSite();
            // Another site's lookup finds no row and gives an empty record, so its DogadjajID
            // stays 0.
            Assert.Equal(0, other.DORSANEX_GetDogadjaj(prviID).DogadjajID);
            Assert.Equal(0, other.DORSANEX_GetDogadjajeManifestacije(f).Rows.Count);
        }

        [Fact]
        public void Deleting_an_event_removes_its_signups_and_translations()
        {
            int f = Festival("Festival"), e1 = SaveEvent(f, "Prvi"), e2 = SaveEvent(f, "Drugi"), u = User("Luka");
            db.DORSANEX_AddDogadjajKorisnika(e1, u);
            db.DORSANEX_AddDogadjajKorisnika(e2, u);
            db.DORSANEX_AddDogadjajJezik(new cDORSANEX_DogadjajJezik { DogadjajID = e1, JezikID = 2, Naziv = "First", sysDatumUpisa = DateTime.Today }, true);
            // A delete sent for site 2 must leave site 1's event in place, which the count of 2
            // checks.
            new OtherSite().DORSANEX_DelDogadjaj(e1);
            Assert.Equal(2, db.DORSANEX_GetDogadjajeManifestacije(f).Rows.Count);

            Assert.True(db.DORSANEX_DelDogadjaj(e1));
            Assert.Equal("Drugi", Column(db.DORSANEX_GetDogadjajeManifestacije(f), "Naziv"));
            // The "0|0|1" result means the deleted event's sign-ups and translation are gone,
            // while the second event's sign-up remains.
            Assert.Equal("0|0|1", Sql("SELECT (SELECT count(*) FROM \"DogadjajKorisnika\" WHERE \"DogadjajID\" = :v1), "
                + "(SELECT count(*) FROM \"DogadjajJezik\" WHERE \"DogadjajID\" = :v1), "
                + "(SELECT count(*) FROM \"DogadjajKorisnika\" WHERE \"DogadjajID\" = :v2)", e1, e2));
        }

        [Fact]
        public void Translations_are_saved_read_and_listed()
        {
            int e = SaveEvent(Festival("Jezici"), "Predavanje");
            foreach (var jezik in new[] { 2, 3 })
                Assert.True(db.DORSANEX_AddDogadjajJezik(new cDORSANEX_DogadjajJezik { DogadjajID = e, JezikID = jezik, Naziv = "Lecture " + jezik, Tekst = "Text", sysDatumUpisa = DateTime.Today }, true));
            // No Tekst is set, so the update overwrites the stored "Text" with "", as the read
            // below expects.
            var change = new cDORSANEX_DogadjajJezik { DogadjajID = e, JezikID = 3, Naziv = "Vortrag", Prikazati = true, sysPromjenio = "urednik", sysDatumPromjene = DateTime.Today };
            Assert.True(db.DORSANEX_AddDogadjajJezik(change, false));

            var read = db.DORSANEX_GetDogadjajJezik(e, 3);
            Assert.Equal(new object[] { 1, e, 3, "Vortrag", "", true, "urednik" },
                new object[] { read.WebStranicaID, read.DogadjajID, read.JezikID, read.Naziv, read.Tekst, read.Prikazati, read.sysPromjenio });
            Assert.Equal("Lecture 2", db.DORSANEX_GetDogadjajJezik(e, 2).Naziv);
            // A language with no translation gives an empty record, with JezikID 0.
            Assert.Equal(0, db.DORSANEX_GetDogadjajJezik(e, 4).JezikID);
            Assert.Equal("Lecture 2,Vortrag", Column(db.DORSANEX_GetDogadjajJezike(e), "Naziv"));
        }

        [Fact]
        public void Signing_up_with_the_keys_takes_the_festival_and_the_users_details()
        {
            int f = Festival("Kazaliste"), e = SaveEvent(f, "Premijera"), ana = User("Ana"), ivo = User("Ivo");
            Assert.True(db.DORSANEX_AddDogadjajKorisnika(e, ana));
            db.DORSANEX_AddDogadjajKorisnika(e, ivo);
            var read = db.DORSANEX_GetDogadjajKorisnica(f, e, ivo);
            // A sign-up made with keys alone copies the name, email and phone from the user
            // record. It builds ImePrezime as "Ivo Horvat" and starts BrojAkreditacija at 0 and
            // Prijava at false.
            Assert.Equal(new object[] { 1, f, e, ivo, "Ivo", "Horvat", "Ivo Horvat", "Ivo@example.com", "091", 0, false },
                new object[] { read.WebStranicaID, read.ManifestacijaID, read.DogadjajID, read.KorisnikID, read.Ime, read.Prezime, read.ImePrezime, read.Email, read.Telefon, read.BrojAkreditacija, read.Prijava });
            Assert.Equal("Ana", db.DORSANEX_GetDogadjajKorisnica(f, e, ana).Ime);
            // Signing up the same user for the same event twice fails in the database and surfaces
            // as SqlException.
            Assert.Throws<SqlException>(() => db.DORSANEX_AddDogadjajKorisnika(e, ana));
        }

        [Fact]
        public void A_signup_with_details_is_saved_updated_counted_and_removed()
        {
            int f = Festival("Konferencija"), e = SaveEvent(f, "Radionica"), ana = User("Ana"), ivo = User("Ivo");
            foreach (var u in new[] { ana, ivo })
            {
                var c = new cDORSANEX_DogadjajKorisnika { ManifestacijaID = f, DogadjajID = e, KorisnikID = u, Naziv = "Tvrtka", Ime = "I" + u, Prezime = "P", ImePrezime = "I" + u + " P", Email = u + "@tvrtka.hr", Prijava = true };
                Assert.True(db.DORSANEX_AddDogadjajKorisnika(c, true));
            }
            // An update sends every field, as the translation test's emptied Tekst shows. Starting
            // from the stored record keeps Naziv and the other details that are not changed here.
            var change = db.DORSANEX_GetDogadjajKorisnica(f, e, ivo);
            change.Uplata = true;
            change.Telefon = "098";
            Assert.True(db.DORSANEX_AddDogadjajKorisnika(change, false));
            Assert.True(db.DORSANEX_SetDogadjajeManifestacijeKorisnikaBrojAkreditacija(f, e, ivo, 3));

            var read = db.DORSANEX_GetDogadjajKorisnica(f, e, ivo);
            Assert.Equal(new object[] { "Tvrtka", "I" + ivo + " P", ivo + "@tvrtka.hr", "098", 3, true, true, false },
                new object[] { read.Naziv, read.ImePrezime, read.Email, read.Telefon, read.BrojAkreditacija, read.Prijava, read.Uplata, read.Potvrda });
            // Setting the count for Ivo leaves Ana's sign-up at 0.
            Assert.Equal(0, db.DORSANEX_GetDogadjajKorisnica(f, e, ana).BrojAkreditacija);

            Assert.True(db.DORSANEX_DelDogadjajKorisnika(e, ivo));
            // After the delete, the lookup finds no row and gives KorisnikID 0, while Ana's
            // sign-up is untouched.
            Assert.Equal(0, db.DORSANEX_GetDogadjajKorisnica(f, e, ivo).KorisnikID);
            Assert.Equal(ana, db.DORSANEX_GetDogadjajKorisnica(f, e, ana).KorisnikID);
        }

        [Fact]
        public void A_users_events_are_listed_with_the_email_flag_and_in_a_language()
        {
            int f = Festival("Glazba"), e1 = SaveEvent(f, "Jazz"), e2 = SaveEvent(f, "Rock"), e3 = SaveEvent(f, "Pop");
            int u = User("Petra"), drugi = User("Josip");
            db.DORSANEX_AddDogadjajKorisnika(e1, u);
            db.DORSANEX_AddDogadjajKorisnika(e2, u);
            db.DORSANEX_AddDogadjajKorisnika(e3, drugi);
            db.DORSANEX_AddDogadjajJezik(new cDORSANEX_DogadjajJezik { DogadjajID = e1, JezikID = 2, Naziv = "Jazz night", Tekst = "In English", sysDatumUpisa = DateTime.Today }, true);
            // Turns on the email flag for every one of Petra's sign-ups in this festival, which
            // the "True,True" below checks.
            Assert.True(db.DORSANEX_SetDogadjajeManifestacijeKorisnikaEmailSve(f, u, true));

            var mine = db.DORSANEX_GetDogadjajeManifestacijeKorisnika(f, u);
            Assert.Equal("Jazz,Rock", Column(mine, "Naziv"));
            Assert.Equal("True,True", Column(mine, "EmailObavijest"));
            // Sign-ups made with keys take the user's own address, so both of Petra's rows hold
            // it.
            Assert.Equal("Petra@example.com,Petra@example.com", Sql("SELECT string_agg(\"Email\", ',') FROM \"DogadjajKorisnika\" WHERE \"KorisnikID\" = :v1", u));
            var all = db.DORSANEX_GetDogadjajeManifestacijeKorisnikaSve(f, u);
            Assert.Equal("Jazz,Rock,Pop", Column(all, "Naziv"));
            // The "Sve" listing returns every event of the festival, and Prijavljen marks the
            // events Petra signed up for; Pop was taken by Josip alone.
            Assert.Equal("True,True,False", Column(all, "Prijavljen"));

            // Jazz shows its language 2 title, while Rock has no translation and keeps its own
            // Naziv.
            Assert.Equal("Jazz night,Rock", Column(db.DORSANEX_GetDogadjajeManifestacijeKorisnikaJezik(f, u, 2), "Naziv"));
            var allInLanguage = db.DORSANEX_GetDogadjajeManifestacijeKorisnikaJezikSve(f, u, 2);
            Assert.Equal("Jazz night,Rock,Pop", Column(allInLanguage, "Naziv"));
            // Tekst falls back the same way: the translated text for Jazz, and each event's own
            // text for the others.
            Assert.Equal("In English,Rock tekst,Pop tekst", Column(allInLanguage, "Tekst"));
            Assert.Equal(0, new OtherSite().DORSANEX_GetDogadjajeManifestacijeKorisnikaSve(f, u).Rows.Count);
        }

        [Fact]
        public void The_users_of_an_event_and_of_a_festival_are_listed()
        {
            int f = Festival("Sport"), e1 = SaveEvent(f, "Utrka"), e2 = SaveEvent(f, "Skok");
            int ana = User("Ana"), ivo = User("Ivo"), nitko = User("Nitko");
            db.DORSANEX_AddDogadjajKorisnika(e1, ana);
            db.DORSANEX_AddDogadjajKorisnika(e1, ivo);
            db.DORSANEX_AddDogadjajKorisnika(e2, ana);
            // Ana and Ivo are listed in KorisnikID order, and ImePrezime joins first name and
            // surname with a space.
            Assert.Equal(ana + "," + ivo, Column(db.DORSANEX_GetKorisnikeDogadjajaManifestacije(f, e1), "KorisnikID"));
            Assert.Equal("Ana Horvat,Ivo Horvat", Column(db.DORSANEX_GetKorisnikeDogadjajaManifestacije(f, e1), "ImePrezime"));
            // Ana signed up for two events yet appears once, and Nitko, with no sign-up, does not
            // appear.
            Assert.Equal(ana + "," + ivo, Column(db.DORSANEX_GetKorisnikeManifestacije(f), "KorisnikID"));
            Assert.Equal(0, new OtherSite().DORSANEX_GetKorisnikeManifestacije(f).Rows.Count);
        }
    }
}
