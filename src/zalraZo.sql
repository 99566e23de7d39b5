-- The database for PostgreSQL: the tables, and each stored procedure that the code calls, as a
-- function of the same name whose parameters are named as the code sends them. Table and column
-- names are quoted, so that result columns keep the names that the code reads. Every DORSANEX
-- procedure keeps to the rows of its @WebStranicaID.

CREATE TABLE "Menu" ("MenuID" serial PRIMARY KEY, "NadMenuID" int, "MenuTipID" int, "Poz" int,
    "Naziv" text, "Opis" text, "StranicaID" text, "Akcija" text, "Url" text, "SlikaIndex" int,
    "SlikaPath" text, "Vidljiv" boolean, "Aktivan" boolean, "Napomena" text,
    "sysUpisao" text, "sysDatumUpisa" timestamp, "sysPromjenio" text, "sysDatumPromjene" timestamp);

CREATE TABLE "Korisnik" ("WebStranicaID" int NOT NULL, "KorisnikID" serial PRIMARY KEY,
    "KorIme" text, "Lozinka" text, "Ime" text, "Prezime" text, "Email" text, "Telefon" text,
    "Spol" text, "Mjesto" text, "Adresa" text, "Napomena" text,
    "sysUpisao" text, "sysDatumUpisa" timestamp, "sysPromjenio" text, "sysDatumPromjene" timestamp);

-- A festival; a sub-festival names its parent in NadManifestacijaID. No call writes festivals.
CREATE TABLE "Manifestacija" ("WebStranicaID" int NOT NULL, "ManifestacijaID" serial PRIMARY KEY,
    "NadManifestacijaID" int REFERENCES "Manifestacija", "Naziv" text);

CREATE TABLE "Dogadjaj" ("WebStranicaID" int NOT NULL, "DogadjajID" serial PRIMARY KEY,
    "ManifestacijaID" int, "Naziv" text, "Tekst" text, "DatumOd" timestamp, "DatumDo" timestamp,
    "DatumPrijaveOd" timestamp, "DatumPrijaveDo" timestamp, "Lokacija" text, "Voditelj" text,
    "SlikaPath" text, "Link" text, "BrojMjesta" int, "Cijena" numeric(18,2), "Status" int,
    "Prikazati" boolean, "BrojPregleda" int,
    "sysUpisao" text, "sysDatumUpisa" timestamp, "sysPromjenio" text, "sysDatumPromjene" timestamp);

CREATE TABLE "DogadjajJezik" ("WebStranicaID" int NOT NULL, "DogadjajID" int, "JezikID" int,
    "Naziv" text, "Tekst" text, "Status" int, "Prikazati" boolean, "BrojPregleda" int,
    "sysUpisao" text, "sysDatumUpisa" timestamp, "sysPromjenio" text, "sysDatumPromjene" timestamp,
    PRIMARY KEY ("DogadjajID", "JezikID"));

-- A sign-up. Email is the address it was made with; EmailObavijest is the flag for e-mail notices.
CREATE TABLE "DogadjajKorisnika" ("WebStranicaID" int NOT NULL, "ManifestacijaID" int,
    "DogadjajID" int, "KorisnikID" int, "Naziv" text, "Ime" text, "Prezime" text, "ImePrezime" text,
    "Email" text, "Telefon" text, "BrojAkreditacija" int, "Prijava" boolean, "Uplata" boolean,
    "Potvrda" boolean, "EmailObavijest" boolean NOT NULL DEFAULT false,
    PRIMARY KEY ("DogadjajID", "KorisnikID"));

CREATE VIEW "DogadjajBrojKorisnika" AS
SELECT d.*, (SELECT count(*)::int FROM "DogadjajKorisnika" dk WHERE dk."DogadjajID" = d."DogadjajID") AS "BrojKorisnika"
FROM "Dogadjaj" d;

-- Every event with every user of its site, and that user's sign-up for it, if any.
CREATE VIEW "DogadjajKorisnikSve" AS
SELECT d.*, k."KorisnikID", dk."KorisnikID" IS NOT NULL AS "Prijavljen", dk."BrojAkreditacija",
    dk."Prijava", dk."Uplata", dk."Potvrda", dk."EmailObavijest"
FROM "Dogadjaj" d JOIN "Korisnik" k USING ("WebStranicaID")
LEFT JOIN "DogadjajKorisnika" dk USING ("DogadjajID", "KorisnikID");

-- Menu. A string that the caller leaves null is not sent, so it has a default.
CREATE FUNCTION AddMenu(MenuID int, NadMenuID int, MenuTipID int, Poz int, SlikaIndex int,
    Vidljiv boolean, Aktivan boolean, sysDatumUpisa timestamp, Naziv text = NULL, Opis text = NULL,
    StranicaID text = NULL, Akcija text = NULL, Url text = NULL, SlikaPath text = NULL,
    Napomena text = NULL, sysUpisao text = NULL) RETURNS int LANGUAGE sql AS $$
INSERT INTO "Menu" VALUES (DEFAULT, NadMenuID, MenuTipID, Poz, Naziv, Opis, StranicaID, Akcija, Url,
    SlikaIndex, SlikaPath, Vidljiv, Aktivan, Napomena, sysUpisao, sysDatumUpisa)
RETURNING "MenuID" $$;

CREATE FUNCTION UpdateMenu(MenuID int, NadMenuID int, MenuTipID int, Poz int, SlikaIndex int,
    Vidljiv boolean, Aktivan boolean, sysDatumPromjene timestamp, Naziv text = NULL, Opis text = NULL,
    StranicaID text = NULL, Akcija text = NULL, Url text = NULL, SlikaPath text = NULL,
    Napomena text = NULL, sysPromjenio text = NULL) RETURNS int LANGUAGE sql AS $$
UPDATE "Menu" SET "NadMenuID" = NadMenuID, "MenuTipID" = MenuTipID, "Poz" = Poz, "Naziv" = Naziv,
    "Opis" = Opis, "StranicaID" = StranicaID, "Akcija" = Akcija, "Url" = Url, "SlikaIndex" = SlikaIndex,
    "SlikaPath" = SlikaPath, "Vidljiv" = Vidljiv, "Aktivan" = Aktivan, "Napomena" = Napomena,
    "sysPromjenio" = sysPromjenio, "sysDatumPromjene" = sysDatumPromjene
WHERE "MenuID" = MenuID RETURNING "MenuID" $$;

CREATE FUNCTION DelMenu(MenuID int) RETURNS void LANGUAGE sql AS $$
DELETE FROM "Menu" WHERE "MenuID" = MenuID $$;

-- Users
CREATE FUNCTION DPApAddKorisnika(WebStranicaID int, KorisnikID int, KorIme text, Lozinka text,
    Ime text, Prezime text, Email text, Telefon text, Spol text, Mjesto text, Adresa text,
    Napomena text, sysUpisao text, sysDatumUpisa timestamp) RETURNS int LANGUAGE sql AS $$
INSERT INTO "Korisnik" VALUES (WebStranicaID, DEFAULT, KorIme, Lozinka, Ime, Prezime, Email, Telefon,
    Spol, Mjesto, Adresa, Napomena, sysUpisao, sysDatumUpisa)
RETURNING "KorisnikID" $$;

CREATE FUNCTION DPApUpdateKorisnika(WebStranicaID int, KorisnikID int, KorIme text, Lozinka text,
    Ime text, Prezime text, Email text, Telefon text, Spol text, Mjesto text, Adresa text,
    Napomena text, sysPromjenio text, sysDatumPromjene timestamp) RETURNS int LANGUAGE sql AS $$
UPDATE "Korisnik" SET "KorIme" = KorIme, "Lozinka" = Lozinka, "Ime" = Ime, "Prezime" = Prezime,
    "Email" = Email, "Telefon" = Telefon, "Spol" = Spol, "Mjesto" = Mjesto, "Adresa" = Adresa,
    "Napomena" = Napomena, "sysPromjenio" = sysPromjenio, "sysDatumPromjene" = sysDatumPromjene
WHERE "WebStranicaID" = WebStranicaID AND "KorisnikID" = KorisnikID RETURNING "KorisnikID" $$;

-- Festivals
CREATE FUNCTION DPApGetRootManifestacije(WebStranicaID int) RETURNS SETOF "Manifestacija" LANGUAGE sql AS $$
SELECT * FROM "Manifestacija" WHERE "WebStranicaID" = WebStranicaID AND "NadManifestacijaID" IS NULL
ORDER BY "ManifestacijaID" $$;

CREATE FUNCTION DPApGetPodManifestacije(WebStranicaID int, ManifestacijaID int) RETURNS SETOF "Manifestacija" LANGUAGE sql AS $$
SELECT * FROM "Manifestacija" WHERE "WebStranicaID" = WebStranicaID AND "NadManifestacijaID" = ManifestacijaID
ORDER BY "ManifestacijaID" $$;

-- Events
CREATE FUNCTION DPApAddDogadjaj(WebStranicaID int, DogadjajID int, ManifestacijaID int, Naziv text,
    Tekst text, DatumOd timestamp, DatumDo timestamp, DatumPrijaveOd timestamp, DatumPrijaveDo timestamp,
    Lokacija text, Voditelj text, SlikaPath text, Link text, BrojMjesta int, Cijena numeric, Status int,
    Prikazati boolean, BrojPregleda int, sysUpisao text, sysDatumUpisa timestamp) RETURNS int LANGUAGE sql AS $$
INSERT INTO "Dogadjaj" VALUES (WebStranicaID, DEFAULT, ManifestacijaID, Naziv, Tekst, DatumOd, DatumDo,
    DatumPrijaveOd, DatumPrijaveDo, Lokacija, Voditelj, SlikaPath, Link, BrojMjesta, Cijena, Status,
    Prikazati, BrojPregleda, sysUpisao, sysDatumUpisa)
RETURNING "DogadjajID" $$;

CREATE FUNCTION DPApUpdateDogadjaj(WebStranicaID int, DogadjajID int, ManifestacijaID int, Naziv text,
    Tekst text, DatumOd timestamp, DatumDo timestamp, DatumPrijaveOd timestamp, DatumPrijaveDo timestamp,
    Lokacija text, Voditelj text, SlikaPath text, Link text, BrojMjesta int, Cijena numeric, Status int,
    Prikazati boolean, BrojPregleda int, sysPromjenio text, sysDatumPromjene timestamp) RETURNS int LANGUAGE sql AS $$
UPDATE "Dogadjaj" SET "ManifestacijaID" = ManifestacijaID, "Naziv" = Naziv, "Tekst" = Tekst,
    "DatumOd" = DatumOd, "DatumDo" = DatumDo, "DatumPrijaveOd" = DatumPrijaveOd,
    "DatumPrijaveDo" = DatumPrijaveDo, "Lokacija" = Lokacija, "Voditelj" = Voditelj,
    "SlikaPath" = SlikaPath, "Link" = Link, "BrojMjesta" = BrojMjesta, "Cijena" = Cijena,
    "Status" = Status, "Prikazati" = Prikazati, "BrojPregleda" = BrojPregleda,
    "sysPromjenio" = sysPromjenio, "sysDatumPromjene" = sysDatumPromjene
WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID RETURNING "DogadjajID" $$;

CREATE FUNCTION DPApGetDogadjaj(WebStranicaID int, DogadjajID int) RETURNS SETOF "DogadjajBrojKorisnika" LANGUAGE sql AS $$
SELECT * FROM "DogadjajBrojKorisnika" WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID $$;

CREATE FUNCTION DPApGetDogadjajeManifestacije(WebStranicaID int, ManifestacijaID int) RETURNS SETOF "DogadjajBrojKorisnika" LANGUAGE sql AS $$
SELECT * FROM "DogadjajBrojKorisnika" WHERE "WebStranicaID" = WebStranicaID AND "ManifestacijaID" = ManifestacijaID
ORDER BY "DatumOd", "DogadjajID" $$;

CREATE FUNCTION DPApDelDogadjaj(WebStranicaID int, DogadjajID int) RETURNS void LANGUAGE sql AS $$
DELETE FROM "DogadjajKorisnika" WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID;
DELETE FROM "DogadjajJezik" WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID;
DELETE FROM "Dogadjaj" WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID $$;

-- Translations of events
CREATE FUNCTION DPApAddDogadjajJezik(WebStranicaID int, DogadjajID int, JezikID int, Naziv text,
    Tekst text, Status int, Prikazati boolean, BrojPregleda int, sysUpisao text,
    sysDatumUpisa timestamp) RETURNS void LANGUAGE sql AS $$
INSERT INTO "DogadjajJezik" VALUES (WebStranicaID, DogadjajID, JezikID, Naziv, Tekst, Status, Prikazati,
    BrojPregleda, sysUpisao, sysDatumUpisa) $$;

CREATE FUNCTION DPApUpdateDogadjajJezik(WebStranicaID int, DogadjajID int, JezikID int, Naziv text,
    Tekst text, Status int, Prikazati boolean, BrojPregleda int, sysPromjenio text,
    sysDatumPromjene timestamp) RETURNS void LANGUAGE sql AS $$
UPDATE "DogadjajJezik" SET "Naziv" = Naziv, "Tekst" = Tekst, "Status" = Status, "Prikazati" = Prikazati,
    "BrojPregleda" = BrojPregleda, "sysPromjenio" = sysPromjenio, "sysDatumPromjene" = sysDatumPromjene
WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID AND "JezikID" = JezikID $$;

CREATE FUNCTION DPApGetDogadjajJezik(WebStranicaID int, DogadjajID int, JezikID int) RETURNS SETOF "DogadjajJezik" LANGUAGE sql AS $$
SELECT * FROM "DogadjajJezik" WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID AND "JezikID" = JezikID $$;

CREATE FUNCTION DPApGetDogadjajJezike(WebStranicaID int, DogadjajID int) RETURNS SETOF "DogadjajJezik" LANGUAGE sql AS $$
SELECT * FROM "DogadjajJezik" WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID ORDER BY "JezikID" $$;

-- Sign-ups. Called with the keys only, the festival comes from the event, and the name, e-mail
-- and phone from the user.
CREATE FUNCTION DPApAddDogadjajKorisnika(WebStranicaID int, DogadjajID int, KorisnikID int,
    ManifestacijaID int = NULL, Naziv text = NULL, Ime text = NULL, Prezime text = NULL,
    ImePrezime text = NULL, Email text = NULL, Telefon text = NULL, BrojAkreditacija int = 0,
    Prijava boolean = false, Uplata boolean = false, Potvrda boolean = false) RETURNS void LANGUAGE sql AS $$
INSERT INTO "DogadjajKorisnika"
SELECT WebStranicaID, coalesce(ManifestacijaID, d."ManifestacijaID"), DogadjajID, KorisnikID, Naziv,
    coalesce(Ime, k."Ime"), coalesce(Prezime, k."Prezime"), coalesce(ImePrezime, k."Ime" || ' ' || k."Prezime"),
    coalesce(Email, k."Email"), coalesce(Telefon, k."Telefon"), BrojAkreditacija, Prijava, Uplata, Potvrda
FROM "Dogadjaj" d, "Korisnik" k
WHERE d."WebStranicaID" = WebStranicaID AND d."DogadjajID" = DogadjajID
    AND k."WebStranicaID" = WebStranicaID AND k."KorisnikID" = KorisnikID $$;

CREATE FUNCTION DPApUpdateDogadjajKorisnika(WebStranicaID int, ManifestacijaID int, DogadjajID int,
    KorisnikID int, Naziv text, Ime text, Prezime text, ImePrezime text, Email text, Telefon text,
    BrojAkreditacija int, Prijava boolean, Uplata boolean, Potvrda boolean) RETURNS void LANGUAGE sql AS $$
UPDATE "DogadjajKorisnika" SET "ManifestacijaID" = ManifestacijaID, "Naziv" = Naziv, "Ime" = Ime,
    "Prezime" = Prezime, "ImePrezime" = ImePrezime, "Email" = Email, "Telefon" = Telefon,
    "BrojAkreditacija" = BrojAkreditacija, "Prijava" = Prijava, "Uplata" = Uplata, "Potvrda" = Potvrda
WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID AND "KorisnikID" = KorisnikID $$;

CREATE FUNCTION DPApGetDogadjajKorisnika(WebStranicaID int, ManifestacijaID int, DogadjajID int,
    KorisnikID int) RETURNS SETOF "DogadjajKorisnika" LANGUAGE sql AS $$
SELECT * FROM "DogadjajKorisnika" WHERE "WebStranicaID" = WebStranicaID AND "ManifestacijaID" = ManifestacijaID
    AND "DogadjajID" = DogadjajID AND "KorisnikID" = KorisnikID $$;

CREATE FUNCTION DPApDelDogadjajKorisnika(WebStranicaID int, DogadjajID int, KorisnikID int) RETURNS void LANGUAGE sql AS $$
DELETE FROM "DogadjajKorisnika" WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID
    AND "KorisnikID" = KorisnikID $$;

CREATE FUNCTION DPApSetDogadjajeManifestacijeKorisnikaBrojAkreditacija(WebStranicaID int, DogadjajID int,
    KorisnikID int, BrojAkreditacija int) RETURNS void LANGUAGE sql AS $$
UPDATE "DogadjajKorisnika" SET "BrojAkreditacija" = BrojAkreditacija
WHERE "WebStranicaID" = WebStranicaID AND "DogadjajID" = DogadjajID AND "KorisnikID" = KorisnikID $$;

CREATE FUNCTION DPApSetDogadjajeManifestacijeKorisnikaEmailSve(WebStranicaID int, ManifestacijaID int,
    KorisnikID int, Email boolean) RETURNS void LANGUAGE sql AS $$
UPDATE "DogadjajKorisnika" SET "EmailObavijest" = Email
WHERE "WebStranicaID" = WebStranicaID AND "ManifestacijaID" = ManifestacijaID AND "KorisnikID" = KorisnikID $$;

CREATE FUNCTION DPApGetKorisnikeDogadjajaManifestacije(WebStranicaID int, ManifestacijaID int,
    DogadjajID int) RETURNS SETOF "DogadjajKorisnika" LANGUAGE sql AS $$
SELECT * FROM "DogadjajKorisnika" WHERE "WebStranicaID" = WebStranicaID AND "ManifestacijaID" = ManifestacijaID
    AND "DogadjajID" = DogadjajID ORDER BY "KorisnikID" $$;

CREATE FUNCTION DPApGetKorisnikeManifestacije(WebStranicaID int, ManifestacijaID int) RETURNS SETOF "Korisnik" LANGUAGE sql AS $$
SELECT * FROM "Korisnik" k WHERE "WebStranicaID" = WebStranicaID AND EXISTS (SELECT 1 FROM "DogadjajKorisnika" dk
    WHERE dk."WebStranicaID" = WebStranicaID AND dk."ManifestacijaID" = ManifestacijaID AND dk."KorisnikID" = k."KorisnikID")
ORDER BY "KorisnikID" $$;

-- One user's events in a festival: every event with Prijavljen telling whether the user is
-- signed up (...Sve), or only those (the others); the ...Jezik ones take each event's Naziv and
-- Tekst from its translation in JezikID, where it has one.
CREATE FUNCTION DPApGetDogadjajeManifestacijeKorisnikaSve(WebStranicaID int, ManifestacijaID int,
    KorisnikID int) RETURNS SETOF "DogadjajKorisnikSve" LANGUAGE sql AS $$
SELECT * FROM "DogadjajKorisnikSve" WHERE "WebStranicaID" = WebStranicaID
    AND "ManifestacijaID" = ManifestacijaID AND "KorisnikID" = KorisnikID ORDER BY "DatumOd", "DogadjajID" $$;

CREATE FUNCTION DPApGetDogadjajeManifestacijeKorisnika(WebStranicaID int, ManifestacijaID int,
    KorisnikID int) RETURNS SETOF "DogadjajKorisnikSve" LANGUAGE sql AS $$
SELECT * FROM DPApGetDogadjajeManifestacijeKorisnikaSve(WebStranicaID, ManifestacijaID, KorisnikID) WHERE "Prijavljen" $$;

CREATE FUNCTION DPApGetDogadjajeManifestacijeKorisnikaJezikSve(WebStranicaID int, ManifestacijaID int,
    KorisnikID int, JezikID int) RETURNS SETOF "DogadjajKorisnikSve" LANGUAGE sql AS $$
SELECT p.* FROM DPApGetDogadjajeManifestacijeKorisnikaSve(WebStranicaID, ManifestacijaID, KorisnikID) v
LEFT JOIN "DogadjajJezik" j ON j."DogadjajID" = v."DogadjajID" AND j."JezikID" = JezikID,
LATERAL jsonb_populate_record(v, jsonb_strip_nulls(jsonb_build_object('Naziv', j."Naziv", 'Tekst', j."Tekst"))) p
ORDER BY p."DatumOd", p."DogadjajID" $$;

CREATE FUNCTION DPApGetDogadjajeManifestacijeKorisnikaJezik(WebStranicaID int, ManifestacijaID int,
    KorisnikID int, JezikID int) RETURNS SETOF "DogadjajKorisnikSve" LANGUAGE sql AS $$
SELECT * FROM DPApGetDogadjajeManifestacijeKorisnikaJezikSve(WebStranicaID, ManifestacijaID, KorisnikID, JezikID)
WHERE "Prijavljen" $$;
