/*
 * Runs the sticker-album screen. On enable it decides whether the tutorial runs and shows the
 * saved count of unopened bags; in build index 1 it instead wipes sticker data and loads index 0.
 * Each frame, Update sends Escape to the topmost open panel. It also turns a mouse press and
 * release on the same collider into a button click, matched by Transform reference or by object
 * name. The unopened-bag count lives in PlayerPrefs under "NeotvoreniStikeri". Every method that
 * changes it reads, writes and displays it in one step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchScene : MonoBehaviour 
{
	
	/// <summary>
	/// Static, so one value is shared by every instance. Each OnEnable sets it again from the
	/// tutorial key.
	/// </summary>
	public static bool tutorialActive = false;

	/// <summary>
	/// Shows the unopened-bag count. Its parent object is hidden whenever the displayed count is
	/// zero.
	/// </summary>
	public TextMesh numberOfBagsText;


	/// <summary>
	/// These are compared by reference against the Transform the raycast hits. Each one must be the
	/// object that carries the collider itself.
	/// </summary>
	public Transform ButtonCloseMain;
	public Transform ButtonOpenBag;
	public Transform ButtonDeletePP;
	public Transform ButtonOpenAlbum;
	public Transform ButtonOpenMultiples;
	public Transform ButtonOpenPageInfo;
	public Transform ButtonClosePageInfo;
	public Transform ButtonOpenShop;
	public Transform ButtonCloseAlbum;
	public Transform ButtonCloseMultiples;
	public Transform ButtonCloseShop;
	public Transform ButtonCloseTradedFor;
	public Transform ButtonCloseOpenedBagScreen;
	public Transform ButtonCloseOpenedBagEmptyScreen;
	public Transform ClaimRewardButton;
	public Transform ButtonCloseTutorial1;
	public Transform ButtonCloseTutorial2;
	public Transform ButtonCloseTutorial3;
	public Transform ButtonShopBags1;
	public Transform ButtonShopBags2;
	public Transform ButtonShopBags3;
	public Transform ButtonOpenDiamondsShop;
	public Transform ButtonCloseDuplicatesInfo;


	/// <summary>
	/// Panels are shown and hidden with SetActive. Update checks activeInHierarchy on them to
	/// decide what Escape closes.
	/// </summary>
	public GameObject MainPagesParent;
	public GameObject MainInterface;
	public GameObject ShopParent;
	public GameObject shopZaKoineIDijamante;
	public GameObject AlbumParent;
	public GameObject MultiplesParent;
	public GameObject TradedStickersParent;
	public GameObject SellDialog;
	public GameObject pageCompletedDialog;
	public GameObject OpenBagOfStickersObj;
	public GameObject OpenBagOfStickersIsEmptyObj;
	public GameObject MainScriptHolder;
	public GameObject pageInfoDialog;

	public GameObject tutorial1Parent;
	public GameObject tutorial2Parent;
	public GameObject tutorial3Parent;
	public GameObject duplicatesInfoDialog;



	public Transform ButtonLeftArrow;
	public Transform ButtonRightArrow;
	public Transform ButtonCloseSellDialog;
	public Transform ButtonCloseSpecialRewardDialog;
	public Transform ButtonOkSpecialRewardDialog;
	public GameObject SpecialRewardsDialog;
	public CoinsKontroler kontrolaNovcica;
	public GameObject Loader;
	/// <summary>
	/// Indexed by page number. When a panel closes, only the entry equal to
	/// PageInfoDialog.pageInfoNumber gets "aktivan" set to true.
	/// </summary>
	public Animator[] pageAnimators;
	/// <summary>
	/// Paired by index with holderiKesice: purchase tier 0, 1 or 2 instantiates the prefab at that
	/// index under the holder at the same index.
	/// </summary>
	public GameObject[] kesiceInstance;
	public Transform[] holderiKesice;
	public Animator kupljenoNesto;
	/// <summary>
	/// One entry per purchase tier. Each purchase shows its own entry and hides the other two.
	/// </summary>
	public GameObject[] nagrade;




	/// <summary>
	/// Name of the object hit on mouse press. A release counts as a click only if it hits an object
	/// with the same name.
	/// </summary>
	string rezDown = string.Empty;
	/// <summary>
	/// Written by AnimacijaDugmeta on press and read back on release, so the release clears the
	/// animator of the object that was pressed.
	/// </summary>
	string pom = string.Empty;

	void OnEnable()
	{
		// The key is absent only until the first enable writes it, so the tutorial runs once per
		// saved profile.
		if(!PlayerPrefs.HasKey("StickersTutorialCompleted"))
		{
			PlayerPrefs.SetString("StickersTutorialCompleted","aa");
			tutorialActive = true;
		}
		else
		{
			tutorialActive = false;
		}
		
		
		// The default of 1 means a profile with no saved count starts with one bag.
		int broj = PlayerPrefs.GetInt("NeotvoreniStikeri",1);
		numberOfBagsText.text = broj.ToString();
		if (broj == 0)
		{
			numberOfBagsText.transform.parent.gameObject.SetActive(false);
		} 
		else 
		{
			numberOfBagsText.transform.parent.gameObject.SetActive(true);
		}
		
		Scene currentScene = SceneManager.GetActiveScene();
		int brojScene = currentScene.buildIndex;
		
		// Loading index 1 is how ButtonDeletePP resets progress: this branch removes the four keys
		// and immediately goes back to index 0, so no album UI is set up here.
		if(brojScene == 1)
		{
			// ovde se nalazim u igri onda brisem podatke i prelazim nazad u eventini
			PlayerPrefs.DeleteKey("activeStickers");
            PlayerPrefs.DeleteKey("placedStickers");
            PlayerPrefs.DeleteKey("duplicateStickers");
			PlayerPrefs.DeleteKey("kesica");
			
			SceneManager.LoadScene(0);
		}
		else
		{
			// ovde se nalazim u events sceni
			MainPagesParent.SetActive(true);


			// Only the first tutorial step is shown here. Later steps are reached through
			// ButtonCloseTutorial1 or Escape.
			if(tutorialActive)
			{
				tutorial1Parent.SetActive(true);
			}
		}
	}


	void Update () 
	{

		// Only the first active panel in this chain handles Escape, so the order sets the
		// priority. The opened-bag screens come before the album and shop. Sub-panels of the
		// multiples screen close before their parent. With nothing open, Escape leaves through the
		// loader.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(OpenBagOfStickersObj.activeInHierarchy)
			{
				OpenBagOfStickersObj.SetActive(false);
			}
			else if(shopZaKoineIDijamante.activeInHierarchy)
			{
				// While the coins-and-diamonds shop is open, Escape does nothing but log.
				Debug.Log("preskoci");
			}
			else if(OpenBagOfStickersIsEmptyObj.activeInHierarchy)
			{
				OpenBagOfStickersIsEmptyObj.SetActive(false);
			}
			else if(AlbumParent.activeInHierarchy)
			{
				MainPagesParent.SetActive(true);
				MainInterface.SetActive(true);
				AlbumParent.SetActive(false);
			}
			else if(ShopParent.activeInHierarchy)
			{
				MainPagesParent.SetActive(true);
				MainInterface.SetActive(true);
				ShopParent.SetActive(false);
			}
			else if(pageCompletedDialog.activeInHierarchy)
			{
				pageCompletedDialog.SetActive(false);
			}
			else if(tutorial1Parent.activeInHierarchy)
			{
				// Same step as pressing ButtonCloseTutorial1.
				tutorial1Parent.SetActive(false);
				tutorial2Parent.SetActive(true);
			}
			else if(duplicatesInfoDialog.activeInHierarchy)
			{
				duplicatesInfoDialog.SetActive(false);
				SellDialog.SetActive(true);
			}
			else if(tutorial2Parent.activeInHierarchy)
			{
				// Uses the same decrement as ButtonOpenBag, but when the count is already zero
				// neither the bag screen nor the empty-bag screen is shown.
				tutorial2Parent.SetActive(false);
				
				int broj = PlayerPrefs.GetInt("NeotvoreniStikeri",1);
				if (broj > 0)
				{
					broj --;
					
					PlayerPrefs.SetInt("NeotvoreniStikeri",broj);
					numberOfBagsText.text = broj.ToString();
					if (broj == 0)
					{
						numberOfBagsText.transform.parent.gameObject.SetActive(false);
					} 
					else 
					{
						numberOfBagsText.transform.parent.gameObject.SetActive(true);
					}

					OpenBagOfStickersObj.SetActive(true);
				}
			}
			else if(tutorial3Parent.activeInHierarchy)
			{
				tutorial3Parent.SetActive(false);
			}
			else if(pageInfoDialog.activeInHierarchy)
			{
				pageInfoDialog.SetActive(false);
				MainPagesParent.SetActive(true);
				MainInterface.SetActive(true);
			}
			else if(MultiplesParent.activeInHierarchy)
			{
				// Closes the innermost open layer first: traded stickers, then the sell dialog,
				// then the whole multiples screen.
				if(TradedStickersParent.activeInHierarchy)
				{
					TradedStickersParent.SetActive(false);
				}
				else if(SellDialog.activeInHierarchy)
				{
					SellDialog.SetActive(false);
				}else
				{
					MainPagesParent.SetActive(true);
					MainInterface.SetActive(true);
					MultiplesParent.SetActive(false);
				}
			}
			else if(SpecialRewardsDialog.activeInHierarchy)
			{
				// StickersMain is notified before the dialog hides, the same order used by the
				// dialog's two buttons.
				MainScriptHolder.GetComponent<StickersMain>().ClosedSpecialRewardsDialog();
				SpecialRewardsDialog.SetActive(false);
			}
			else
			{
				// Nothing else is open, so Escape is treated like ButtonCloseMain.
				VratiSeUGlavnuScenu();
				
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "Jewels");
				}
			}
			
		}
		
		// pritisni b i dobij 1 kesicu
		
		if(Input.GetKeyUp(KeyCode.B))
		{	
			// Adds one bag and refreshes the label. The badge's visibility is not recalculated
			// here.
			int broj = PlayerPrefs.GetInt("NeotvoreniStikeri",1);
			broj ++;
			PlayerPrefs.SetInt("NeotvoreniStikeri",broj);
			numberOfBagsText.text = broj.ToString();
		}
		
		// klik i press dugmeta anima scale
		
		if (Input.GetMouseButtonDown(0))
		{
			// Cleared first so that a press hitting nothing cannot pair with a later release.
			rezDown = string.Empty;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Physics.Raycast only hits 3D colliders, so clickable buttons need 3D colliders.
			if (Physics.Raycast(ray, out hit))
			{
				rezDown = hit.transform.name;
				AnimacijaDugmeta(hit.transform.name, 0);
			}
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				// The comparison is by name. Dragging off a button before release cancels the
				// click, but a different object with the same name would still count.
				if (hit.transform.name == rezDown)
				{
					AnimacijaDugmeta(hit.transform.name, 1);
					
					// Names containing "Sticker (", "ShopButton", "SellOneForCoinsButton" or
					// "whiteSquare" play no click sound here; every other hit plays interface
					// sound 0.
					if (hit.transform.name.Contains("Sticker ("))// sa hit.transform - sticker ne zvuci....
					{

					} 
					else if(!hit.transform.name.Contains("ShopButton") && !hit.transform.name.Contains("SellOneForCoinsButton"))
					{
						if(!hit.transform.name.Contains("whiteSquare"))
						{
							KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);	
						}
					}
					
					Debug.Log("Klik na: " + hit.transform.name);
					
					
					// The checks below are separate ifs, so each one is tested for every click.
					// For example, a count of 2 becomes 1 and the badge stays; 1 becomes 0 and the
					// badge hides; 0 opens the empty-bag screen. Tutorial step 2 is hidden in
					// every case, so its close button also opens a bag.
					if(hit.transform == ButtonOpenBag || hit.transform == ButtonCloseTutorial2)
					{	
						int broj = PlayerPrefs.GetInt("NeotvoreniStikeri",1);
						if (broj > 0)
						{
							broj --;
							
							PlayerPrefs.SetInt("NeotvoreniStikeri",broj);
							numberOfBagsText.text = broj.ToString();
							if (broj == 0)
							{
								numberOfBagsText.transform.parent.gameObject.SetActive(false);
							} 
							else 
							{
								numberOfBagsText.transform.parent.gameObject.SetActive(true);
							}
							OpenBagOfStickersObj.SetActive(true);
						}
						else
						{
							OpenBagOfStickersIsEmptyObj.SetActive(true);
						}
						tutorial2Parent.SetActive(false);
					}
					
					
					if(hit.transform == ButtonOpenShop)
					{	
						ShopParent.SetActive(true);
						MainPagesParent.SetActive(false);
						MainInterface.SetActive(false);
					}
					
					// Index 1 runs the reset branch of OnEnable, which deletes the sticker keys
					// and returns to index 0.
					if(hit.transform == ButtonDeletePP)
					{	
						SceneManager.LoadScene(1);
					}
					
					if(hit.transform == ButtonOpenAlbum)
					{	
						AlbumParent.SetActive(true);
						MainPagesParent.SetActive(false);
						MainInterface.SetActive(false);
					}
					
					if(hit.transform == ButtonOpenMultiples)
					{	
						MultiplesParent.SetActive(true);
						MainPagesParent.SetActive(false);
						MainInterface.SetActive(false);
					}
					
					
					// Matched by name, not by reference. With pageInfoNumber 2, the key checked is
					// "PageCompleted2"; if that key exists, the click only logs.
					if(hit.transform.name == "Paketic")
					{	
						if(!PlayerPrefs.HasKey("PageCompleted"+PageInfoDialog.pageInfoNumber.ToString()))
						{
							pageInfoDialog.SetActive(true);
							MainPagesParent.SetActive(false);
							MainInterface.SetActive(false);
						}
						else
						{
							Debug.Log("page already completed");
						}
					}
					
					// Restores the main screen and calls ProveriDugmice, then re-marks the current
					// page animator.
					if(hit.transform == ButtonClosePageInfo)
					{
						pageInfoDialog.SetActive(false);
						MainPagesParent.SetActive(true);
						MainInterface.SetActive(true);
						MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
						//kada se zatvori info iz glavne animiraj animaciju 
						
						for(int i = 0; i < pageAnimators.Length; i++)
						{
							// Only the matching index gets true. If pageInfoNumber is outside
							// 0..Length-1, every animator is set to false.
							if(i == PageInfoDialog.pageInfoNumber)
							{
								Debug.Log("zatvara info: "+PageInfoDialog.pageInfoNumber);
								pageAnimators[i].SetBool("aktivan",true);
							}
							else
							{
								pageAnimators[i].SetBool("aktivan",false);
							}
						}
					}
					
					if(hit.transform == ButtonCloseAlbum)
					{	
						AlbumParent.SetActive(false);
						MainPagesParent.SetActive(true);
						MainInterface.SetActive(true);
						MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
					}
					
					if(hit.transform == ButtonCloseMultiples)
					{	
						// Uses the same innermost-first order as Escape for the multiples screen.
						if(TradedStickersParent.activeInHierarchy)
						{
							TradedStickersParent.SetActive(false);
						}
						else if(SellDialog.activeInHierarchy)
						{
							SellDialog.SetActive(false);
						}else
						{
							MainPagesParent.SetActive(true);
							MainInterface.SetActive(true);
							MultiplesParent.SetActive(false);
						}
						
						//kada se zatvori info iz glavne animiraj animaciju 

						for(int i = 0; i < pageAnimators.Length; i++)
						{
							if(i == PageInfoDialog.pageInfoNumber)
							{
								Debug.Log("zatvara info: "+PageInfoDialog.pageInfoNumber);
								pageAnimators[i].SetBool("aktivan",true);
							}
							else
							{
								pageAnimators[i].SetBool("aktivan",false);
							}
						}
						MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
					}
					
					if(hit.transform == ButtonCloseShop)
					{	
						// The page animators and ProveriDugmice run even if the shop was already
						// hidden.
						if(ShopParent.activeInHierarchy)
						{
							MainPagesParent.SetActive(true);
							MainInterface.SetActive(true);
							ShopParent.SetActive(false);
						}
						//kada se zatvori info iz glavne animiraj animaciju 
						
						for(int i = 0; i < pageAnimators.Length; i++)
						{
							if(i == PageInfoDialog.pageInfoNumber)
							{
								Debug.Log("zatvara info: "+PageInfoDialog.pageInfoNumber);
								pageAnimators[i].SetBool("aktivan",true);
							}
							else
							{
								pageAnimators[i].SetBool("aktivan",false);
							}
						}
						
						MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
						
					}
					
					if(hit.transform == ButtonCloseTradedFor)
					{	
						TradedStickersParent.SetActive(false);
						MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
						
					}
					
					if(hit.transform == ButtonCloseOpenedBagScreen)
					{	
						OpenBagOfStickersObj.SetActive(false);
						MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
					}
					
					if(hit.transform == ButtonCloseOpenedBagEmptyScreen)
					{	
						OpenBagOfStickersIsEmptyObj.SetActive(false);
						MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
					}
					
					
					if(hit.transform == ButtonLeftArrow)
					{	
						MainScriptHolder.GetComponent<StickersMain>().MoveToLeftPage();
					}
					
					if(hit.transform == ButtonRightArrow)
					{	
						MainScriptHolder.GetComponent<StickersMain>().MoveToRightPage();
					}
					
					if(hit.transform == ButtonCloseSellDialog)
					{	
						SellDialog.SetActive(false);
						MainInterface.GetComponent<MainPageInterface>().ProveriDugmice();
					}
					
					if(hit.transform == ClaimRewardButton)
					{
						MainInterface.SetActive(true);
						MainPagesParent.SetActive(true);
						pageCompletedDialog.SetActive(false);
					}
					
					if(hit.transform == ButtonCloseTutorial1)
					{
						tutorial1Parent.SetActive(false);
						tutorial2Parent.SetActive(true);
					}
					
					if(hit.transform == ButtonCloseTutorial3)
					{
						tutorial3Parent.SetActive(false);
					}
					
					if(hit.transform == ButtonCloseDuplicatesInfo)
					{
						Debug.Log("hit.transform == ButtonCloseDuplicatesInfo");
						duplicatesInfoDialog.SetActive(false);
						SellDialog.SetActive(true);
					}
					
					// Sets diamondsShop and clears coinsShop before the combined shop opens.
					if(hit.transform == ButtonOpenDiamondsShop)
					{
						//ovde da otvara shop za diamonds
						Konstante.diamondsShop = true;
						Konstante.coinsShop = false;
						
						ShopParent.SetActive(false);
						shopZaKoineIDijamante.SetActive(true);
					}
					
					
					if(hit.transform == ButtonShopBags1)
					{
						// The price passed is 20 here, 40 for three bags and 150 for ten. On true,
						// a bag is granted and sound 2 plays. On false, sound 3 plays and the bag
						// shop is swapped for the coins-and-diamonds shop with the diamonds flag
						// set.
						if (kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi(20))
					 	{
					 		KupiKesicu1();
							KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
						}
						else
						{
							KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
					 		Konstante.diamondsShop = true;
							Konstante.coinsShop = false;
							ShopParent.SetActive(false);
							shopZaKoineIDijamante.SetActive(true);
							Debug.Log("Nemas dovoljno dijamanata");
						}
					}
					
					if(hit.transform == ButtonShopBags2)
					{
						if (kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi(40))
					 	{
					 		KupiKesicu2();
							KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
						}
						else
						{
							KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
							Konstante.diamondsShop = true;
							Konstante.coinsShop = false;
							ShopParent.SetActive(false);
							shopZaKoineIDijamante.SetActive(true);
							Debug.Log("Nemas dovoljno dijamanata");
						}
					}
					
					if(hit.transform == ButtonShopBags3)
					{
						if (kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanataIKupi(150))
					 	{
					 		KupiKesicu3();
							KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);
						}
						else
						{
							KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(3);
							Konstante.diamondsShop = true;
							Konstante.coinsShop = false;
							ShopParent.SetActive(false);
							shopZaKoineIDijamante.SetActive(true);
							Debug.Log("Nemas dovoljno dijamanata");
						}
					}
					
					// Same exit as the Escape fallback: activate the loader, then send
					// PrikaziInterstitalReklamu to "Komunikacija" if that object exists.
					if(hit.transform == ButtonCloseMain)
					{	
						VratiSeUGlavnuScenu();
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "Jewels");
						}
					}
					
					
					// Either button closes the dialog the same way, notifying StickersMain first.
					if(hit.transform == ButtonCloseSpecialRewardDialog ||hit.transform == ButtonOkSpecialRewardDialog )
					{
						MainScriptHolder.GetComponent<StickersMain>().ClosedSpecialRewardsDialog();
						SpecialRewardsDialog.SetActive(false);
					}
					
					// These buttons are matched by name and pass a package id to
					// OtvoriExternuIgru.
					if(hit.transform.name == "MashaDugme")
					{
						Debug.Log("MashaDugme");
						OtvoriExternuIgru("com.example.gameone","prazno");
						
					}
					
					if(hit.transform.name == "EmmaDugme")
					{
						Debug.Log("EmmaDugme");
						OtvoriExternuIgru("com.example.gametwo","prazno");
					}
					
					if(hit.transform.name == "MVPDugme")
					{
						Debug.Log("MVPDugme");
						OtvoriExternuIgru("com.example.gamethree","prazno");
					}
					
					if(hit.transform.name == "LadyDogDugme")
					{
						Debug.Log("LadyDogDugme");
						OtvoriExternuIgru("com.example.gamefour","prazno");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Opens the app through Komunikacija only when that object exists and IsAppInstalled returns
	/// true. In every other case it opens the store page URL built by appending arg.
	/// </summary>
	void OtvoriExternuIgru(string arg,string linkIOS)
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			if(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(arg))
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
			}
			else 
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id="+arg.ToString());
			}
		}
		else 
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id="+arg.ToString());
		}
	}
	
	
	/// <summary>
	/// Only activates Loader; it does not load any scene itself.
	/// </summary>
	void VratiSeUGlavnuScenu()
	{
		Loader.SetActive(true);
		
	}
	
	/// <summary>
	/// Public, so a bag can be granted from outside this class. It adds one bag and updates the
	/// label and badge.
	/// </summary>
	public void DobioKesicu()
	{
		int broj = PlayerPrefs.GetInt("NeotvoreniStikeri",1);
		broj ++;
		PlayerPrefs.SetInt("NeotvoreniStikeri",broj);
		numberOfBagsText.text = broj.ToString();
		if (broj == 0)
		{
			numberOfBagsText.transform.parent.gameObject.SetActive(false);
		} 
		else 
		{
			numberOfBagsText.transform.parent.gameObject.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Assigning transform.parent keeps the copy's world position and scale. Resetting the local
	/// pose afterwards places it at the holder's origin at the holder's scale.
	/// </summary>
	void InstancirajKesicu(int kojaKesica)
	{
		GameObject moe = Instantiate(kesiceInstance[kojaKesica]);
		moe.transform.parent = holderiKesice[kojaKesica];
		moe.transform.localPosition = Vector3.zero;
		moe.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Tier 1 adds one bag to the unopened count and to the brojKesicaIzShopa total, with no
	/// per-tier counter.
	/// </summary>
	void KupiKesicu1()
	{	
		nagrade[0].SetActive(true);
		nagrade[1].SetActive(false);
		nagrade[2].SetActive(false);
		
		kupljenoNesto.SetTrigger("KupioNesto");
		Debug.Log("KupiKesicu1");
		int broj = PlayerPrefs.GetInt("NeotvoreniStikeri",1);
		broj ++;
		PlayerPrefs.SetInt("NeotvoreniStikeri",broj);
		numberOfBagsText.text = broj.ToString();
		if (broj == 0)
		{
			numberOfBagsText.transform.parent.gameObject.SetActive(false);
		} 
		else 
		{
			numberOfBagsText.transform.parent.gameObject.SetActive(true);
		}
		
		// brojKesicaIzShopa is a running total across all tiers. Starting from 4, buying tier 3
		// brings it to 14.
		int broj1 = PlayerPrefs.GetInt("brojKesicaIzShopa",0);
		broj1 ++;
		PlayerPrefs.SetInt("brojKesicaIzShopa",broj1);
		InstancirajKesicu(0);
	}
	void KupiKesicu2()
	{	
		nagrade[1].SetActive(true);
		nagrade[0].SetActive(false);
		nagrade[2].SetActive(false);
		
		kupljenoNesto.SetTrigger("KupioNesto");
		Debug.Log("KupiKesicu2");
		int broj = PlayerPrefs.GetInt("NeotvoreniStikeri",1);
		// Tier 2 adds three bags to the unopened count, the total and the "Purple" counter.
		broj += 3;
		PlayerPrefs.SetInt("NeotvoreniStikeri",broj);
		numberOfBagsText.text = broj.ToString();
		if (broj == 0)
		{
			numberOfBagsText.transform.parent.gameObject.SetActive(false);
		} 
		else 
		{
			numberOfBagsText.transform.parent.gameObject.SetActive(true);
		}
		
		int broj1 = PlayerPrefs.GetInt("brojKesicaIzShopa",0);
		broj1 += 3;
		PlayerPrefs.SetInt("brojKesicaIzShopa",broj1);
		int broj2 = PlayerPrefs.GetInt("brojKesicaIzShopaPurple",0);
		broj2 += 3;
		PlayerPrefs.SetInt("brojKesicaIzShopaPurple",broj2);
		InstancirajKesicu(1);
	}
	void KupiKesicu3()
	{	
		nagrade[2].SetActive(true);
		nagrade[0].SetActive(false);
		nagrade[1].SetActive(false);
		
		kupljenoNesto.SetTrigger("KupioNesto");
		Debug.Log("KupiKesicu3");
		int broj = PlayerPrefs.GetInt("NeotvoreniStikeri",1);
		// Tier 3 adds ten bags to the unopened count, the total and the "Gold" counter.
		broj += 10;
		PlayerPrefs.SetInt("NeotvoreniStikeri",broj);
		numberOfBagsText.text = broj.ToString();
		if (broj == 0)
		{
			numberOfBagsText.transform.parent.gameObject.SetActive(false);
		} 
		else 
		{
			numberOfBagsText.transform.parent.gameObject.SetActive(true);
		}
		
		int broj1 = PlayerPrefs.GetInt("brojKesicaIzShopa",0);
		broj1 += 10;
		PlayerPrefs.SetInt("brojKesicaIzShopa",broj1);
		int broj2 = PlayerPrefs.GetInt("brojKesicaIzShopaGold",0);
		broj2 += 10;
		PlayerPrefs.SetInt("brojKesicaIzShopaGold",broj2);
		InstancirajKesicu(2);
	}
	
	/// <summary>
	/// Reloads build index 0, but only when index 0 is already the active scene; otherwise it does
	/// nothing.
	/// </summary>
	void SwitchSceneMethod()
	{
		Scene currentScene = SceneManager.GetActiveScene();
		int brojScene = currentScene.buildIndex;
		
		if(brojScene == 0)
		{
			SceneManager.LoadScene(0);
		}
	}
	
	void OpenBagOfStickers()
	{
	}
	
	/// <summary>
	/// When on is 0, stores arg in pom and sets "dugmePritisnuto" to true. Any other value clears
	/// it on the object named by pom, ignoring arg. Lookups use GameObject.Find, which only finds
	/// active objects, and the method stops without error when no object or Animator is found.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		} 
		else 
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}
}
