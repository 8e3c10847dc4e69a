/*
 * Connects the game to a Firebase Realtime Database and handles several features from one
 * singleton MonoBehaviour: six-digit codes under "SifreKovceg" that expire after 60 minutes,
 * per-Facebook-user progress under "users", one-use vouchers under "kuponi", and feedback entries
 * under "rate_feedback". GetMyCode and CheckCode both clear the cached code lists and call
 * GetAllCodes. GetAllCodes downloads every stored code, then the ObrisiZastarele coroutine deletes
 * expired ones and either checks the requested code or generates a new one, reporting to the
 * "Komunikacija" object through SendMessage. VratiSaFirebase reads one friend's record per call
 * and counts finished reads in a counter that PoceoBrojanje resets. Database continuations use
 * FromCurrentSynchronizationContext so they can call Unity APIs and start coroutines.
 */
using UnityEngine;
using System.Collections;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;
public class FirebaseSve : MonoBehaviour
{
    // SIFRE //
    string brojVaucera = string.Empty;
    /// <summary>
    /// Mirrors the "kuponi" node as two parallel lists. Index i of listaKodova is a voucher code
    /// and index i of tipKoda is its reward type, so the two lists must always be added to and
    /// removed from together.
    /// </summary>
    public class Korisnik
    {
        public List<string> listaKodova;
        public List<string> tipKoda;

        /// <summary>
        /// Starts both lists empty so the seeding loops can call Add straight away.
        /// </summary>
        public Korisnik()
        {
            this.listaKodova = new List<string>();
            this.tipKoda = new List<string>();
        }
    }
    /// <summary>
    /// Parallel to kljuceviZaSifre: index i of each describes the same child of "SifreKovceg".
    /// GetAllCodes fills both in the same order, and ObrisiZastarele removes from both at the same
    /// index.
    /// </summary>
    List<Sifra> ListaSifara = new List<Sifra>();
    List<string> kljuceviZaSifre = new List<string>();
    /// <summary>
    /// A stored code record. JsonUtility writes only sifra and utcCreatedTimestamp, and the read
    /// constructor rebuilds utcCreated from the database dictionary.
    /// </summary>
    [Serializable]
    public class Sifra
    {
        public Sifra()
        {
            this.sifra = string.Empty;
        }
        /// <summary>
        /// Builds a record from one snapshot child. A missing "sifra" key gives an empty string.
        /// "utcCreatedUnix" is read as milliseconds since the Unix epoch, so 3600000 becomes
        /// 1970-01-01 01:00 UTC. If the key is missing or will not parse, utcCreated stays at
        /// DateTime's default, year 1, and ObrisiZastarele sees the record as older than 60
        /// minutes.
        /// </summary>
        public Sifra(Dictionary<string, object> fromFirebaseResult)
        {
            this.sifra = fromFirebaseResult.ContainsKey("sifra") ? fromFirebaseResult.First(x => x.Key == "sifra").Value.ToString() : string.Empty;
            if (fromFirebaseResult.ContainsKey("utcCreatedUnix"))
            {
                long timestamp;
                if (long.TryParse(fromFirebaseResult.First(x => x.Key == "utcCreatedUnix").Value.ToString(), out timestamp))
                {
                    this.utcCreatedTimestamp = timestamp;
                    DateTime startDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    // AddMilliseconds matches ServerValue.Timestamp, which the database fills in
                    // as epoch milliseconds.
                    this.utcCreated = startDate.AddMilliseconds(timestamp);
                }
            }
        }

        public string sifra;
        public long utcCreatedTimestamp;
        /// <summary>
        /// Left out of JSON because the value is derived from utcCreatedTimestamp on read.
        /// </summary>
        [NonSerialized]
        public DateTime utcCreated;
    }

    /// <summary>
    /// Payload for one feedback entry. PosaljiFeedback serializes its three public fields with
    /// JsonUtility, and the field names become the JSON keys.
    /// </summary>
    public class Feed
    {
        public string userRateText;
        public string userDeviceModel;
        public string userLanguage;

        public Feed(string feedbackText, string jezikString, string deviceModelString)
        {
            this.userRateText = feedbackText;
            this.userLanguage = jezikString;
            this.userDeviceModel = deviceModelString;
        }
    }

    /// <summary>
    /// Creates one new code. Unity's integer Random.Range excludes its upper bound, so the value
    /// falls between 100000 and 999998 and always has six digits. The record is written under a
    /// fresh push key with priority 1. After the write task finishes, a second update adds the
    /// server-side timestamp, and the code is sent to "Komunikacija" as "MyCode".
    /// </summary>
    void GenerisiKod()
    {
        Sifra Sifra = new Sifra();
        Sifra.sifra = UnityEngine.Random.Range(100000, 999999).ToString();
        // Reuses the shared json field. Later serializations in other methods overwrite it.
        json = JsonUtility.ToJson(Sifra);
        DatabaseReference SifreKovceg = mDatabaseRef.Child("SifreKovceg");
        // Push().Key only generates a unique, time-ordered child key on the client. The write
        // below is what stores data under it.
        string KljucFirebaseGen = SifreKovceg.Push().Key;
        Debug.Log("KljucFirebaseGen : " + KljucFirebaseGen.ToString());
        // Scheduling on the captured synchronization context runs the callback on Unity's main
        // thread, where GameObject.Find and SendMessage may be called.
        SifreKovceg.Child(KljucFirebaseGen).SetRawJsonValueAsync(json, 1).ContinueWith(t =>
        {
            if (t.IsCompleted)
            {
                // UpdateChildrenAsync merges only "utcCreatedUnix", leaving the "sifra" value from
                // the first write in place. Using ServerValue.Timestamp lets the server's clock,
                // not the device's, decide expiry.
                SifreKovceg.Child(KljucFirebaseGen).UpdateChildrenAsync(
                new Dictionary<string, object> {
                    { "utcCreatedUnix", ServerValue.Timestamp }
                });
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("MyCode", Sifra.sifra);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());

    }
    /// <summary>
    /// Downloads the whole "SifreKovceg" node. Each child's key and parsed record are appended to
    /// the two parallel lists in the same order. On success the method hands off to
    /// ObrisiZastarele. A faulted read is only logged, so "Komunikacija" gets no reply in that
    /// case. Callers clear the lists first, so repeated calls do not pile up entries.
    /// </summary>
    void GetAllCodes()
    {
        FirebaseDatabase.DefaultInstance
        .GetReference("SifreKovceg")
        .GetValueAsync().ContinueWith(task =>
        {
            if (task.IsFaulted)
            {
                Debug.Log("Firebase Database Error");
            }
            else if (task.IsCompleted)
            {
                Debug.Log("************ task.IsCompleted GetMyCode ************ ");
                DataSnapshot snapshot = task.Result;
                int x = 0;
                foreach (var childSnapshot in snapshot.Children)
                {
                    Sifra pomSifra = new Sifra(childSnapshot.Value as Dictionary<string, object>);
                    kljuceviZaSifre.Add(childSnapshot.Key);
                    x++;
                    ListaSifara.Add(pomSifra);
                }

                // StartCoroutine by name must run on the main thread, which the scheduler argument
                // below ensures.
                StartCoroutine("ObrisiZastarele");
                return;
            }
            else
            {
                Debug.Log("Greska Sa Firebase");
                return;
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
    }
    /// <summary>
    /// Waits 0.1 s, then walks the lists from the end. Going backward means RemoveAt only shifts
    /// entries already visited. Any record more than 60 minutes old is deleted from the database
    /// and from both lists; for example, one created at 10:00 and checked at 11:05 is 65 minutes
    /// old and removed. Afterwards it either checks codeToBeChecked or generates a new code,
    /// depending on checkCode.
    /// </summary>
    IEnumerator ObrisiZastarele()
    {
        yield return new WaitForSeconds(.1f);
        Debug.Log("ListaSifara.Count : " + ListaSifara.Count.ToString());
        for (int i = ListaSifara.Count - 1; i > -1; i--)
        {
            Debug.Log("ListaSifara [" + i.ToString() + "].utcCreated " + ListaSifara[i].utcCreated.ToLongTimeString());
            // The comparison is strict, so a record exactly 60 minutes old is kept.
            if ((DateTime.UtcNow.Subtract(ListaSifara[i].utcCreated)) > TimeSpan.FromMinutes(60))
            {
                FirebaseDatabase.DefaultInstance.GetReference("SifreKovceg").Child(kljuceviZaSifre[i]).RemoveValueAsync();
                ListaSifara.RemoveAt(i);
                kljuceviZaSifre.RemoveAt(i);
            }
        }
        // The flag is cleared here, so the next GetMyCode call, which does not set it, takes the
        // generate branch.
        if (checkCode)
        {
            checkCode = false;
            bool valid = false;
            // Only unexpired codes remain at this point, so an expired code counts as invalid. The
            // first match is deleted from the database, which makes each code work once. The local
            // lists keep the match until the next call clears them.
            for (int i = 0; i < ListaSifara.Count; i++)
            {
                if (ListaSifara[i].sifra.Equals(codeToBeChecked))
                {
                    valid = true;
                    FirebaseDatabase.DefaultInstance.GetReference("SifreKovceg").Child(kljuceviZaSifre[i]).RemoveValueAsync();
                    break;
                }
            }
            
            // The reply goes as "ValidCode" or "InvalidCode" with an empty string, and nothing is
            // sent if "Komunikacija" is not in the scene.
            if (valid)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("ValidCode", string.Empty);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("InvalidCode", string.Empty);
            }
        }
        else
        {
            // On the GetMyCode path, a new code is made only after cleanup has run.
            GenerisiKod();
        }
    }
    /// <summary>
    /// Starts the generate flow. The lists are emptied first because GetAllCodes only appends.
    /// </summary>
    public void GetMyCode()
    {
        Debug.Log("FIREBASE : GetMyCode() ");
        kljuceviZaSifre.Clear();
        ListaSifara.Clear();
        GetAllCodes();
    }
    string codeToBeChecked = string.Empty;
    /// <summary>
    /// Stores the code and raises the flag before the download starts, because ObrisiZastarele
    /// reads both only once the asynchronous read has finished.
    /// </summary>
    public void CheckCode(string s)
    {
        checkCode = true;
        codeToBeChecked = s;
        kljuceviZaSifre.Clear();
        ListaSifara.Clear();
        GetAllCodes();
    }
    bool checkCode = false;
    // S I F R E //

    private Korisnik pomKor;
    /// <summary>
    /// Source list for the voucher seeding methods. Their loops read indexes 0 to 1199, so the
    /// array must hold at least 1200 entries.
    /// </summary>
    string[] ids2 = new string[]{"autD9R", "MKdHwX", "Lj3WCj", "XQMD5O", "KpxvvF", "1jAjCz", "ljqShZ", "2uidp9", "BUgYmH", "lkUF42",
             "ARWzBv", "SVdRcN", "fFBXd8", "DJRydd", "1MJZ5n", "yG9XnI", "vZePFl", "EqF7eH", "GQCvGa", "k2ae3r",
             "O5LU5u", "UhG7Du", "Tm0PWo", "qbgQUd", "jFXmlJ", "p4Uybg", "6Dlj9i", "m28cyf", "6PKVtg", "aezynW",
             "jWUlQ7", "mt67vP", "GsXR5P", "P5o3n2", "AsQzi7", "AKn8kj", "EtXtgD", "cqTgYG", "VIKyE7", "8rPxZK",
             "VkpYDb", "XxXh79", "h3vT7R", "e0rSxA", "yuYA3B", "Muwz9u", "FnxS8a", "swLuTA", "FyfdHO", "w6ecoK",
             "elEHU4", "jg5ZB0", "AqqWZA", "WFs4ca", "xGv22r", "PuzpfR", "K2BOPR", "qog9uh", "u8XMjb", "LjMquv",
             "sbHYP4", "DqqueA", "AcqEVU", "3O1gxT", "fdnpGA", "dIpqXY", "yfXrFV", "wJvjfy", "LlOiB0", "s2ovsi",
             "tg6cVi", "zcLa4J", "MQL1yq", "SlHJUC", "8obSrk", "dw45MA", "rtrNK6", "7zzA2q", "VbOfBq", "kcJ2Qf",
             "qpqAbR", "1CVUn6", "6ZCRnv", "2rNaZT", "6ri2Tj", "2OBnIj", "HWcVPB", "gDda4a", "T1dIzh", "fhpqKh",
             "b6Rrct", "mfWMry", "bPVOpL", "eXRSo0", "kw0xMX", "P9EJQp", "dak3WG", "hVtvmI", "cioukA", "JcegCB",
             "jEUw8Y", "6AtpzG", "Icrq1o", "JWboCO", "rX0nTI", "QuOsoy", "1gEiNw", "xa1vCc", "eVVVv8", "Xc9sBN",
             "OtALQs", "j6JRVE", "r2JGQY", "OQBeJJ", "5QyLoO", "66zJy8", "cLM4qJ", "s0IFwa", "Mkqdcy", "nw9bD2",
             "EIckZH", "0kwQyH", "WAEvVz", "hRBLPL", "ks4RFx", "NNJfIP", "k9ecIz", "qOcgBQ", "vUqntJ", "OC500D",
             "ufoHAS", "GDXIct", "UyWFzw", "syR5SM", "hxWk2J", "GJp2EV", "PNyIsF", "Rbn8Rx", "Z2O4s6", "NnHSkx",
             "jaZzXl", "YTy7Qo", "v7X9Xd", "6bMTMp", "G03qz1", "96qFYg", "y4wc87", "ESH4m9", "yTW3lh", "Id4Vuk",
             "S4KmlG", "uXabPS", "N4F4Cq", "ebPGHf", "fQEY0l", "t9VS4V", "TC4iC5", "TUbz1s", "T06YsF", "xnzbRP",
             "Tz3bHd", "P8MtZG", "lxtXEc", "YTvJBY", "szE1N7", "Ithmf9", "YtFD3y", "VHD0Ev", "zECqd1", "z01mvD",
             "NAgi8q", "4dDyql", "AqyDjB", "xuR2EY", "Vpa7Q9", "Wl3kbn", "QJKNPz", "RczuRX", "LRfRqq", "7ObEVP",
             "3w3lY7", "CT3lYJ", "PtM6Jr", "Uqdn8y", "fnmw60", "CQRhdk", "7esFCw", "JFrvXf", "AJNXv8", "QcYh4t",
             "GCFpoI", "ShGUkf", "27ywul", "BMBJdQ", "83q388", "4v72QK", "el9JNH", "lVzgOH", "SOz2mX", "SAuue4",
             "r0zFbk", "qEGZ95", "iXu0gz", "fWpfO3", "Gh1gOa", "nBrNFy", "IZHn3O", "kubPi1", "YLJmGH", "gROlsr",
             "RSyT7O", "ipFwQo", "gkairB", "ZPODoM", "d1F2FF", "iI77o3", "fVsUuY", "25sllO", "htfhof", "4sduYH",
             "xdt2mV", "Ewhqol", "3qr7sE", "pywzXY", "hB24qq", "Rf68hx", "NsSl0X", "TdJ6WH", "FGIGo0", "GizC5e",
             "SGQp2N", "2VijJz", "aNzRIG", "3z6ehu", "u5LCzc", "01IX6O", "K0FgvT", "r1hHeC", "1GGQT3", "ALSFzO",
             "NKkLgy", "C5PF0X", "Fl9HHq", "chLQA4", "BTG6GK", "C7rEhj", "CxHiUH", "4fHaHW", "hJ7iyI", "N4oF31",
             "2yTT30", "0aryyi", "bI0pp7", "5AHA8f", "2cI6Vj", "wHho7s", "vbo030", "C0OgnJ", "aq5WY6", "c0OXEm",
             "qYCdJR", "RDluVb", "XdNhZ7", "FevhXP", "wJMy4D", "7s6T5L", "lxwEHA", "iyQwHH", "MqaBS2", "Ir4fte",
             "m76MNO", "euv1Tl", "1ONkbM", "b4eD6X", "QDZkRQ", "AR69G1", "rUSEJo", "a44XXf", "dyqclh", "MCodJN",
             "Pzl29b", "1CEUtO", "nJ3LIi", "5LfuVJ", "X7XCKh", "usZ7eU", "ST6NMa", "bXnYUv", "BixCE4", "rTtVI4",
             "3lNmNZ", "UtLLGF", "eNMS7E", "Um5MSA", "i6MVDH", "TL6KZ1", "h0Wlxa", "SQ0c7f", "1qo5Kz", "zQPELA",
             "RVllew", "nEtZOo", "wSBAMd", "mT5JVY", "DumXH9", "Kx3Mgv", "nzKW2N", "jQONyi", "aRtsJM", "lWdZLF",
             "DRMjef", "HQP9Y2", "QFc1AD", "lyC34D", "s9cIsH", "a4qJb6", "x9olEo", "cpw5zW", "5CQRtS", "i2kNuH",
             "Lqte2c", "djIl0c", "Lj0vJn", "eBIeLU", "FMoUdW", "c8nRrS", "UPmyxa", "6HN1B7", "LLzd1n", "QVsmFj",
             "WObPGY", "bHdbrY", "fEWyyF", "ZJxd8J", "1VLorA", "602bCz", "USq7lM", "yyaK3n", "vrQXTi", "R0xUmZ",
             "9HKG3x", "ao8GYa", "F1kb8w", "urM0iz", "cbALnq", "wKTURW", "XHX2TK", "j9Kq7s", "nQqk0o", "smC5Jt",
             "F6wfNJ", "ArKwPt", "w1E9uP", "kBvmUA", "f5wdLN", "qXGuaN", "ETMGfc", "NLGXeV", "55I9Zl", "RHw96I",
             "kDjbXm", "MLn3bL", "oedlNo", "ID1tEr", "2hZS1k", "u2G3Lx", "9YRU3z", "xAAPkp", "sQhOmw", "Tr21wH",
             "stduQD", "DTe7v3", "D57I6A", "UTzzC9", "6hAJ8a", "3Natar", "iAnpIR", "onHrW7", "m6e99J", "UxhUM6",
             "pMfA45", "QqtPu7", "rJORVg", "cMgdM3", "Lbvhnl", "fiNcXs", "TqD3II", "YiitI7", "LrMbkG", "zzXOF9",
             "Vn09t8", "vocbEo", "R9iPTC", "ccpgf1", "GBuSS4", "euVcIX", "FfeuEp", "LiiA5v", "WK4ThO", "8jSfLq",
             "UXUWLX", "KvTGwY", "aI49Xv", "oyJpUE", "q4D11G", "b0VK1l", "keQLNr", "kwotq2", "fWJvF1", "Qhj0RQ",
             "8Nc5Ze", "NXWMx3", "Bb0Z8N", "64M77z", "WoaaR8", "D5iQiQ", "yQ1Y6V", "2cRqbi", "SLRMq9", "vzXyYy",
             "TUW4cE", "N9seOO", "HjLnNh", "yC25l4", "S5obX6", "6gstLb", "5g069R", "pc50CS", "gqfjQz", "BrwqJh",
             "9rY7hz", "RCXqeL", "EKb6kI", "SeZxg8", "CdYppC", "J5qrwI", "gFruNK", "Nf0Tm6", "pwpW7t", "xk0HEq",
             "Q7I1LO", "VxqDFz", "esfdaq", "GozdgN", "poSg45", "P4CUVf", "BlZkKi", "cxJ6uM", "HirGQl", "NPbr7t",
             "iRl1jf", "cand1u", "4cx97L", "gjfsmI", "atRHbU", "Apbhcu", "6e8Gk4", "Jcvd0k", "WXbRGm", "P0oqrk",
             "h3Y0AB", "FAu2ZO", "e23tmj", "TRIfMV", "eHQlW1", "QGcNVG", "ZsaFpc", "hcPkkE", "aTcNFr", "BXaRNu",
             "PXgDOZ", "ZAH9f4", "cASVr4", "S8ow5z", "KP0LXa", "alxuid", "jjvLBc", "r5TGGi", "U5PkF0", "YmDUCP",
             "L5oBya", "CZgPKj", "kg1cBn", "1XpQ7u", "uSH0gT", "a9tduA", "FUhxZu", "ykFwNO", "RhrZ8D", "pul6y7",
             "4SyRWz", "q4S1wq", "rdYl2Q", "wAl5v8", "mjsaeh", "XvLfgS", "GpGzr1", "4LJgkq", "2VqnBk", "YmjlVO",
             "fl5mBj", "6kuweq", "fBGuCJ", "2g09oK", "nZO8lB", "1HDbdS", "fA8gs3", "SLpuMf", "T7oLri", "86oe2w",
             "6vJisZ", "DBBbLy", "7llhVZ", "agVhld", "VgLLyp", "ZVq8vh", "Cw4PrR", "VWLGiY", "k8GzxY", "aB3ntO",
             "srSDkD", "7ODsCK", "hKU8jo", "JAjT8P", "6GazPZ", "XebhrP", "O7fA3V", "5lOB0g", "aAlvOR", "LkyDNx",
             "79SI7W", "9FMG58", "f2prun", "tqDxlX", "ibDSEp", "b1vepv", "gPwIyV", "xqGLcE", "l8NeBz", "Y3g1UH",
             "lmoflQ", "P3UVea", "YPb7oK", "WzZuSo", "hgamkJ", "EKIptH", "2vmC2o", "aGqKXa", "qjTeLK", "XDtM12",
             "W08idx", "yrSBpn", "2KxMTN", "Aur7KV", "EjO3xc", "zBv1MY", "kvtfKY", "1aZaYA", "6DgyCt", "bWpTSq",
             "800dSl", "Nq8Au3", "JPXRqr", "xyVbyC", "mxmnUR", "6NMqfF", "FCb8aZ", "UnZRUa", "EqyrjD", "ZScvjZ",
             "rHsBa0", "UTrvLp", "6QFSEq", "0CdTra", "Waki6V", "JU2Eeb", "qPMEaO", "qnBOh9", "OzP3Y8", "26n4SG",
             "fJJ5dd", "KNayYb", "47Mu0K", "stY1fq", "ziU6Oy", "eoIzkj", "oMiEG9", "ewbs5v", "8MDnEo", "wr2ocT",
             "mdkEkT", "Pf42op", "6yVpTH", "jMQw6n", "tbk59w", "2cwGe6", "qFUJJf", "U4xVK8", "FclXfQ", "2dVDIC",
             "Css8s0", "MabJyQ", "ztwiYZ", "ayFmxH", "sgEQJV", "zubj0U", "sa9PoP", "XWbMdm", "5aruDL", "AQ6Igc",
             "tkXlES", "UgHqqF", "vfagNX", "vhqLoT", "MXOubz", "2vE20N", "tthEmf", "fvY13J", "PLeDZO", "gI85Ec",
             "KBqdhU", "jV8E6X", "BOxdHG", "z9sqbJ", "WV1KPD", "V2rjni", "HMvnfB", "07A5gZ", "DZueqU", "ezvcgl",
             "IQ7HD8", "QTnU8P", "hzzw40", "snfhb0", "rGiOds", "AAWurx", "NNqG80", "o8Vwni", "8fhpbJ", "r5ZQiD",
             "lSJlxq", "N6DFPG", "eu1Wow", "xMNpFX", "6FbVwr", "AMkMnD", "8Swapn", "hXt9H4", "YQJ9XN", "KDvuus",
             "SeClxE", "3UoTgd", "SRkAoS", "896xYE", "UsknM7", "rq98gz", "hdonAo", "5QgPKW", "89fESp", "xP5RH3",
             "OgWsex", "OUKvCe", "oLrt8p", "iHj4fj", "CM7JSN", "DBsrvB", "IDByf4", "ZGFdbw", "1sM6qi", "p0DIrr",
             "wv7dk8", "n5w2r9", "NcbD7O", "giZAOm", "CoIw4W", "tScqQg", "3mEbMO", "s6RDZo", "OvDBsC", "owlpUS",
             "xmkVef", "GzIgrU", "GMXzD4", "ms4oqy", "nfRNHS", "d0Lhss", "wgfWDM", "sRajNI", "6WgLef", "xfUpa4",
             "fZe89c", "Ea8tWC", "Oo0dmB", "7pwMGM", "obTN1u", "Y5YUwu", "HI1Oep", "43rWbr", "G0tOeM", "1yBmdS",
             "ZAjjmX", "62EfIr", "xT5GPS", "G3pPAS", "CyfsCS", "eDQUE9", "9uklcn", "o0VeqN", "pMufAC", "WzugnX",
             "NNdrZx", "2mRVYh", "3oqKFR", "xWB61v", "p4ujmV", "QEpXGC", "bq6YSp", "sLyEpp", "GsjyeV", "c1YLlb",
             "yLaa7A", "9P0O89", "aZUJHf", "YhCiF9", "uP6huY", "cv2Tlm", "GucEIG", "kHpS0B", "no0T6z", "FJsNu5",
             "vLkExP", "3kWHNc", "3V8wHK", "PiE0p5", "2Qaorp", "iLIzY9", "bmmB55", "kqI2EQ", "XQcUSO", "JYaN54",
             "hLX3Eg", "1BT9D6", "xpaVgp", "dOuoWL", "u4q3C2", "Nv6eAg", "GGViW3", "EEv8FZ", "wWCoF8", "xM488k",
             "soE8xb", "d1Wodd", "YGps4r", "3MvzyC", "MGmoGO", "e6tzfd", "9HZYMs", "ic9gNl", "MHDHGJ", "10mlIe",
             "FtN9qE", "JGarpe", "hslxBk", "hwoicF", "0tCqmk", "DrKv4v", "XxeXeP", "AcvTZr", "NhPgec", "rw0k2j",
             "umXZWl", "G1bqyP", "zuypXU", "PiO1jR", "6XrG2P", "l3m87d", "LRNZI4", "QgO6ip", "EuMUnO", "EXmVuI",
             "dvq9tm", "uzwB9m", "Bm1O98", "IxnOqO", "UBLrz5", "CjSFsh", "BNAgA9", "ezBJia", "bSYylz", "MrLBFH",
             "5kdNFO", "GtMNpa", "xlXc8j", "ayySbM", "iz1rYR", "QviVzB", "qZWdNJ", "b54qp1", "hD0TUg", "7ZZNSQ",
             "ODbWEx", "XQ75hX", "oUaMAv", "Jscjk3", "3fTmQT", "VjI5bM", "XDajCR", "FJfHmk", "bltXaS", "CTRbj0",
             "964MVj", "PeDmNK", "DGgdZR", "zmgy6P", "2QMcgY", "w7DBzS", "WmhCpl", "ivPfvO", "EbXgP8", "h5mu90",
             "UIpQvt", "dBnJPf", "6mAvM3", "iPhfIX", "th02T2", "I7eoRi", "e7Tivq", "bvlofN", "2sYFzr", "GbBomX",
             "KKD04g", "LG9bGJ", "zd09be", "8wwtpJ", "v1waqf", "NkI9eP", "ZSTcFi", "YV9zxG", "K4KUvn", "RY34UT",
             "6QsMfN", "ceX8hK", "mIHjUD", "CIM0M8", "GHCETS", "sA4JYu", "eSFGil", "chPhAh", "ISK7go", "h9J1iU",
             "Mc7Z6o", "ec3HQK", "sxnBi9", "ttEQtF", "GVhJU3", "RYebkS", "g3eWFD", "deDwhj", "WX3pDr", "2khACL",
             "ycr5HS", "pUqOvc", "NhEiyz", "JSNHlX", "SJdVOK", "XbXqPe", "ARLM3C", "pRQ3oK", "NYyuzS", "sw2Kvp",
             "jRDQhe", "ckx5gH", "z260UW", "iIqzzN", "kMsVPD", "OjMnan", "D6rfcv", "Najuss", "bU2juA", "69hXVi",
             "hMS5jo", "XJh5aZ", "sDbqce", "vG1bM5", "UZ38q7", "xoTkdC", "VkI4x7", "HdTmXd", "BBfMw7", "9emvcn",
             "QgGW25", "aU4dcu", "GPxEBB", "oyQUqH", "WbWN7t", "9UgZt8", "SZF6CH", "XgiI7R", "H4wshq", "GmakVj",
             "QaraV5", "BTlFwH", "r5xNTQ", "wMwFw4", "IAEjCx", "lQokE9", "Eu2LPv", "57nOBC", "j3nwee", "wAyNYp",
             "4bzkPm", "KHbwLZ", "gVur24", "FyasL7", "zu7Csg", "EZPlfl", "lFUQVg", "yQ1von", "FJQru4", "wuLjEO",
             "oyK05b", "kSezZ2", "d8FOkX", "n1inqz", "6uWpsA", "dMlSfb", "2iJTQM", "4PKCu3", "LFHaA6", "qrNUqd",
             "9QicqN", "sqdq6M", "gdESE7", "qYvBKx", "N2SS98", "5ztuTM", "8BxWxE", "HSBzAo", "2nZjLo", "nvVOsE",
             "3PXiYT", "Y4D2dr", "VVW5U1", "6HIAP6", "vSLjwt", "uBqSER", "oyzPtb", "XM5qo4", "cXtxhL", "QvQZRN",
             "AgwvJh", "K8dZNM", "SHkziw", "V9xR84", "633S8c", "r6XI97", "Wwg6t0", "Qb9bLP", "70KF0l", "ckakz0",
             "va4Kui", "80Unhm", "o2ffA7", "qEhD5N", "xe5x3H", "ydlKUS", "rumwbj", "ngQZ7y", "DpIcNj", "KO5Apt",
             "X8D2pz", "AWCHH6", "ysFHst", "Jzucjz", "u82l4Q", "RkJc4m", "7q7xaI", "l6sVQn", "13saPm", "w3nJC5",
             "rCqHg6", "obNW6C", "J6d8uj", "2IvqtH", "QC9glW", "qN0tZG", "6eMmpq", "XBnUzA", "KPA5Pk", "4hyE1p",
             "YOYqyH", "TlUyup", "xhs0vB", "AXoPjm", "UDPF1i", "U2eqqB", "OfuiBr", "9SaBHU", "5mUP02", "b7Sf8m",
             "UuDfCR", "08buiX", "sdBJDs", "jFhcpi", "G4gTlb", "2gLjqi", "qM95GQ", "SLSo0j", "sPqRjC", "bdbeKO",
             "YOkGRO", "2kMMw6", "mIsHt1", "m5FdbJ", "3cKNjr", "N3dXBs", "qm2cZt", "QdroQi", "ZuGXSc", "x5shPV",
             "cgLmNS", "jzeApe", "Hxv5sA", "SGTuVa", "AYJgrs", "gc8Chm", "OUisOY", "34g30Q", "6wv8XQ", "cjeTGc",
             "PEeCkX", "cVesSJ", "nQJHUT", "rxjJIe", "ip7CQq", "9L8abj", "MGmlOR", "2F9Cfi", "vrI5eM", "w0JSwv",
             "vgkeht", "MCpcb7", "2jU0nV", "060xXk", "1iBRBh", "aRGKoz", "Ohqz5W", "44WMSN", "XtR32T", "U6KSki",
             "tqVtyz", "td5TBM", "dhnIP8", "q0JNkM", "8fItIw", "XY2aRM", "3n6zrW", "6QduQu", "frYgxh", "PbR3pl",
             "aYBZAh", "CCWldH", "nhfO84", "RlHDyU", "P2kY7q", "WNVrmj", "DfzHUC", "MvBsSW", "ue8xHY", "SxDuQ2",
             "44idti", "a1Za6A", "0mNJu6", "Xc5GJs", "SRJv7B", "dcqphw", "VqSh1E", "j0WQEJ", "7JM8Pk", "pxOJRN",
             "NgUnO0", "TVoZwb", "Ktp76C", "nhWAHm", "sHuLDa", "ejb3yf", "lD5Wgf", "BWssCP", "BhHIH2", "CnEn68",
             "wa9jVf", "Sr2QuO", "BKamCW", "RO8t2L", "9kjxDk", "AmjWkk", "a30mmb", "QNQpoW", "1KMOx0", "64ZpEK",
             "YZjbsk", "IcKqQq", "3wkkWt", "cHi8m9", "Xch8rX", "GV1svT", "tXRHBn", "ZUktuR", "03Lx5o", "OGyVWb",
             "GGhtm2", "3TRVV2", "FTDR0F", "BN0fHx", "s7q3DA", "WejGnk", "U7iYsb", "kj5KPv", "oZ1qIv", "CiSBpS",
             "lCB8fq", "Icwe5w", "P0PLN5", "dHK1jV", "EeUi8G", "2E0CGw", "lBpyNR", "nYouqY", "0p8O19", "xRPCWP",
             "AWCp48", "m9flkX", "CRi7x5", "a71d6P", "lgx1hn", "7hd6ew", "UzymJe", "QUBjKe", "ah3z8u", "SBQXqW",
             "kPz34g", "zK7yTD", "HR7os5", "mIMXF5", "biUWvd", "RET04i", "9raBf2", "IepQrE", "2LCBRB", "Nwzr4V",
             "MbCsiu", "xupvYm", "VkUCj0", "Nr0KHc", "Ckjcbu", "XiltR7", "hDbx7i", "YjNJNf", "JerOUi", "oYaeKr",
             "s5H68K", "1yQhjr", "8G3uG3", "uA7fzD", "HN1iIQ", "2ugsRr", "mheHBG", "QkznSz", "bP5j12", "TlyWYZ",
             "0tbkRW", "X7RiKj", "K10eYa", "2pzShA", "KBQ9YU", "3HPSC0", "csAjoK", "wrAp8m", "odkTdT", "JRfWP1",
             "SimYhR", "rNKwF6", "XBuVpV", "bXmNeT", "doKhnq", "glZfUP", "fxhxLE", "LF7dA9", "hdVDjY", "dncxuN",
             "StHfUO", "Z6zaRg", "ZsVxas", "bH4TLf", "6nf1te", "ksTjCz", "L1MhbY", "ASWE1U", "zkfoET", "pjKSSi"};

    /// <summary>
    /// Set to the first instance in Awake, so other scripts can reach it through
    /// FirebaseSve.firebaseSve.
    /// </summary>
    public static FirebaseSve firebaseSve;
    /// <summary>
    /// Shared scratch buffer for serialized JSON. Several methods overwrite it, and the log lines
    /// in the Posalji methods print whatever it last held.
    /// </summary>
    string json;
    /// <summary>
    /// Database root, assigned in InitializeFirebase from Start. It is null before that, which is
    /// why the write methods check it.
    /// </summary>
    DatabaseReference mDatabaseRef;
    /// <summary>
    /// Number of friend reads finished in the current batch. PoceoBrojanje resets it and
    /// VratiSaFirebase increments it.
    /// </summary>
    int brojacZahteva;

    /// <summary>
    /// Assigned in VratiSaFirebaseKodove from the scene object "19.VaucherDijalog". The voucher
    /// coroutine reports through it.
    /// </summary>
    public vaucerDijalog vaucherdijalog;

    /// <summary>
    /// Keeps a single instance: the first one to wake registers itself, and any later one destroys
    /// its own GameObject.
    /// </summary>
    void Awake()
    {
        if (FirebaseSve.firebaseSve == null)
        {
            FirebaseSve.firebaseSve = this;
        }
        else if (FirebaseSve.firebaseSve != this)
        {
            // Destroying the whole GameObject also removes any other components on the duplicate.
            UnityEngine.Object.Destroy(gameObject);
        }
    }
    void Start()
    {
        InitializeFirebase();
    }
    /// <summary>
    /// Called once from Start. It sets the editor database URL and caches the root reference that
    /// the write methods use.
    /// </summary>
    void InitializeFirebase()
    {
        Debug.Log("FireBaseSVE zove start");
        // Set this before calling into the realtime database.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://YOUR-FIREBASE-PROJECT-ID.firebaseio.com/");

        // Must come after the URL setup above so the reference points at the configured database.
        mDatabaseRef = FirebaseDatabase.DefaultInstance.RootReference;

        Debug.Log("FireBaseSVE zove KRAJ start");
    }

    /// <summary>
    /// Writes likes and dislikes for one user as two independent SetValueAsync calls. For
    /// facebookId "123" the paths are users/fbId123/likes and users/fbId123/dislikes. If the root
    /// is not ready yet, it only logs.
    /// </summary>
    public void PosaljiLajkoveNaFirebase(string facebookId, string likes, string dislikes)
    {
        if (mDatabaseRef != null)
        {
            mDatabaseRef.Child("users").Child("fbId" + facebookId).Child("likes").SetValueAsync(likes);
            mDatabaseRef.Child("users").Child("fbId" + facebookId).Child("dislikes").SetValueAsync(dislikes);
        }
        else
        {
            Debug.Log("mDatabaseRef je null ");
        }
        Debug.Log("Poslato na FireBase PodesiLajkovePrijatelja: " + json);
    }
    /// <summary>
    /// Stores the global Konstante.level as a string at users/fbId{id}/level. VratiSaFirebase reads
    /// it back as a string and falls back to "1" when it is missing.
    /// </summary>
    public void PosaljiLevelNaFirebase(string facebookId)
    {
        if (mDatabaseRef != null)
        {
            mDatabaseRef.Child("users").Child("fbId" + facebookId).Child("level").SetValueAsync(Konstante.level.ToString());
        }
        else
        {
            Debug.Log("mDatabaseRef je null ");
        }
        Debug.Log("Poslato na FireBase PodesiLajkovePrijatelja: " + json);
    }

    /// <summary>
    /// Stores the given data string as-is at users/fbId{id}/data. VratiSaFirebase falls back to
    /// "0#0#0#0#0#0" when it is missing.
    /// </summary>
    public void PosaljiNaFirebase(string facebookId, string data)
    {

        if (mDatabaseRef != null)
        {
            mDatabaseRef.Child("users").Child("fbId" + facebookId).Child("data").SetValueAsync(data);
        }
        else
        {
            Debug.Log("mDatabaseRef je null ");
        }

        Debug.Log("Poslato na FireBase: " + json);
    }

    /// <summary>
    /// Call before a batch of VratiSaFirebase requests so the completion test compares against this
    /// batch only.
    /// </summary>
    public void PoceoBrojanje()
    {
        brojacZahteva = 0;
    }



    /// <summary>
    /// Reads one user's record and fills in defaults for missing children: data "0#0#0#0#0#0",
    /// likes "0", dislikes "0", level "1". The values go to FacebookSve.NapuniListu. Every finished
    /// request, successful or not, raises the shared counter. When the counter reaches
    /// FacebookSve.facebooksve.brojacFBPrijatelja, the download is marked done and, in build index
    /// 2, the friends button is enabled.
    /// </summary>
    public void VratiSaFirebase(string facebookId)
    {
        FirebaseDatabase.DefaultInstance
          .GetReference("users").Child("fbId" + facebookId)
          .GetValueAsync().ContinueWith(task =>
          {
              if (task.IsFaulted)
              {
              }
              else if (task.IsCompleted)
              {
                  DataSnapshot snapshot = task.Result;
                  // The defaults keep new users, who have no stored children, in the same shape as
                  // stored ones.
                  string data = "0#0#0#0#0#0";
                  string likes = "0";
                  string dislikes = "0";
                  string level = "1";
                  if (snapshot.HasChild("data"))
                  {
                      data = snapshot.Child("data").Value.ToString();
                  }
                  if (snapshot.HasChild("level"))
                  {
                      level = snapshot.Child("level").Value.ToString();
                  }
                  if (snapshot.HasChild("likes"))
                  {
                      likes = snapshot.Child("likes").Value.ToString();

                  }
                  if (snapshot.HasChild("dislikes"))
                  {
                      dislikes = snapshot.Child("dislikes").Value.ToString();
                  }
                  FacebookSve.facebooksve.NapuniListu(facebookId, data, likes, dislikes, level);
              }
              else
              {

              }

              // Interlocked.Increment returns the new value, so each callback tests its own count
              // instead of re-reading the shared field. This runs after the success and fault
              // branches, so faulted reads also count toward the total.
              int brojZavrsenih = System.Threading.Interlocked.Increment(ref brojacZahteva);
              Debug.Log("brojacZahteva " + brojZavrsenih);
              // The test uses equality, so only the callback that brings the count exactly to the
              // friend total runs this branch. With 3 friends, only the third finished read enters
              // it.
              if (brojZavrsenih == FacebookSve.facebooksve.brojacFBPrijatelja)
              {
                  Debug.Log("zavrshio je");
                  Konstante.skinuoPodatkeSaFireBase = true;
                  if (SceneManager.GetActiveScene().buildIndex == 2)
                  {
                      if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                      {
                          // DontRequireReceiver stops Unity from logging an error when no
                          // component has that method.
                          GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDugmeZaGledanjePrijatelja", SendMessageOptions.DontRequireReceiver);
                      }
                  }
              }
              else
              {
                  Debug.Log("NEMA ISTI BROJ U BAZI");
                  Debug.Log("NEMA ISTI BROJ U BAZI: " + brojacZahteva);
                  Debug.Log("NEMA ISTI BROJ U BAZI: " + FacebookSve.facebooksve.brojacFBPrijatelja);
              }
          }, TaskScheduler.FromCurrentSynchronizationContext());
    }


    // S I F R E //
    public void VratiSaFirebaseKodove(string arg)
    {
        // Voucher redemption only runs in build index 2 with "19.VaucherDijalog" present.
        // Otherwise it returns before touching the database, and the dialog gets no state update.
        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            if (GameObject.Find("19.VaucherDijalog") != null)
            {
                vaucherdijalog = GameObject.Find("19.VaucherDijalog").GetComponent<vaucerDijalog>();
            }
            else
            {
                return;
            }
        }
        else
        {
            return;
        }
        brojVaucera = arg;
        // Downloads the whole "kuponi" node. If both list children exist, the raw JSON is
        // deserialized into Korisnik and the check runs in a coroutine. If either is missing the
        // dialog shows "kodNijeUbazi", and a faulted or otherwise unfinished read shows "greska".
        FirebaseDatabase.DefaultInstance.GetReference("kuponi").GetValueAsync().ContinueWith(task =>
          {
              if (task.IsFaulted)
              {
                  vaucherdijalog.PodesiStanjeDijaloga("greska");
              }
              else if (task.IsCompleted)
              {
                  Debug.Log("************ Skinuo Kodove ************ ");
                  DataSnapshot snapshot = task.Result;
                  if (snapshot.HasChild("listaKodova") && snapshot.HasChild("tipKoda"))
                  {
                      Debug.Log(snapshot.ChildrenCount);
                      json = snapshot.GetRawJsonValue();
                      pomKor = new Korisnik();
                      // JsonUtility maps the JSON arrays under "listaKodova" and "tipKoda" onto
                      // the List<string> fields with the same names.
                      pomKor = JsonUtility.FromJson<Korisnik>(json);
                      StartCoroutine("ProveriStanjeKodaUBazi", brojVaucera);

                  }
                  else
                  {
                      Debug.Log("Kod nije u bazi: " + brojVaucera);
                      vaucherdijalog.PodesiStanjeDijaloga("kodNijeUbazi");
                  }
              }
              else
              {
                  vaucherdijalog.PodesiStanjeDijaloga("greska");
              }

          }, TaskScheduler.FromCurrentSynchronizationContext());
    }
    /// <summary>
    /// Waits 0.1 s, then looks the entered code up in the downloaded lists. The matching type picks
    /// the reward: "koini1" to "koini5" map to dobitakCoinShop[2] to [6] and "koinispec" to [0],
    /// with true marking coins; the "dijamanti" types map to the same indexes in
    /// dobitakDiamondsShop, with false. A matched code is then removed locally and in the database.
    /// A type outside these twelve gives no reward but is still removed.
    /// </summary>
    IEnumerator ProveriStanjeKodaUBazi(string unesenKod)
    {
        yield return new WaitForSeconds(.1f);
        if (pomKor.listaKodova.Contains(unesenKod))
        {
            // The index must be read before any RemoveAt, because it selects the type in the
            // parallel list and the database children to delete.
            int indeksMesta = pomKor.listaKodova.IndexOf(unesenKod);
            Debug.Log("Kod je u bazi: " + unesenKod + "na mestu: " + indeksMesta);
            if (pomKor.tipKoda[indeksMesta] == "koini1")
            {
                vaucherdijalog.PodesiDobitak(true, Konstante.dobitakCoinShop[2]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "koini2")
            {
                vaucherdijalog.PodesiDobitak(true, Konstante.dobitakCoinShop[3]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "koini3")
            {
                vaucherdijalog.PodesiDobitak(true, Konstante.dobitakCoinShop[4]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "koini4")
            {
                vaucherdijalog.PodesiDobitak(true, Konstante.dobitakCoinShop[5]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "koini5")
            {
                vaucherdijalog.PodesiDobitak(true, Konstante.dobitakCoinShop[6]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "koinispec")
            {
                vaucherdijalog.PodesiDobitak(true, Konstante.dobitakCoinShop[0]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "dijamanti1")
            {
                vaucherdijalog.PodesiDobitak(false, Konstante.dobitakDiamondsShop[2]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "dijamanti2")
            {
                vaucherdijalog.PodesiDobitak(false, Konstante.dobitakDiamondsShop[3]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "dijamanti3")
            {
                vaucherdijalog.PodesiDobitak(false, Konstante.dobitakDiamondsShop[4]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "dijamanti4")
            {
                vaucherdijalog.PodesiDobitak(false, Konstante.dobitakDiamondsShop[5]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "dijamanti5")
            {
                vaucherdijalog.PodesiDobitak(false, Konstante.dobitakDiamondsShop[6]);
            }
            else if (pomKor.tipKoda[indeksMesta] == "dijamantispec")
            {
                vaucherdijalog.PodesiDobitak(false, Konstante.dobitakDiamondsShop[0]);
            }
            // Both lists lose the same index, so code and type stay paired.
            pomKor.listaKodova.RemoveAt(indeksMesta);
            pomKor.tipKoda.RemoveAt(indeksMesta);
            ObrisiKodIzBaze(indeksMesta);
        }
        else if (unesenKod == "YOUR_TEST_VOUCHER_CODE")
        {
            // A code equal to the literal above that is not in the list grants both the top
            // diamond and top coin rewards. Nothing is removed, so this code can be redeemed
            // again.
            vaucherdijalog.PodesiDobitak(false, Konstante.dobitakDiamondsShop[6]);
            vaucherdijalog.PodesiDobitak(true, Konstante.dobitakCoinShop[6]);
        }
        else
        {
            Debug.Log("Kod nije u bazi: " + unesenKod);
            // Unknown codes only update the dialog state, with no database write.
            vaucherdijalog.PodesiStanjeDijaloga("kodNijeUbazi");
        }
    }
    /// <summary>
    /// Deletes one voucher by array position. Firebase stores list elements under keys "0", "1" and
    /// so on, so index 5 removes kuponi/listaKodova/5 and kuponi/tipKoda/5. It does nothing if the
    /// root is not set yet.
    /// </summary>
    void ObrisiKodIzBaze(int indeks)
    {
        if (mDatabaseRef != null)
        {
            mDatabaseRef.Child("kuponi").Child("listaKodova").Child(indeks.ToString()).RemoveValueAsync();
            mDatabaseRef.Child("kuponi").Child("tipKoda").Child(indeks.ToString()).RemoveValueAsync();
        }
    }
    /// <summary>
    /// Builds 1200 vouchers from the first 1200 ids2 entries. Types come in blocks of 100 in the
    /// order of the if chain, so i = 250 gets "koini3" and i = 1150 gets "dijamantispec". The
    /// result is written over the whole "kuponi" node.
    /// </summary>
    void NapuniBazuZaReedeemVaucher()
    {
        Korisnik pomKor = new Korisnik();
        for (int i = 0; i < 12 * 100; i++)
        {
            pomKor.listaKodova.Add(ids2[i].ToString());
            if (i < 100)
            {
                pomKor.tipKoda.Add("koini1");
            }
            else if (i < 200)
            {
                pomKor.tipKoda.Add("koini2");
            }
            else if (i < 300)
            {
                pomKor.tipKoda.Add("koini3");
            }
            else if (i < 400)
            {
                pomKor.tipKoda.Add("koini4");
            }
            else if (i < 500)
            {
                pomKor.tipKoda.Add("koini5");
            }
            else if (i < 600)
            {
                pomKor.tipKoda.Add("koinispec");
            }
            else if (i < 700)
            {
                pomKor.tipKoda.Add("dijamanti1");
            }
            else if (i < 800)
            {
                pomKor.tipKoda.Add("dijamanti2");
            }
            else if (i < 900)
            {
                pomKor.tipKoda.Add("dijamanti3");
            }
            else if (i < 1000)
            {
                pomKor.tipKoda.Add("dijamanti4");
            }
            else if (i < 1100)
            {
                pomKor.tipKoda.Add("dijamanti5");
            }
            else if (i < 1200)
            {
                pomKor.tipKoda.Add("dijamantispec");
            }
        }
        json = JsonUtility.ToJson(pomKor);
        if (mDatabaseRef != null)
        {
            Debug.Log("POslao na firebase" + json);
            // SetRawJsonValueAsync replaces everything under "kuponi", so any codes already
            // redeemed and deleted come back.
            mDatabaseRef.Child("kuponi").SetRawJsonValueAsync(json);
        }
        Debug.Log("napunio bazu");
    }
    /// <summary>
    /// Builds the same voucher JSON as above. Under a ready root, it then writes five new codes to
    /// "SifreKovceg", each following GenerisiKod's steps: push key, write with priority 1, then the
    /// server timestamp. No code is sent to "Komunikacija".
    /// </summary>
    void NapuniBazu()
    {
        Korisnik pomKor = new Korisnik();
        for (int i = 0; i < 12 * 100; i++)
        {
            pomKor.listaKodova.Add(ids2[i].ToString());
            if (i < 100)
            {
                pomKor.tipKoda.Add("koini1");
            }
            else if (i < 200)
            {
                pomKor.tipKoda.Add("koini2");
            }
            else if (i < 300)
            {
                pomKor.tipKoda.Add("koini3");
            }
            else if (i < 400)
            {
                pomKor.tipKoda.Add("koini4");
            }
            else if (i < 500)
            {
                pomKor.tipKoda.Add("koini5");
            }
            else if (i < 600)
            {
                pomKor.tipKoda.Add("koinispec");
            }
            else if (i < 700)
            {
                pomKor.tipKoda.Add("dijamanti1");
            }
            else if (i < 800)
            {
                pomKor.tipKoda.Add("dijamanti2");
            }
            else if (i < 900)
            {
                pomKor.tipKoda.Add("dijamanti3");
            }
            else if (i < 1000)
            {
                pomKor.tipKoda.Add("dijamanti4");
            }
            else if (i < 1100)
            {
                pomKor.tipKoda.Add("dijamanti5");
            }
            else if (i < 1200)
            {
                pomKor.tipKoda.Add("dijamantispec");
            }
        }
        json = JsonUtility.ToJson(pomKor);
        if (mDatabaseRef != null)
        {
            Debug.Log("Poslao na firebase");
            // Each pass makes its own record and push key, so the five entries never share a
            // child.
            for (int i = 0; i < 5; i++)
            {
                Sifra Sifra = new Sifra();
                Sifra.sifra = UnityEngine.Random.Range(100000, 999999).ToString();
                json = JsonUtility.ToJson(Sifra);
                DatabaseReference SifreKovceg = mDatabaseRef.Child("SifreKovceg");
                string KljucFirebaseGen = SifreKovceg.Push().Key;
                Debug.Log("KljucFirebaseGen : " + KljucFirebaseGen.ToString());
                // Without a scheduler argument this continuation may run off the main thread; it
                // only calls the database, not other Unity APIs.
                SifreKovceg.Child(KljucFirebaseGen).SetRawJsonValueAsync(json, 1).ContinueWith(t =>
                {
                    if (t.IsCompleted)
                    {
                        SifreKovceg.Child(KljucFirebaseGen).UpdateChildrenAsync(
                        new Dictionary<string, object> {
                            { "utcCreatedUnix", ServerValue.Timestamp }
                    });
                    }
                });
            }
        }
        Debug.Log("napunio bazu");

    }
    /// <summary>
    /// Adds one feedback entry under a new push key in "rate_feedback", so each call creates a
    /// separate record. mDatabaseRef is used without a null check, so this must run after Start.
    /// </summary>
    public void PosaljiFeedback(string tekst, string jezik, string device)
    {
        Feed feedback = new Feed(tekst, jezik, device);
        json = JsonUtility.ToJson(feedback);

        DatabaseReference feedbackdb = mDatabaseRef.Child("rate_feedback");
        string push = feedbackdb.Push().Key;
        feedbackdb.Child(push).SetRawJsonValueAsync(json);
    }
    //AppEvents
    public void LogujFirebaseEvent(string s)
    {
        // Only writes the event name to the Unity console.
        Debug.Log("******* LOGUJ FIREBASE EVENT : " + s.ToString());
    }
}
