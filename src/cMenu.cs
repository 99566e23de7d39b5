using System;

namespace zalraZo
{
    /// <summary>
    /// A menu entry as DBAccess.AddMenu sends it. A string left null is not sent, so the
    /// procedure's default applies.
    /// </summary>
    public class cMenu
    {
        public int MenuID { get; set; }
        public int NadMenuID { get; set; }
        public int MenuTipID { get; set; }
        public int Poz { get; set; }
        public string Naziv { get; set; }
        public string Opis { get; set; }
        public string StranicaID { get; set; }
        public string Akcija { get; set; }
        public string Url { get; set; }
        public int SlikaIndex { get; set; }
        public string SlikaPath { get; set; }
        public bool Vidljiv { get; set; }
        public bool Aktivan { get; set; }
        public string Napomena { get; set; }
        public string sysUpisao { get; set; }
        public DateTime sysDatumUpisa { get; set; }
        public string sysPromjenio { get; set; }
        public DateTime sysDatumPromjene { get; set; }
    }
}
