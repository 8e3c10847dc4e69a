/*
 * Holds the game's shared state as public static fields on a single MonoBehaviour type: flags,
 * counters, int arrays, price and label strings, lists, and sets of Vector3 values grouped under
 * short section comments. There are no methods, so nothing here runs logic; every read and write
 * happens in code that names these fields directly. The only ordering this type imposes is static
 * initialization, which gives each field its starting value when the type is first initialized.
 * TipStora and the nested PodaciSaFirebase class supply the types of tipStora and listaSkorova. No
 * field is const or readonly, so any caller can change any value at run time, and every other
 * reader sees the change at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Firebase.Database;
/// <summary>
/// Every member is static, so the values belong to the type and not to any component instance
/// carrying this script. All readers share one copy, and a value written in one scene is still
/// there after another scene loads, for as long as the process runs.
/// </summary>
public class Konstante : MonoBehaviour {

	/// <summary>
	/// Flags like these start false and keep whatever was last written, since nothing in this type
	/// ever resets them; if the code that sets one does not set it back, the next reader sees the
	/// old value.
	/// </summary>
	public static bool noviRate=false;
	public static bool uSobuZaMuzikuJe=false;
	public static bool aktivanDailyReward=false;
	public static bool pustenVideoNaKutiju=false;
	public static bool upaliShopIzManikira=false;
	public static bool BioUManikir=false;

	public static bool pustenVideoIzMiniIgrica=false;
	public static bool pustenVideoZaDressUp=false;
	public static bool pustenVideoZaHranu=false;
	public static bool pustenVideoZaDoubleReward=false;
	public static bool pustenVideoZaSkipSleep=false;

	public static bool shopIzDressUp=false;
	public static bool shopIzDnevne=false;
	public static bool shopIzKuhinje=false;
	public static bool shopIzKupatila=false;
	public static bool shopIzSpavace=false;
	public static bool omoguciLevelUpPosleTutorijala=false;
	public static bool upaliDnevnenagradeEkran=false;
	public static bool prikaziSpecialDijalogJednomPoSesiji2=false;
	/// <summary>
	/// Zero, the starting value, is not among the codes listed in the trailing comment, so the
	/// initial state matches none of the listed screens until some code stores 1 to 6.
	/// </summary>
	public static int kojiEkranOtvoritiGameStone=0;//1 - chest,2 dnevne,3 levelup,4- special,5-levelPanel,6-rateGame
	public static bool upaliShopIzStikera = false;
	/// <summary>
	/// Starts at -1, below zero, so a test such as trenutnaVerzijaIgre &lt; v holds for any
	/// non-negative v until a real value is stored.
	/// </summary>
	public static int trenutnaVerzijaIgre=-1;
	public static bool prijavljenNaGoogle = false;
	public static bool imaSaveGame=false;
	public static bool elementShownIsUnlockingCurrently = false;
	/// <summary>
	/// Members have no explicit values, so they are numbered 0 to 6 in declaration order
	/// (GooglePlay 0, iOSPRO 6). Inserting or reordering one shifts the number of every later
	/// member wherever the value is stored or compared as an int.
	/// </summary>
	public enum TipStora
	{
		GooglePlay
		,Amazon
		,Samsung
		,iOS
		,Windows
		,GooglePlayPro
		,iOSPRO
		}
	/// <summary>
	/// GooglePlay is member 0, the same value default(TipStora) yields, so this initializer and an
	/// unset TipStora agree.
	/// </summary>
	public static TipStora tipStora = TipStora.GooglePlay;

	/// <summary>
	/// ImaNet is one of seven flags here that start true; the others are moguNotifikacije,
	/// notifDozvojene, muzika, prikaziSpecial, otkljucaniSviItemi and imaVideoReklame. Every other
	/// bool starts false.
	/// </summary>
	public static bool ImaNet = true;
	/// <summary>
	/// Twenty-five members, numbered implicitly from Default = 0 to Coins = 24. The numbers do not
	/// follow the names: Day5 through Day30 take 1 to 6, so Day5 is 1, not 5. As with TipStora, a
	/// new member added anywhere but the end changes every later value.
	/// </summary>
	public enum DayType
	{ Default, Day5, Day10, Day15, Day20, Day25, Day30, Chest1, Chest2, Chest3,ColecctStones,InstallGame1,InstallGame2,StickerCollection1,StickerCollection2,StickerCollection3,StickerCollection4,StickerCollection5,WatchVideo,Diamonds,InLevel,Nista,StickersAlwaysOpen,Brown,Coins};

	/// <summary>
	/// Vector3 is a struct, so assigning one of these fields to another variable copies it, and
	/// later edits to that copy do not reach the field. To change the stored value, assign to the
	/// field itself.
	/// </summary>
	public static Vector3 pozModelaPranjeZuba = new Vector3(100f,-30f,21.15f);
	public static Vector3 velModelaPranjeZuba = new Vector3(50f,50f,50f);
	public static Vector3 rotModelaPranjeZuba = new Vector3(5f,-180f,0f);


	public static Vector3 pozModelaDressUp = new Vector3(0f,-1.25f,1f);
	public static Vector3 velModelaDressUp = new Vector3(1.6f,1.6f,1.6f);


	//Model je 1,4m visok
	public static Vector3 pozModela1 = new Vector3(0f,-1.031f,0.49f);
	/// <summary>
	/// Six numbered sets follow with identical values. Each set is its own field, so changing set 3
	/// leaves sets 1, 2 and 4 to 6 as they were, and a change meant for all six has to be made six
	/// times.
	/// </summary>
	public static Vector3 velModela1 = new Vector3(1.8f,1.8f,1.8f);
	public static Vector3 rotModela1 = new Vector3(2.25f,-180f,0f);

	public static Vector3 pozModela2 = new Vector3(0f,-1.031f,0.49f);
	public static Vector3 velModela2 = new Vector3(1.8f,1.8f,1.8f);
	public static Vector3 rotModela2 = new Vector3(2.25f,-180f,0f);

	public static Vector3 pozModela3 = new Vector3(0f,-1.031f,0.49f);
	public static Vector3 velModela3 = new Vector3(1.8f,1.8f,1.8f);
	public static Vector3 rotModela3 = new Vector3(2.25f,-180f,0f);

	public static Vector3 pozModela4 = new Vector3(0f,-1.031f,0.49f);
	public static Vector3 velModela4 = new Vector3(1.8f,1.8f,1.8f);
	public static Vector3 rotModela4 = new Vector3(2.25f,-180f,0f);

	public static Vector3 pozModela5 = new Vector3(0f,-1.031f,0.49f);
	public static Vector3 velModela5 = new Vector3(1.8f,1.8f,1.8f);
	public static Vector3 rotModela5 = new Vector3(2.25f,-180f,0f);

	public static Vector3 pozModela6 = new Vector3(0f,-1.031f,0.49f);
	public static Vector3 velModela6 = new Vector3(1.8f,1.8f,1.8f);
	public static Vector3 rotModela6 = new Vector3(2.25f,-180f,0f);

	//za kuhinju

	public static Vector3 pozModelaKuh1 = new Vector3(0.01f,-0.19f,-0.03f);
	/// <summary>
	/// This group follows the same layout: six numbered sets, each holding the same three vectors.
	/// </summary>
	public static Vector3 velModelaKuh1 = new Vector3(0.9f,0.9f,0.9f);
	public static Vector3 rotModelaKuh1 = new Vector3(8f,180f,0f);

	public static Vector3 pozModelaKuh2 = new Vector3(0.01f,-0.19f,-0.03f);
	public static Vector3 velModelaKuh2 = new Vector3(0.9f,0.9f,0.9f);
	public static Vector3 rotModelaKuh2 = new Vector3(8f,180f,0f);

	public static Vector3 pozModelaKuh3 = new Vector3(0.01f,-0.19f,-0.03f);
	public static Vector3 velModelaKuh3 = new Vector3(0.9f,0.9f,0.9f);
	public static Vector3 rotModelaKuh3 = new Vector3(8f,180f,0f);

	public static Vector3 pozModelaKuh4 = new Vector3(0.01f,-0.19f,-0.03f);
	public static Vector3 velModelaKuh4 = new Vector3(0.9f,0.9f,0.9f);
	public static Vector3 rotModelaKuh4 = new Vector3(8f,180f,0f);

	public static Vector3 pozModelaKuh5 = new Vector3(0.01f,-0.19f,-0.03f);
	public static Vector3 velModelaKuh5 = new Vector3(0.9f,0.9f,0.9f);
	public static Vector3 rotModelaKuh5 = new Vector3(8f,180f,0f);

	public static Vector3 pozModelaKuh6 = new Vector3(0.01f,-0.19f,-0.03f);
	public static Vector3 velModelaKuh6 = new Vector3(0.9f,0.9f,0.9f);
	public static Vector3 rotModelaKuh6 = new Vector3(8f,180f,0f);

	//za kupatilo

	public static Vector3 pozModelaKup1 = new Vector3(0.046f,0.049f,-0.18f);
	/// <summary>
	/// Same layout again, with one difference in set 4 noted below.
	/// </summary>
	public static Vector3 velModelaKup1 = new Vector3(0.29f,0.29f,0.29f);
	public static Vector3 rotModelaKup1 = new Vector3(0f,-180f,0f);

	public static Vector3 pozModelaKup2 = new Vector3(0.046f,0.049f,-0.18f);
	public static Vector3 velModelaKup2 = new Vector3(0.29f,0.29f,0.29f);
	public static Vector3 rotModelaKup2 = new Vector3(0f,-180f,0f);

	public static Vector3 pozModelaKup3 = new Vector3(0.046f,0.049f,-0.18f);
	public static Vector3 velModelaKup3 = new Vector3(0.29f,0.29f,0.29f);
	public static Vector3 rotModelaKup3 = new Vector3(0f,-180f,0f);

	public static Vector3 pozModelaKup4 = new Vector3(0.046f,0.049f,-0.18f);
	public static Vector3 velModelaKup4 = new Vector3(0.29f,0.29f,0.29f);
	/// <summary>
	/// Sets 1 to 3, 5 and 6 of this group have -180 in the y of their last vector; set 4 has +180
	/// here. Every other value in the group is the same across all six sets.
	/// </summary>
	public static Vector3 rotModelaKup4 = new Vector3(0f,180f,0f);

	public static Vector3 pozModelaKup5 = new Vector3(0.046f,0.049f,-0.18f);
	public static Vector3 velModelaKup5 = new Vector3(0.29f,0.29f,0.29f);
	public static Vector3 rotModelaKup5 = new Vector3(0f,-180f,0f);

	public static Vector3 pozModelaKup6 = new Vector3(0.046f,0.049f,-0.18f);
	public static Vector3 velModelaKup6 = new Vector3(0.29f,0.29f,0.29f);
	public static Vector3 rotModelaKup6 = new Vector3(0f,-180f,0f);

	//za spavanje

	public static Vector3 pozModelaSpav1 = new Vector3(0.0109024f,-0.112f,0.1352f);
	/// <summary>
	/// Six sets with matching values. The first vector's x is written to seven decimal places, so a
	/// copy or edit has to keep every digit to match the other sets.
	/// </summary>
	public static Vector3 velModelaSpav1 = new Vector3(0.3f,0.3f,0.3f);
	public static Vector3 rotModelaSpav1 = new Vector3(4f,-180f,0f);

	public static Vector3 pozModelaSpav2 = new Vector3(0.0109024f,-0.112f,0.1352f);
	public static Vector3 velModelaSpav2 = new Vector3(0.3f,0.3f,0.3f);
	public static Vector3 rotModelaSpav2 = new Vector3(4f,-180f,0f);

	public static Vector3 pozModelaSpav3 = new Vector3(0.0109024f,-0.112f,0.1352f);
	public static Vector3 velModelaSpav3 = new Vector3(0.3f,0.3f,0.3f);
	public static Vector3 rotModelaSpav3 = new Vector3(4f,-180f,0f);

	public static Vector3 pozModelaSpav4 = new Vector3(0.0109024f,-0.112f,0.1352f);
	public static Vector3 velModelaSpav4 = new Vector3(0.3f,0.3f,0.3f);
	public static Vector3 rotModelaSpav4 = new Vector3(4f,-180f,0f);

	public static Vector3 pozModelaSpav5 = new Vector3(0.0109024f,-0.112f,0.1352f);
	public static Vector3 velModelaSpav5 = new Vector3(0.3f,0.3f,0.3f);
	public static Vector3 rotModelaSpav5 = new Vector3(4f,-180f,0f);

	public static Vector3 pozModelaSpav6 = new Vector3(0.0109024f,-0.112f,0.1352f);
	public static Vector3 velModelaSpav6 = new Vector3(0.3f,0.3f,0.3f);
	public static Vector3 rotModelaSpav6 = new Vector3(4f,-180f,0f);

	//za tusiranje

	public static Vector3 pozModelaTusiranje1 = new Vector3(1.4f,-53.1f,120.6f);
	/// <summary>
	/// The six numbered sets of this group share one set of three vectors.
	/// </summary>
	public static Vector3 velModelaTusiranje1 = new Vector3(45.2f,45.2f,45.2f);
	public static Vector3 rotModelaTusiranje1 = new Vector3(0f,-180f,0f);

	public static Vector3 pozModelaTusiranje2 = new Vector3(1.4f,-53.1f,120.6f);
	public static Vector3 velModelaTusiranje2 = new Vector3(45.2f,45.2f,45.2f);
	public static Vector3 rotModelaTusiranje2 = new Vector3(0f,-180f,0f);

	public static Vector3 pozModelaTusiranje3 = new Vector3(1.4f,-53.1f,120.6f);
	public static Vector3 velModelaTusiranje3 = new Vector3(45.2f,45.2f,45.2f);
	public static Vector3 rotModelaTusiranje3 = new Vector3(0f,-180f,0f);

	public static Vector3 pozModelaTusiranje4 = new Vector3(1.4f,-53.1f,120.6f);
	public static Vector3 velModelaTusiranje4 = new Vector3(45.2f,45.2f,45.2f);
	public static Vector3 rotModelaTusiranje4 = new Vector3(0f,-180f,0f);

	public static Vector3 pozModelaTusiranje5 = new Vector3(1.4f,-53.1f,120.6f);
	public static Vector3 velModelaTusiranje5 = new Vector3(45.2f,45.2f,45.2f);
	public static Vector3 rotModelaTusiranje5 = new Vector3(0f,-180f,0f);

	public static Vector3 pozModelaTusiranje6 = new Vector3(1.4f,-53.1f,120.6f);
	public static Vector3 velModelaTusiranje6 = new Vector3(45.2f,45.2f,45.2f);
	public static Vector3 rotModelaTusiranje6 = new Vector3(0f,-180f,0f);

	/// <summary>
	/// A second series of six fields, each holding only a single vector. Each starts equal to
	/// pozModelaTusiranje1 to 6 above, but as separate fields they can be set to other values
	/// without touching that series.
	/// </summary>
	public static Vector3 pozModelaTusiranjeGore1 = new Vector3(1.4f,-53.1f,120.6f);
	public static Vector3 pozModelaTusiranjeGore2 = new Vector3(1.4f,-53.1f,120.6f);
	public static Vector3 pozModelaTusiranjeGore3 = new Vector3(1.4f,-53.1f,120.6f);
	public static Vector3 pozModelaTusiranjeGore4 = new Vector3(1.4f,-53.1f,120.6f);
	public static Vector3 pozModelaTusiranjeGore5 = new Vector3(1.4f,-53.1f,120.6f);
	public static Vector3 pozModelaTusiranjeGore6 = new Vector3(1.4f,-53.1f,120.6f);

	//za pisanje
	public static Vector3 pozModelaPisanje1 = new Vector3(0.0152f,0.0047f,0.0228f);
	/// <summary>
	/// This group and the two below it use the same layout: six numbered sets, with values
	/// identical within each group.
	/// </summary>
	public static Vector3 velModelaPisanje1 = new Vector3(0.185f,0.185f,0.185f);
	public static Vector3 rotModelaPisanje1 = new Vector3(-5f,-180f,0f);

	public static Vector3 pozModelaPisanje2 = new Vector3(0.0152f,0.0047f,0.0228f);
	public static Vector3 velModelaPisanje2 = new Vector3(0.185f,0.185f,0.185f);
	public static Vector3 rotModelaPisanje2 = new Vector3(-5f,-180f,0f);

	public static Vector3 pozModelaPisanje3 = new Vector3(0.0152f,0.0047f,0.0228f);
	public static Vector3 velModelaPisanje3 = new Vector3(0.185f,0.185f,0.185f);
	public static Vector3 rotModelaPisanje3 = new Vector3(-5f,-180f,0f);

	public static Vector3 pozModelaPisanje4 = new Vector3(0.0152f,0.0047f,0.0228f);
	public static Vector3 velModelaPisanje4 = new Vector3(0.185f,0.185f,0.185f);
	public static Vector3 rotModelaPisanje4 = new Vector3(-5f,-180f,0f);

	public static Vector3 pozModelaPisanje5 = new Vector3(0.0152f,0.0047f,0.0228f);
	public static Vector3 velModelaPisanje5 = new Vector3(0.185f,0.185f,0.185f);
	public static Vector3 rotModelaPisanje5 = new Vector3(-5f,-180f,0f);

	public static Vector3 pozModelaPisanje6 = new Vector3(0.0152f,0.0047f,0.0228f);
	public static Vector3 velModelaPisanje6 = new Vector3(0.185f,0.185f,0.185f);
	public static Vector3 rotModelaPisanje6 = new Vector3(-5f,-180f,0f);

	//za sranje
	public static Vector3 pozModelaSranje1 = new Vector3(0.017f,0.03498f,0.0228f);
	/// <summary>
	/// All six sets in this group match; the middle vector is a uniform 0.2 on every axis.
	/// </summary>
	public static Vector3 velModelaSranje1 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaSranje1 = new Vector3(6f,-180f,0f);

	public static Vector3 pozModelaSranje2 = new Vector3(0.017f,0.03498f,0.0228f);
	public static Vector3 velModelaSranje2 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaSranje2 = new Vector3(6f,-180f,0f);

	public static Vector3 pozModelaSranje3 = new Vector3(0.017f,0.03498f,0.0228f);
	public static Vector3 velModelaSranje3 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaSranje3 = new Vector3(6f,-180f,0f);

	public static Vector3 pozModelaSranje4 = new Vector3(0.017f,0.03498f,0.0228f);
	public static Vector3 velModelaSranje4 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaSranje4 = new Vector3(6f,-180f,0f);

	public static Vector3 pozModelaSranje5 = new Vector3(0.017f,0.03498f,0.0228f);
	public static Vector3 velModelaSranje5 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaSranje5 = new Vector3(6f,-180f,0f);

	public static Vector3 pozModelaSranje6 = new Vector3(0.017f,0.03498f,0.0228f);
	public static Vector3 velModelaSranje6 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaSranje6 = new Vector3(6f,-180f,0f);

	//posle nuzde
	public static Vector3 pozModelaPosleNuzde1 = new Vector3(0.021f,0.0023f,-0.0712f);
	/// <summary>
	/// All six sets in this group match as well; here the first vector has a negative z, -0.0712.
	/// </summary>
	public static Vector3 velModelaPosleNuzde1 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaPosleNuzde1 = new Vector3(-3f,-180f,0f);

	public static Vector3 pozModelaPosleNuzde2 = new Vector3(0.021f,0.0023f,-0.0712f);
	public static Vector3 velModelaPosleNuzde2 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaPosleNuzde2 = new Vector3(-3f,-180f,0f);

	public static Vector3 pozModelaPosleNuzde3 = new Vector3(0.021f,0.0023f,-0.0712f);
	public static Vector3 velModelaPosleNuzde3 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaPosleNuzde3 = new Vector3(-3f,-180f,0f);

	public static Vector3 pozModelaPosleNuzde4 = new Vector3(0.021f,0.0023f,-0.0712f);
	public static Vector3 velModelaPosleNuzde4 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaPosleNuzde4 = new Vector3(-3f,-180f,0f);

	public static Vector3 pozModelaPosleNuzde5 = new Vector3(0.021f,0.0023f,-0.0712f);
	public static Vector3 velModelaPosleNuzde5 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaPosleNuzde5 = new Vector3(-3f,-180f,0f);

	public static Vector3 pozModelaPosleNuzde6 = new Vector3(0.021f,0.0023f,-0.0712f);
	public static Vector3 velModelaPosleNuzde6 = new Vector3(0.2f,0.2f,0.2f);
	public static Vector3 rotModelaPosleNuzde6 = new Vector3(-3f,-180f,0f);

	public static bool vratiMeNaDijalogSpavanja=false;
	public static float BellyBlendShapeWeight=60f;
	/// <summary>
	/// level starts at 1 and maksimalniLevel at 30. Nothing in this type ties the two together, so
	/// level stays within 1 to 30 only as far as the code that writes it checks.
	/// </summary>
	public static int level=1;
	public static int maksimalniLevel=30;
	public static bool Chartboost=false;
	public static bool dialogActive=false;
	public static bool drawerActive=false;
	//ovaj za ios ne iz amet da se ne bi snimao

	public static bool blokirajPaljenjeKamereZbogSnimanja=false;
	public static bool podrzanoSnimanje=false;
	public static bool zabranaKlika = false;
	public static bool animacijaLevelUpUToku = false;

	public static bool levelUpAktivan = false;
	public static bool mazisAvatara = false;
	public static bool RasteSad = false;
	public static bool spavaAvatar = false;
	public static bool aktivanBubble = false;
	public static bool toTiredIzMiniGames = false;
	public static bool moguNotifikacije=true;
	public static bool notifDozvojene=true;
	public static bool muzika=true;

	public static bool upaliVolumeEkran = false;

	public static bool izMiniIgrica = false;
	public static bool upaliMikrofonGlavnaScena = false;

	public static bool upaliShopIzBojanke = false;

	public static bool prikaziSpecial=true;
	public static bool imaUpdate=false;
	// Tekstovi koji se upisuju u labele (level up: dupli novcici posle videa); nista ih ne puni, pa je vrednost iz imena kljuca
	public static Dictionary<string,string> replaceStringSa = new Dictionary<string,string>{{"tridesetCoina", "30"}};

	public static bool shopIzFrizidera=false;

	public static bool upaljenMikrofonEkranGlavnaScena=false;
	public static bool promenioOutFit=false;
	public static bool posleLevelUp=false;

	public static bool dressUpSobaAktivna=false;

	/// <summary>
	/// Both room fields start at 0, so prethodnaSoba equals kojaSoba until the first change.
	/// </summary>
	public static int prethodnaSoba=0;
	public static int kojaSoba=0;

	/// <summary>
	/// Both values start at 36 as separate fields; writing one does not update the other.
	/// </summary>
	public static int vremePovecanjaSpavanja1 = 36;
	public static int konacnoVremePovecanjaSpavanja = 36;

	/// <summary>
	/// Coins and diamonds each start at 100, and brojDijamanataZaBudjenje at 1. These are starting
	/// values for the process only, since nothing in this type loads or saves data.
	/// </summary>
	public static int brojKoina=100;
	public static int brojDijamanata=100;
	public static int brojDijamanataZaBudjenje=1;

	public static bool uPranjeZubaJe=false;
	public static bool smorenJe=false;
	public static bool gladanJe=false;
	public static bool pishkiMuSe=false;
	public static bool umoranJe=false;
	public static bool prljavJe=false;
	public static bool prljaviZubi=false;
	public static bool igraoBojankice=false;
	public static bool poceoMiniIgricu = false;
	public static bool odigraoMiniIgricu = false;
	public static bool namestioDragulje = false;
	/// <summary>
	/// Both times start at 0f, so a stored 0 cannot be told apart from a time that was never set.
	/// </summary>
	public static float vremePaljenjaMiniIgrice= 0f;
	public static float vremePaljenjaBojankice = 0f;
	public static int brojacPartijaMiniGames=0;
	public static bool otkljucaniSviItemi=true;
	public static bool fullGame=false;
	public static bool promenioDecorSobe=false;

	public static bool imaVideoReklame=true;
	public static bool coinsShop=false;
	public static bool diamondsShop=false;

	//--------------DONJE vrednosti bicu popunjene sa Remote Configa, jer sam svakako menjao svake nedelje cene--------------

	//Dobici unlimited
	public static int[] dobitakCoinShop=new int[]{25000,200,4000,10000,20000,40000,100000};
	/// <summary>
	/// Seven entries, like dobitakCoinShop above, so valid indices run 0 to 6; an index below 0 or
	/// above 6 throws IndexOutOfRangeException. Arrays are references, so replacing a whole array
	/// and writing into one element are both seen by every reader.
	/// </summary>
	public static int[] dobitakDiamondsShop=new int[]{750,20,100,300,580,1500,5000};
	/// <summary>
	/// Three entries, 200, 500 and 1200, at indices 0 to 2.
	/// </summary>
	public static int[] ceneKovcezi=new int[]{200,500,1200};

	//Cene unlimited
	public static string cenaSpecialOfferC="$4.99";
	/// <summary>
	/// The five C package strings start empty, while paketD1 to paketD5 below start with dollar
	/// text. Both sets are plain mutable fields.
	/// </summary>
	public static string paketC1="";
	public static string paketC2="";
	public static string paketC3="";
	public static string paketC4="";
	public static string paketC5="";

	//Konacne Cene za dijamante
	public static int[] cenaKoinaUDijamantima=new int[]{50,50,125,250,500,1250,5000};
	/// <summary>
	/// Starts with the same text as cenaSpecialOfferC, but the two are separate fields. The array
	/// just above has seven entries, with 50 at both index 0 and index 1.
	/// </summary>
	public static string cenaSpecialOfferD="$4.99";
	//Donji cene bice popunjene sa Remote Configa
	public static string paketD1="$1.99";
	public static string paketD2="$4.99";
	public static string paketD3="$9.99";
	public static string paketD4="$19.99";
	public static string paketD5="$49.99";

	//Por za gledanje reklama//Dobici unlimited okvirno
	public static int facebookLogIn=10;
	/// <summary>
	/// Both of these ints start at 10 and are independent of the shop arrays.
	/// </summary>
	public static int facebookInvite=10;

	//-------------------------Krstareci---------------------
	//Eksterne igrice
	public static string[] paketiEksternihIgara=new string[]{"com.mycatemma.virtualpet","com.myvirtualpetgame.talkingpet"};
	/// <summary>
	/// Two entries, the same count as paketiEksternihIgara. Each entry here is a string ending in
	/// "://", rather than a dotted package name like those above.
	/// </summary>
	public static string[] paketiEksternihIgaraIOS=new string[]{"taldevoMyEmma://","taldevoMVP://"};
	//--------------------------Krstareci------------------

	//--------------------TEMP ZA ISPOD IKONICA-------------
	//TEMP GALERIJA
	public static bool skinuoPodatkeSaFireBase=false;
	/// <summary>
	/// Starts as string.Empty, not null, so string members can be called on it before any id is
	/// stored.
	/// </summary>
	public static string idPrikazanogPrijatelja=string.Empty;
	/// <summary>
	/// Plain holder with five string fields; likes, dislikes and level are strings too, so numeric
	/// use needs parsing, and int.Parse throws FormatException on text that is not a number. No
	/// field has an initializer, so each is null until assigned.
	/// </summary>
	public class PodaciSaFirebase
	{
		public string id;
		public string data;
		public string likes;
		public string dislikes;
		public string level;
	}
	/// <summary>
	/// The list is created during static initialization, so it starts empty rather than null; Count
	/// is 0 until items are added.
	/// </summary>
	public static List<PodaciSaFirebase> listaSkorova=new List<PodaciSaFirebase>();
	//TEMP GALERIJA

	//TEMP SLASALICA
	public static Vector3 pozSlusalicaZaVelicinu1 = new Vector3(0.004f,0.019f,-0.049f);
	/// <summary>
	/// Six size sets follow. The middle vector grows from 0.5 in set 1 by 0.1 per set up to 1.0 in
	/// set 6, and the last vector is zero in all six.
	/// </summary>
	public static Vector3 velSlusalicaZaVelicinu1 = new Vector3(0.5f,0.5f,0.5f);
	public static Vector3 rotSlusalicaZaVelicinu1 = new Vector3(0f,0f,0f);

	public static Vector3 pozSlusalicaZaVelicinu2 = new Vector3(0.0012f,0.0259f,-0.0408f);
	public static Vector3 velSlusalicaZaVelicinu2 = new Vector3(0.6f,0.6f,0.6f);
	public static Vector3 rotSlusalicaZaVelicinu2 = new Vector3(0f,0f,0f);

	/// <summary>
	/// Sets 3, 4 and 5 share this first vector; sets 1 and 2 each have their own.
	/// </summary>
	public static Vector3 pozSlusalicaZaVelicinu3 = new Vector3(0.0011f,0.0134f,-0.0474f);
	public static Vector3 velSlusalicaZaVelicinu3 = new Vector3(0.7f,0.7f,0.7f);
	public static Vector3 rotSlusalicaZaVelicinu3 = new Vector3(0f,0f,0f);

	public static Vector3 pozSlusalicaZaVelicinu4 = new Vector3(0.0011f,0.0134f,-0.0474f);
	public static Vector3 velSlusalicaZaVelicinu4 = new Vector3(0.8f,0.8f,0.8f);
	public static Vector3 rotSlusalicaZaVelicinu4 = new Vector3(0f,0f,0f);

	public static Vector3 pozSlusalicaZaVelicinu5 = new Vector3(0.0011f,0.0134f,-0.0474f);
	public static Vector3 velSlusalicaZaVelicinu5 = new Vector3(0.9f,0.9f,0.9f);
	public static Vector3 rotSlusalicaZaVelicinu5 = new Vector3(0f,0f,0f);

	/// <summary>
	/// Set 6 has a zero first vector and a middle vector of 1 on every axis.
	/// </summary>
	public static Vector3 pozSlusalicaZaVelicinu6 = new Vector3(0f,0f,0f);
	public static Vector3 velSlusalicaZaVelicinu6 = new Vector3(1f,1f,1f);
	public static Vector3 rotSlusalicaZaVelicinu6 = new Vector3(0f,0f,0f);
	//TEMP SLASALICA

	//TEMP NATIVEAD
	public static string headLineTxt=string.Empty;
	/// <summary>
	/// The text fields start as string.Empty, and imaNativeAd starts false.
	/// </summary>
	public static string bodyLineTxt=string.Empty;
	public static string clickTxt=string.Empty;
	public static bool imaNativeAd=false;
	/// <summary>
	/// The initial path is built during static initialization by appending a fixed subpath to
	/// Application.persistentDataPath. It is not rebuilt later, even if that base path is read
	/// again.
	/// </summary>
	public static string putanjaDoLogoa = Application.persistentDataPath + "/NativeAdImage/logo.png";

	public static string adtitleFace=string.Empty;
	/// <summary>
	/// Starts with text, unlike the three neighbouring ad strings, which start empty.
	/// </summary>
	public static string adCalltoActionFace="Install now";
	public static string adAdChoiceUrl=string.Empty;
	public static string adDescription=string.Empty;
	//TEMP NATIVEAD
	//--------------------TEMP ZA ISPOD IKONICA-------------

	public static int brojKoinaKojiFaleDoCene=0;
	/// <summary>
	/// These diamond counts start at 0, as does brojKoinaKojiFaleDoCene above.
	/// </summary>
	public static int brojDijamantaZaTrade=0;
	public static int brojDijamanataZaUnlockNow=0;
	/// <summary>
	/// Both rates are ints, so integer arithmetic with them drops fractions: 100 / 80 evaluates to
	/// 1, not 1.25.
	/// </summary>
	public static int cenaNivoaUDijamantima=6;
	public static int cenaDijamantaUKoinima=80;

	/// <summary>
	/// Ten chars in keypad order, '1' to '9' then '0'. Index i from 0 to 8 holds the digit i + 1,
	/// and index 9 holds '0'; for example, index 4 gives '5'.
	/// </summary>
	public static char[] numpadFigures = new char[]{'1','2','3','4','5','6','7','8','9','0'};
}
