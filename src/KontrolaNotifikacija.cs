/*
 * Schedules local Android notifications from the current energy and cleanliness values in
 * kontrolEnergija, sending each through the NotifikacijaStandardna method of the current Unity
 * player activity. ZakaziSveNotifikacije is the entry point. It copies the values into fields and,
 * only when both Konstante flags are true, runs the individual schedulers. Each scheduler picks a
 * text index, usually at random between two variants, and a delay in seconds, then hands both to
 * one of two finishing methods. Both load the localized XML, add an optional player name and
 * emojis, and make the Java call. The conditional one also spaces times through
 * VratiVremeNotifikacije and moves results outside 9:00–21:59 to 9:00.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Needs an Emojis component on the same GameObject, because Start fetches it from there.
/// </summary>
public class KontrolaNotifikacija : MonoBehaviour
{
    /// <summary>
    /// Supplies the emoji strings placed before and after every notification text; set only in
    /// Start.
    /// </summary>
    private Emojis emojisInstance;

    /// <summary>
    /// Source of every energy value and decay rate that ZakaziSveNotifikacije copies into the
    /// fields below.
    /// </summary>
    public KontrolaEnergija kontrolEnergija;

    /// <summary>
    /// These five are read only by ZakaziNotifikacijuStvari, which checks their lists of unseen
    /// items.
    /// </summary>
    public DecorDnevna livingControll;
    public DecorKuhinja kitchenControll;
    public DecorKupatilo bathroomControll;
    public DecorSpavaca bedroomControll;
    public DressCharacter characterControll;



    /// <summary>
    /// Copies taken in ZakaziSveNotifikacije; the schedulers read these copies rather than asking
    /// kontrolEnergija again.
    /// </summary>
    private float energijaSpavacaSoba;
    private int energijaDnevnaSoba;
    private int energijaKuhinjaSoba;
    private int energijaKupatiloSoba;
    private int trenutnaVrednostCistoce;
    private int trenutnaVrednostCistoceZuba;



    /// <summary>
    /// Seconds per unit of energy: an energy value times its rate gives the delay until that energy
    /// runs out.
    /// </summary>
    private int sekundeZaSmanjenjeSpavaca;
    private int sekundeZaPovecanjeSpavaca;

    private int sekundeZaSmanjenjeDnevna;
    private int sekundeZaSmanjenjeKuhinja;
    private int sekundeZaSmanjenjeKupatilo;

    /// <summary>
    /// Derived rather than read: body cleanliness uses twice the bathroom rate, and teeth use a
    /// fixed hour.
    /// </summary>
    private int sekundeZaSmanjenjeCistoce;
    private int sekundeZaSmanjenjeZubi;


    /// <summary>
    /// Minimum gap in seconds (15 minutes) that VratiVremeNotifikacije keeps between times handed
    /// out by ZakaziFinalnuNotifikaciju.
    /// </summary>
    private float vremeZabrane = 900f;

    void Start()
    {
        // Scheduling relies on emojisInstance, so this must run before ZakaziSveNotifikacije is
        // called.
        emojisInstance = this.gameObject.GetComponent<Emojis>();
    }

    /// <summary>
    /// Every field must be refreshed here first, because the schedulers called below read only
    /// these fields.
    /// </summary>
    public void ZakaziSveNotifikacije()
    {
        energijaDnevnaSoba = kontrolEnergija.VratiEnergijuDnevna();
        energijaKuhinjaSoba = kontrolEnergija.VratiEnergijuKuhinja();
        energijaKupatiloSoba = kontrolEnergija.VratiEnergijuKupatilo();
        energijaSpavacaSoba = kontrolEnergija.VratiEnergijuSpavaca();
        trenutnaVrednostCistoce = kontrolEnergija.VratiEnergijuCistoce();
        trenutnaVrednostCistoceZuba = kontrolEnergija.VratiEnergijuCistoceZuba();

        sekundeZaSmanjenjeSpavaca = kontrolEnergija.VratiSekundeSmanjenjeSpavaca();
        sekundeZaPovecanjeSpavaca = kontrolEnergija.VratiSekundePovecanjeSpavaca();
        sekundeZaSmanjenjeDnevna = kontrolEnergija.VratiSekundeSmanjenjeDnevna();
        sekundeZaSmanjenjeKuhinja = kontrolEnergija.VratiSekundeSmanjenjeKuhinja();
        sekundeZaSmanjenjeKupatilo = kontrolEnergija.VratiSekundeSmanjenjeKupatilo();

        // With a bathroom rate of 120, body cleanliness decays at 240 seconds per unit.
        sekundeZaSmanjenjeCistoce = sekundeZaSmanjenjeKupatilo * 2;
        sekundeZaSmanjenjeZubi = 3600;

        Debug.Log("Da Li Mogu Notif : " + Konstante.moguNotifikacije);
        Debug.Log("Notif dozvoljene : " + Konstante.notifDozvojene);

        // If either flag is false, the values are still copied but nothing is scheduled or
        // cancelled.
        if (Konstante.moguNotifikacije && Konstante.notifDozvojene)
        {
            ZakaziNotifikacije();
            ZakaziNotifikacijuZaDveNedelje();//za 14 dana
            ZakaziNotifikacijuZaMesecDana();// za 30 dana
            ZakaziNotifikacijuZaDesetDana();// za 10 dana
            ZakaziNotifikacijuStvari();
            ZakaziNotifikacijuSpecialOffer();
            
        }

    }

    //zakazuje bez uslova za vreme
    private void ZakaziFinalnuNotifikacijuBezUslova(int notifId, int zaKojeVreme, int idNotifikacije)
    {
        // Any delay under 60 seconds, including zero or a negative value, is raised to 60. A
        // 30-second request therefore fires after a minute.
        int vremeNotif = zaKojeVreme;
        if (vremeNotif < 60)
        {
            vremeNotif = 60;
        }

        string notification;
        // The saved language name chooses which XML file under Resources is loaded, and "Engleski"
        // is the default when nothing is saved.
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset textAsset = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + jezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(textAsset.ToString());
        XmlNode current_node = doc.FirstChild;

        // notifId is used directly as a child index of the document's first node. Child 36 holds
        // the name template, so each text's position in the file must match its notifId.
        string nameString = current_node.ChildNodes[36].InnerText; // vrivi za ime
        notification = current_node.ChildNodes[notifId].InnerText;

        // The Arabic fix runs before the name is inserted, so the player's name itself does not
        // pass through ArabicFixer.
        if (jezik == "Arapski")
        {
            notification = ArabicSupport.ArabicFixer.Fix(notification);
            nameString = ArabicSupport.ArabicFixer.Fix(nameString);
        }
        

        string igracevoIme = string.Empty;

        bool imeRequired = false;

        // Only these text indices get a name prefix; for all others nameString is blanked below.
        if (notifId == 1 || notifId == 2 || notifId == 3 || notifId == 4 || notifId == 9 || notifId == 10 || notifId == 11 || notifId == 12 || notifId == 18 || notifId == 21)
        {
            imeRequired = true;
        }

        // All three conditions must hold: a saved name, a Facebook login and a listed notifId.
        // Otherwise no name prefix is added.
        if (PlayerPrefs.HasKey("SamoImeIgraca") && FacebookSve.facebooksve.DaLiSamLogovanNaFacebook() && imeRequired)
        {
            igracevoIme = PlayerPrefs.GetString("SamoImeIgraca", string.Empty);
            if (jezik == "Arapski")
            {
                // Arabic templates are matched on NAME without brackets; every other language uses
                // [NAME].
                nameString = nameString.Replace("NAME", igracevoIme);
            }
            else
            {
                nameString = nameString.Replace("[NAME]", igracevoIme);
            }
        }
        else
        {
            nameString = string.Empty;
        }


        // Final text order: leading emojis, name prefix (possibly empty), localized body, trailing
        // emojis.
        notification = emojisInstance.VratiEmotikonePreNotifikacije(notifId) + nameString
                       + notification + emojisInstance.VratiEmotikonePosleNotifikacije(notifId);

        Debug.Log("ZakazujeBezUslova: " + notification + " sa id:" + idNotifikacije + " za: " + vremeNotif);

        // Hands off to the Android activity: text, notification id, delay in seconds and text
        // index, in that order.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("NotifikacijaStandardna", notification, idNotifikacije, vremeNotif, notifId);
            }
        }

    }

    //zakazuje sljedeceg dana u 9
    private void ZakaziFinalnuNotifikaciju(int notifId, int zaKojeVreme, int idNotifikacije)
    {
        // Same text building as ZakaziFinalnuNotifikacijuBezUslova. The difference is that the
        // delay goes through VratiVremeNotifikacije and the daytime window before it is sent.
        int vremeNotif = zaKojeVreme;
        if (vremeNotif < 60)
        {
            vremeNotif = 60;
        }

        string notification;
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        TextAsset textAsset = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + jezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(textAsset.ToString());
        XmlNode current_node = doc.FirstChild;

        string nameString = current_node.ChildNodes[36].InnerText; // vrivi za ime
        notification = current_node.ChildNodes[notifId].InnerText;

        if (jezik == "Arapski")
        {
            notification = ArabicSupport.ArabicFixer.Fix(notification);
            nameString = ArabicSupport.ArabicFixer.Fix(nameString);
        }
        

        string igracevoIme = string.Empty;
        bool imeRequired = false;
        
        if (notifId == 1 || notifId == 2 || notifId == 3 || notifId == 4 || notifId == 9 || notifId == 10 || notifId == 11 || notifId == 12 || notifId == 18 || notifId == 21)
        {
            imeRequired = true;
        }

        if (PlayerPrefs.HasKey("SamoImeIgraca") && FacebookSve.facebooksve.DaLiSamLogovanNaFacebook() && imeRequired)
        {
            igracevoIme = PlayerPrefs.GetString("SamoImeIgraca", string.Empty);
            if (jezik == "Arapski")
            {
                nameString = nameString.Replace("NAME", igracevoIme);
            }
            else
            {
                nameString = nameString.Replace("[NAME]", igracevoIme);
            }
        }
        else
        {
            nameString = string.Empty;
        }


        notification = emojisInstance.VratiEmotikonePreNotifikacije(notifId) + nameString
                       + notification + emojisInstance.VratiEmotikonePosleNotifikacije(notifId);

        // Turns the delay into an absolute time that is spaced from earlier notifications and
        // saved in PlayerPrefs.
        DateTime vremeNotifikacije = VratiVremeNotifikacije(vremeNotif);

        // Moves 22:00–23:59 and 0:00–8:59 to the 9 o'clock hour, keeping the minutes. For example,
        // 22:30 plus 9 hours is 07:30, then plus 2 hours is 09:30; 03:15 becomes 09:15.
        if(vremeNotifikacije.Hour > 21)
        {
            vremeNotifikacije = vremeNotifikacije.AddHours(9);
            vremeNotifikacije = vremeNotifikacije.AddHours(9 - vremeNotifikacije.Hour);
        }
        else if(vremeNotifikacije.Hour < 9)
        {
            vremeNotifikacije = vremeNotifikacije.AddHours(9 - vremeNotifikacije.Hour);
        }

        // Converts back to a delay relative to now, truncated to whole seconds, because the Java
        // method takes seconds.
        int konacnoVreme = (int)vremeNotifikacije.Subtract(DateTime.Now).TotalSeconds;

        Debug.Log("ZakazujeSaUslovom: " + notification + " sa id:" + idNotifikacije + " za: " + konacnoVreme);

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("NotifikacijaStandardna", notification, idNotifikacije, konacnoVreme, notifId);
            }
        }
    }

    //vraca vreme za nofikacije da se ne sudaraju jer unity otkazuje sve notif svaki put
    private DateTime VratiVremeNotifikacije(int zaKojeVreme)
    {
        // Returns the time for the next conditional notification. PlayerPrefs holds
        // ZabranaNotifikacije, the earliest allowed time for the following one, and
        // VremeNotifikacije, the last time handed out. Both are stored as DateTime.ToBinary
        // strings, so repeated calls in one pass are spaced at least vremeZabrane apart.
        DateTime vremeNotifikacije;

       
        // First use ever: the requested time is accepted as is, and the next allowed time is set
        // 900 seconds after it.
        if (!PlayerPrefs.HasKey("ZabranaNotifikacije"))
        {
            // dozvoljava ih prvi put
            DateTime zabranaTime = DateTime.Now.AddSeconds(zaKojeVreme + vremeZabrane); // kad se moze posle ne vazi
            DateTime vremeNotifikacije1 = DateTime.Now.AddSeconds(zaKojeVreme);

            vremeNotifikacije = vremeNotifikacije1;

            PlayerPrefs.SetString("ZabranaNotifikacije", zabranaTime.ToBinary().ToString());
            PlayerPrefs.SetString("VremeNotifikacije", vremeNotifikacije1.ToBinary().ToString());
        }
        else
        {
            long temp;
            // Each missing key defaults to the current time, so the branches below still get a
            // value.
            temp = Convert.ToInt64(PlayerPrefs.GetString("ZabranaNotifikacije", DateTime.Now.ToBinary().ToString()));

            DateTime zabranaTime = DateTime.FromBinary(temp);

            TimeSpan nula = new TimeSpan(0); // nula da se uporedi posle preko else

            long tempUlaz;
            tempUlaz = Convert.ToInt64(PlayerPrefs.GetString("VremeUlazaNotifikacije", DateTime.Now.ToBinary().ToString()));

            DateTime ulazuUAppIVraca = DateTime.FromBinary(tempUlaz);

            long tempZakazivanja;
            tempZakazivanja = Convert.ToInt64(PlayerPrefs.GetString("VremeNotifikacije", DateTime.Now.ToBinary().ToString()));

            // Three cases. If the stored entry value is smaller than the stored scheduling value
            // (raw binary longs compared), the request is accepted and the window restarts. If the
            // requested time is past the allowed time, it is accepted too. Otherwise the allowed
            // time itself is used.
            DateTime VremeZakazivanja = DateTime.FromBinary(tempZakazivanja);

            // ako je datum zakazivanja veci od datuma ulaska u app prvi put se zakazuje nova notifikacija
            if (tempUlaz < tempZakazivanja)
            {
                DateTime zabranaTime1 = DateTime.Now.AddSeconds(zaKojeVreme + vremeZabrane); // kad se moze posle ne vazi
                PlayerPrefs.SetString("ZabranaNotifikacije", zabranaTime1.ToBinary().ToString());

                DateTime vremeNotifikacije1 = DateTime.Now.AddSeconds(zaKojeVreme);
                vremeNotifikacije = vremeNotifikacije1;
                PlayerPrefs.SetString("VremeNotifikacije", vremeNotifikacije1.ToBinary().ToString());
            }
            else if (zabranaTime.Subtract(DateTime.Now.AddSeconds(zaKojeVreme)) < nula)
            {
                // The request falls after the allowed time, so it is used unchanged and the
                // allowed time moves 900 seconds past it.
                DateTime zabranaTime1 = DateTime.Now.AddSeconds(zaKojeVreme + vremeZabrane);

                PlayerPrefs.SetString("ZabranaNotifikacije", zabranaTime1.ToBinary().ToString());

                DateTime vremeNotifikacije1 = DateTime.Now.AddSeconds(zaKojeVreme);
                vremeNotifikacije = vremeNotifikacije1;
                PlayerPrefs.SetString("VremeNotifikacije", vremeNotifikacije1.ToBinary().ToString());
            }
            else
            {

                // The request falls before the allowed time, so it is pushed to the allowed time.
                // Example: an allowed time of 10:15 and a request for 10:05 give 10:15, and the
                // next allowed time becomes 10:30.
                DateTime zabranaTime1 = zabranaTime.AddSeconds(vremeZabrane);
                PlayerPrefs.SetString("ZabranaNotifikacije", zabranaTime1.ToBinary().ToString());

                DateTime vremeNotifikacije1 = zabranaTime;
                vremeNotifikacije = vremeNotifikacije1;
                PlayerPrefs.SetString("VremeNotifikacije", vremeNotifikacije1.ToBinary().ToString());
            }
        }


        return vremeNotifikacije;
    }

    private void ZakaziNotifikacije()
    {
        // Earlier notifications are cancelled before any of the need-based ones below are added.
        ObrishiStareNotifikacije();
        
        // While the avatar sleeps, only the wake-up notification is scheduled; otherwise the
        // bedroom one plus at most one other.
        if (Konstante.spavaAvatar)
        {
            ZakaziNotifikacijuSpavacaSobaSpava();
        }
        else
        {
            ZakaziNotifikacijuSpavacaSobaNeSpava();
            // Each delay is energy times seconds per unit; the name vremeDoNegativneSpava holds
            // the Dnevna values.
            int vremeDoNegativneSpava = (int)(energijaDnevnaSoba * sekundeZaSmanjenjeDnevna);
            int vremeDoNegativneKuhinja = (int)(energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja);
            int vremeDoNegativneKupatilo = (int)(energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo);

            int vremeDoNegativneCistoceTela = (int)(trenutnaVrednostCistoce * sekundeZaSmanjenjeCistoce);
            int vremeDoNegativneCistoceZuba = (int)(trenutnaVrednostCistoceZuba * sekundeZaSmanjenjeZubi);

            // Upper bound: a category whose delay exceeds this never qualifies, so if all five do,
            // none is scheduled.
            float minVreme = 1000000000;

            // Delays already below zero count as zero, which makes that category win the
            // comparison below.
            if(vremeDoNegativneSpava < 0)
            {
                vremeDoNegativneSpava = 0;
            }

            if(vremeDoNegativneKuhinja < 0)
            {
                vremeDoNegativneKuhinja = 0;
            }

            if (vremeDoNegativneKupatilo < 0)
            {
                vremeDoNegativneKupatilo = 0;
            }

            if (vremeDoNegativneCistoceTela < 0)
            {
                vremeDoNegativneCistoceTela = 0;
            }

            if (vremeDoNegativneCistoceZuba < 0)
            {
                vremeDoNegativneCistoceZuba = 0;
            }

            // Picks the single soonest category. On ties the first test wins, in this order:
            // kitchen, bathroom, Dnevna, body, teeth.
            if (vremeDoNegativneKuhinja <= minVreme && vremeDoNegativneKuhinja <= vremeDoNegativneSpava && vremeDoNegativneKuhinja <= vremeDoNegativneCistoceZuba && vremeDoNegativneKuhinja <= vremeDoNegativneKupatilo && vremeDoNegativneKuhinja <= vremeDoNegativneCistoceTela)
            {
                ZakaziNotifikacijuKuhinja();
            }
            else if (vremeDoNegativneKupatilo <= minVreme && vremeDoNegativneKupatilo <= vremeDoNegativneSpava && vremeDoNegativneKupatilo <= vremeDoNegativneCistoceZuba && vremeDoNegativneKupatilo <= vremeDoNegativneKuhinja && vremeDoNegativneKupatilo <= vremeDoNegativneCistoceTela)
            {
                ZakaziNotifikacijuKupatilo();
            }
            else if (vremeDoNegativneSpava <= minVreme && vremeDoNegativneSpava <= vremeDoNegativneCistoceZuba  && vremeDoNegativneSpava <= vremeDoNegativneKupatilo && vremeDoNegativneSpava <= vremeDoNegativneKuhinja && vremeDoNegativneSpava <= vremeDoNegativneCistoceTela)
            {
                ZakaziNotifikacijuDnevnaSoba();
            }
            else if(vremeDoNegativneCistoceTela <= minVreme && vremeDoNegativneCistoceTela <= vremeDoNegativneKupatilo && vremeDoNegativneCistoceTela <= vremeDoNegativneCistoceZuba && vremeDoNegativneCistoceTela <= vremeDoNegativneKuhinja && vremeDoNegativneCistoceTela <= vremeDoNegativneSpava)
            {
                ZakaziNotifikacijuKadJePrljav();
            }
            else if(vremeDoNegativneCistoceZuba <= minVreme && vremeDoNegativneCistoceZuba <= vremeDoNegativneSpava && vremeDoNegativneCistoceZuba <= vremeDoNegativneKuhinja && vremeDoNegativneCistoceZuba <= vremeDoNegativneKupatilo && vremeDoNegativneCistoceZuba <= vremeDoNegativneCistoceTela)
            {
                ZakaziNotifikacijuKadSuPrljaviZubi();
            }
        }

    }

    private void ZakaziNotifikacijuKadSuPrljaviZubi()
    {
        // Uses the same 3600 seconds per unit stored in sekundeZaSmanjenjeZubi.
        int vremeDoNegativne = (int)(trenutnaVrednostCistoceZuba * 3600); // 1h = 3600

        if (vremeDoNegativne < 0)
        {
            vremeDoNegativne = 0;
        }

        // When the due hour, computed with whole hours only, lands at 22 or later or at 8 or
        // earlier, the delay is replaced by the seconds until the next 9:00. Example: at 20:00
        // with 3 hours, (20+3)%24 is 23, so the delay becomes 32400+86400−72000 = 46800, which is
        // 9:00 tomorrow.
        int vreme = System.DateTime.Now.Hour;

        //ako je sad noc preko broja za rad ili je kasnije od 22 i hoce negativnu energiju
        if (((vreme + vremeDoNegativne/3600) % 24) >= 22 || ((vreme + vremeDoNegativne / 3600) % 24) <=8)
        {
            if (vreme < 9)
            {
                // Before 9:00 the target is 9:00 today: 32400 seconds (nine hours) minus the
                // seconds already past midnight.
                vremeDoNegativne = 32400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second);
            }
            else
            {
                // From 9:00 on, the rest of today (86400 minus elapsed seconds) plus nine hours
                // gives 9:00 tomorrow.
                vremeDoNegativne = 32400 + ((86400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }


        // Range with int arguments excludes the upper bound, so broj is 0 or 1. Both variants
        // share one notification id.
        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikaciju(14, vremeDoNegativne, 109);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikaciju(15, vremeDoNegativne, 109);
        }



    }
    private void ZakaziNotifikacijuKadJePrljav()
    {
        // Matches vremeDoNegativneCistoceTela in ZakaziNotifikacije, since
        // sekundeZaSmanjenjeCistoce is the bathroom rate times two.
        int vremeDoNegativne = (int)(trenutnaVrednostCistoce * sekundeZaSmanjenjeKupatilo * 2);

        if (vremeDoNegativne < 0)
        {
            vremeDoNegativne = 0;
        }

        int vreme = System.DateTime.Now.Hour;

        //ako je sad noc preko broja za rad ili je kasnije od 22 i hoce negativnu energiju
        if (((vreme + vremeDoNegativne / 3600) % 24) >= 22 || ((vreme + vremeDoNegativne / 3600) % 24) <= 8)
        {
            if (vreme < 9)
            {
                vremeDoNegativne = 32400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second);
            }
            else
            {
                vremeDoNegativne = 32400 + ((86400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }


        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikaciju(20, vremeDoNegativne, 112);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikaciju(21, vremeDoNegativne, 112);
        }



    }


    private void ZakaziNotifikacijuSpavacaSobaSpava()
    {
        // Counts time until energy reaches 100 rather than 0. This result is not floored here; a
        // negative value is raised to 60 in ZakaziFinalnuNotifikaciju.
        int vremeDoNegativne = (100 - (int)energijaSpavacaSoba) * sekundeZaPovecanjeSpavaca;

        int vreme = System.DateTime.Now.Hour;

        //ako je sad noc preko broja za rad ili je kasnije od 22 i hoce negativnu energiju
        if (((vreme + vremeDoNegativne / 3600) % 24) >= 22 || ((vreme + vremeDoNegativne / 3600) % 24) <= 8)
        {
            if (vreme < 9)
            {
                vremeDoNegativne = 32400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second);
            }
            else
            {
                vremeDoNegativne = 32400 + ((86400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }


        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikaciju(9, vremeDoNegativne,106);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikaciju(10, vremeDoNegativne,106);
        }

    }

    private void ZakaziNotifikacijuSpavacaSobaNeSpava()
    {
        // Time until bedroom energy runs out; the float energy is truncated to int before
        // multiplying.
        int vremeDoNegativne = (int)energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;

        if(vremeDoNegativne < 0)
        {
            vremeDoNegativne = 0;
        }

        int vreme = System.DateTime.Now.Hour;

        //ako je sad noc preko broja za rad ili je kasnije od 22 i hoce negativnu energiju
        if (((vreme + vremeDoNegativne / 3600) % 24) >= 22 || ((vreme + vremeDoNegativne / 3600) % 24) <= 8)
        {
            if (vreme < 9)
            {
                vremeDoNegativne = 32400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second);
            }
            else
            {
                vremeDoNegativne = 32400 + ((86400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }


        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikaciju(7, vremeDoNegativne, 105);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikaciju(8, vremeDoNegativne, 105);
        }

    }

    private void ZakaziNotifikacijuKuhinja()
    {
        // Same night adjustment and random pick as the other need-based schedulers, here with
        // texts 5 and 6.
        int vremeDoNegativne = (int)(energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja);

        if (vremeDoNegativne < 0)
        {
            vremeDoNegativne = 0;
        }

        int vreme = System.DateTime.Now.Hour;

        //ako je sad noc preko broja za rad ili je kasnije od 22 i hoce negativnu energiju
        if (((vreme + vremeDoNegativne / 3600) % 24) >= 22 || ((vreme + vremeDoNegativne / 3600) % 24) <= 8)
        {
            if (vreme < 9)
            {
                vremeDoNegativne = 32400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second);
            }
            else
            {
                vremeDoNegativne = 32400 + ((86400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }


        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikaciju(5, vremeDoNegativne, 104);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikaciju(6, vremeDoNegativne, 104);
        }

    }

    private void ZakaziNotifikacijuKupatilo()
    {
        // Text 18 is in the name list, so one of the two variants may carry the player's name.
        int vremeDoNegativne = (int)(energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo);

        if (vremeDoNegativne < 0)
        {
            vremeDoNegativne = 0;
        }

        int vreme = System.DateTime.Now.Hour;

        //ako je sad noc preko broja za rad ili je kasnije od 22 i hoce negativnu energiju
        if (((vreme + vremeDoNegativne / 3600) % 24) >= 22 || ((vreme + vremeDoNegativne / 3600) % 24) <= 8)
        {
            if (vreme < 9)
            {
                vremeDoNegativne = 32400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second);
            }
            else
            {
                vremeDoNegativne = 32400 + ((86400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }


        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikaciju(18, vremeDoNegativne, 111);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikaciju(19, vremeDoNegativne, 111);
        }
    }

    private void ZakaziNotifikacijuDnevnaSoba()
    {
        // Unlike the other need-based schedulers, this one hands its delay to methods that use
        // ZakaziFinalnuNotifikacijuBezUslova. Only the night adjustment here applies, with no
        // spacing.
        int vremeDoNegativne = (int)(energijaDnevnaSoba * sekundeZaSmanjenjeDnevna);

        if (vremeDoNegativne < 0)
        {
            vremeDoNegativne = 0;
        }

        int vreme = System.DateTime.Now.Hour; 

        //ako je sad noc preko broja za rad ili je kasnije od 22 i hoce negativnu energiju
        if (((vreme + vremeDoNegativne/3600) % 24) >= 22 || ((vreme + vremeDoNegativne / 3600) % 24) <= 8)
        {
            if (vreme < 9)
            {
                vremeDoNegativne = 32400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second);
            }
            else
            {
                vremeDoNegativne = 32400 + ((86400 - (vreme * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second)));
            }
        }

       

        //3 notifikacije sminkanje, minigame, spin igrica

        int broj = UnityEngine.Random.Range(0, 3);
        // broj is 0, 1 or 2, giving one of three follow-up schedulers with equal chance.
        if (broj == 0)
        {
            ZakaziNotifikacijuSminkanjeLakiranje(vremeDoNegativne);
        }
        else if (broj == 1)
        {
            ZakaziNotifikacijuMiniGames(vremeDoNegativne);
        }
        else if (broj == 2)
        {
            ZakaziNotifikacijuSpinTheWheel(vremeDoNegativne);
        }
    }

    private void ZakaziNotifikacijuStvari()
    {
        // Set if any entry in any of the five lists is positive; empty lists leave it unchanged.
        bool noveStvari = false;


        List<int> categoryIndecesAndElementsNumberForUnseenElementsLivingRoom = livingControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < categoryIndecesAndElementsNumberForUnseenElementsLivingRoom.Count; i++)
        {
            if (categoryIndecesAndElementsNumberForUnseenElementsLivingRoom[i] > 0)
            {
                noveStvari = true;
            }
        }

        List<int> categoryIndecesAndElementsNumberForUnseenElementsKitchen = kitchenControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < categoryIndecesAndElementsNumberForUnseenElementsKitchen.Count; i++)
        {
            if (categoryIndecesAndElementsNumberForUnseenElementsKitchen[i] > 0)
            {
                noveStvari = true;
            }
        }

        List<int> categoryIndecesAndElementsNumberForUnseenElementsBathroom = bathroomControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < categoryIndecesAndElementsNumberForUnseenElementsBathroom.Count; i++)
        {
            if (categoryIndecesAndElementsNumberForUnseenElementsBathroom[i] > 0)
            {
                noveStvari = true;
            }
        }

        List<int> categoryIndecesAndElementsNumberForUnseenElementsBedroom = bedroomControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < categoryIndecesAndElementsNumberForUnseenElementsBedroom.Count; i++)
        {
            if (categoryIndecesAndElementsNumberForUnseenElementsBedroom[i] > 0)
            {
                noveStvari = true;
            }
        }

        List<int> categoryIndecesAndElementsNumberForUnseenElementsAvatar = characterControll.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < categoryIndecesAndElementsNumberForUnseenElementsAvatar.Count; i++)
        {
            if (categoryIndecesAndElementsNumberForUnseenElementsAvatar[i] > 0)
            {
                noveStvari = true;
            }
        }

        if (noveStvari)
        {
            // Fixed delay of 300 seconds, unaffected by spacing or the daytime window.
            int vreme = 300; //5 Min
            ZakaziFinalnuNotifikacijuBezUslova(13, vreme, 108);
        }

    }

    private void ZakaziNotifikacijuSpecialOffer()
    {
        // Nothing is scheduled unless Konstante.prikaziSpecial is true.
        if (Konstante.prikaziSpecial)
        {
            // Raised to 60 seconds by the minimum in ZakaziFinalnuNotifikacijuBezUslova.
            int vreme = 30; //30 Sekundi
            int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
            if (broj == 0)
            {
                ZakaziFinalnuNotifikacijuBezUslova(34, vreme, 120);
            }
            else if (broj == 1)
            {
                ZakaziFinalnuNotifikacijuBezUslova(35, vreme, 120);
            }
        }
    }

    private void ZakaziNotifikacijuPregled()
    {
        // Also raised to 60 seconds. Texts 11 and 12 are both in the name list.
        int vreme = 30; //30 Sekundi
        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(11, vreme, 107);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(12, vreme, 107);
        }
        
    }

    private void ZakaziNotifikacijuSminkanjeLakiranje(int vreme)
    {
        int vreme1 = vreme;
        // Four variants split across two ids: texts 30 and 31 use 110, texts 32 and 33 use 119.
        int broj = UnityEngine.Random.Range(0, 4);
        if (broj == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(30, vreme1, 110);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(31, vreme1, 110);
        }
        else if(broj == 2)
        {
            ZakaziFinalnuNotifikacijuBezUslova(32, vreme1, 119);
        }
        else if(broj == 3)
        {
            ZakaziFinalnuNotifikacijuBezUslova(33, vreme1, 119);
        }
    }

    private void ZakaziNotifikacijuMiniGames(int vreme)
    {
        int vreme1 = vreme;

       
        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(22, vreme1, 113);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(23, vreme1, 113);
        }
    }

    private void ZakaziNotifikacijuSpinTheWheel(int vreme)
    {
        int vreme1 = vreme;
        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(28, vreme1, 118);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(29, vreme1, 118);
        }
    }

    private void ZakaziNotifikacijuZaDveNedelje()
    {
        // The long-term reminders use the unconditional path, so they keep their exact delay from
        // now.
        int vreme = 1209600;//14 dana
        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(1, vreme, 102);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(2, vreme, 102);
        }
    }

    private void ZakaziNotifikacijuZaMesecDana()
    {
        // 2592000 seconds fits easily in int, so no overflow occurs in this fixed delay.
        int vreme = 2592000;//30 dana
        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        if (broj == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(3, vreme, 103);
        }
        else if (broj == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(4, vreme, 103);
        }
    }

    private void ZakaziNotifikacijuZaDesetDana()
    {
        int vreme = 864000;//10 dana
        int broj = UnityEngine.Random.Range(0, 2);//0 ili 1
        // Always text 0; the random value is not used in the call.
        ZakaziFinalnuNotifikacijuBezUslova(0, vreme, 101);
    }

    public void ObrishiStareNotifikacije()
    {
        // Cancels only if an object named Komunikacija exists; otherwise this does nothing.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtkaziNotifikacije();
        }
    }

    

    /// <summary>
    /// Takes a string in which each char holds one raw UTF-8 byte and decodes those bytes. For
    /// example, the chars 0xC3 0xA9 become "é". A null argument throws when Length is read.
    /// </summary>
    public string DecodeFromUtf8(string utf8String)
    {
        // copy the string as UTF-8 bytes.
        byte[] utf8Bytes = new byte[utf8String.Length];
        for (int i = 0; i < utf8String.Length; ++i)
        {
            // The cast keeps only the low 8 bits of each char.
            utf8Bytes[i] = (byte)utf8String[i];
        }
        return System.Text.Encoding.UTF8.GetString(utf8Bytes, 0, utf8Bytes.Length);
    }




}
