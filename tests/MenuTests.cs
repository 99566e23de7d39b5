/*
 * Exercises DBAccess menu saving and deletion against the database provided by DbTest, reading
 * stored columns back through the Sql helper; as the expected strings show, columns come back
 * joined by "|" and rows by newlines.
 */
using System;
using Xunit;

namespace zalraZo.Tests
{
    public class MenuTests : DbTest
    {
        /// <summary>
        /// Fixed parent, type, position, author and timestamp; the Url derives from the name, so
        /// Entry("Kontakt") gives "/Kontakt".
        /// </summary>
        static cMenu Entry(string naziv)
        {
            return new cMenu { NadMenuID = 3, MenuTipID = 1, Poz = 2, Naziv = naziv, Url = "/" + naziv, Vidljiv = true, sysUpisao = "test", sysDatumUpisa = new DateTime(2026, 12, 1, 10, 30, 0) };
        }

        [Fact]
        public void AddMenu_inserts_new_entries_and_updates_an_existing_one()
        {
            var db = new DBAccess();
            int first, second, updated;
            // Passing true inserts a new row and returns its new MenuID through the out parameter.
            Assert.True(db.AddMenu(Entry("Naslovna"), true, out first));
            Assert.True(db.AddMenu(Entry("Kontakt"), true, out second));
            Assert.NotEqual(first, second);
            // Vidljiv true reads back as "t", and timestamps are formatted to whole seconds.
            Assert.Equal("Naslovna|/Naslovna|t|2026-12-01 10:30:00\nKontakt|/Kontakt|t|2026-12-01 10:30:00",
                Sql("SELECT \"Naziv\", \"Url\", \"Vidljiv\", \"sysDatumUpisa\" FROM \"Menu\" WHERE \"MenuID\" IN (:v1, :v2) ORDER BY \"MenuID\"", first, second));

            var change = Entry("O nama");
            change.MenuID = second;
            // A null Url is expected to read back as an empty column, hence the "||".
            change.Url = null;
            change.sysPromjenio = "urednik";
            change.sysDatumPromjene = new DateTime(2026, 12, 2);
            // Passing false updates the row whose MenuID is set, and the out parameter returns
            // that same ID.
            Assert.True(db.AddMenu(change, false, out updated));
            Assert.Equal(second, updated);
            Assert.Equal("O nama||urednik|2026-12-02 00:00:00",
                Sql("SELECT \"Naziv\", \"Url\", \"sysPromjenio\", \"sysDatumPromjene\" FROM \"Menu\" WHERE \"MenuID\" = :v1", second));
        }

        [Fact]
        public void DelMenu_removes_only_that_entry()
        {
            var db = new DBAccess();
            int keep, gone;
            db.AddMenu(Entry("Ostaje"), true, out keep);
            db.AddMenu(Entry("Brise se"), true, out gone);
            Assert.True(db.DelMenu(gone));
            // Only keep's ID should remain, so the query yields a single row.
            Assert.Equal(keep.ToString(), Sql("SELECT \"MenuID\" FROM \"Menu\" WHERE \"MenuID\" IN (:v1, :v2)", keep, gone));
        }
    }
}
