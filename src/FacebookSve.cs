/*
 * Connects the game to Facebook and builds a friends panel from the results. FB.Init starts the
 * SDK. A successful login or init fetches the player's name and picture, and a successful picture
 * then triggers the friends request. Each friend's name, id and 120x120 picture are saved to
 * PlayerPrefs and a folder under persistentDataPath, and each id is passed to FirebaseSve.
 * NapuniListu appends records to the static Konstante.listaSkorova, and
 * PodesiPoljaZaPrikazPrijatelja turns that list into one avatar row per entry under
 * facebookHolder, with the invite button kept as the last child. PodesiStanjeModelaZaFbId later
 * decodes one entry's '#'-separated string into dress-up choices on logicDressUp.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using System;
using System.IO;

/// <summary>
/// Scene component reached through the static facebooksve reference, so other scripts call it
/// without holding a reference.
/// </summary>
public class FacebookSve : MonoBehaviour {

	private static readonly List<string> publishPermissions = new List<string>() {"publish_actions"};
	public CoinsKontroler kontrolaNovcica;
	/// <summary>
	/// Set by the first instance to run Awake; any later instance destroys its own GameObject.
	/// </summary>
	public static FacebookSve facebooksve;
	public Transform facebookHolder;
	[HideInInspector]
	public int brojacFBPrijatelja;
	/// <summary>
	/// Must stay the last child of facebookHolder, because both the logout loop and the row rebuild
	/// count on that position.
	/// </summary>
	public Transform inviteScrollDugme;
	[HideInInspector]
	public Text mojBrojLevelaFBText;
	/// <summary>
	/// Stays empty until a login is seen. It is compared with list ids and with
	/// Konstante.idPrikazanogPrijatelja to tell the player's own entry from friends'.
	/// </summary>
	public static string mojFBuserID = string.Empty;

	public Material eyesMat,avatarMatTelo,avatarMatGlava;

	public TextMesh brojLajkovaText;
	public TextMesh brojDislajkovaText;

	/// <summary>
	/// Written by both name callbacks, so it holds whichever reply arrived last.
	/// </summary>
	string fbname = string.Empty;

	string pathToResourcesEyes = "Avatar/Oci/";
	string pathToResourcesFursTelo = "Avatar/Skinovi/Telo/";
	string pathToResourcesFursGlava = "Avatar/Skinovi/Head/";

	public DressCharacter logicDressUp;

	void Awake () {

		if (facebooksve == null) {
			facebooksve = this;
		} else if (facebooksve != this) {
			Destroy(gameObject);
		}	
	}

	void Start(){

		// The picture callbacks write PNGs into this folder, so it must exist before any download
		// finishes.
		if (!Directory.Exists(Application.persistentDataPath + "/SlikeSaFacebooka" )) {
			Directory.CreateDirectory (Application.persistentDataPath + "/SlikeSaFacebooka");
		}

		// Init is asynchronous: login state is only known inside OnInitComplete.
		FB.Init (this.OnInitComplete, this.OnHideUnity, null);

		// The list is static, so entries left from an earlier load are shown at once, before
		// Facebook answers.
		if (Konstante.listaSkorova.Count > 0) {
			PodesiPoljaZaPrikazPrijatelja();
		}
	}

	private void OnInitComplete() {
		string logResult = "Success - Check log for details";
		string logMessage = "Success Response: OnInitComplete Called\n";
		string status = string.Format("OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'", FB.IsLoggedIn, FB.IsInitialized);

		if (AccessToken.CurrentAccessToken != null) {
			Debug.Log("OnInitComplete: " + status);	
			if(FB.IsLoggedIn){
				mojFBuserID = AccessToken.CurrentAccessToken.UserId;
				GetUserName ();
				GetPicture (mojFBuserID);
			}

		} else {
			Debug.Log("OnInitComplete: " + status);	
		}
			
		// Runs whether or not a token exists, so the screen flow is updated after every init.
		GetComponent<KontrolaProtokaKrozEkrane> ().ProveriFacebookLogIn ();
	}

	private void OnHideUnity(bool isGameShown) {
		string logResult = "Success - Check log for details";
		string logMessage = string.Format("Success Response: OnHideUnity Called {0}\n", isGameShown);
		Debug.Log ("OnHideUnity: " + logMessage);
	}

	#region Login / Logout

	public void CallFBLogin() {
		// Konstante.moguNotifikacije is set to false before the login dialog opens.
		Konstante.moguNotifikacije = false;
		var perms = new List<string>{"public_profile", "email", "user_friends"};
		FB.LogInWithReadPermissions (perms, this.HandleResult);

	}
	public void CallFBLogout() {
		FB.LogOut ();
		// Only the friend rows are removed, and the invite button survives when it is a child. For
		// example, 4 children including the button destroys 3.
		int brojDece = facebookHolder.childCount;
		if (inviteScrollDugme.parent == facebookHolder) brojDece--; // dugme za invite (zadnje dete) ostaje
		for (int i = 0; i < brojDece; i++) {
			// Index 0 is taken each pass because DestroyImmediate detaches the child at once and
			// shifts the rest down.
			DestroyImmediate(facebookHolder.GetChild(0).gameObject);
		}
		GetComponent<KontrolaProtokaKrozEkrane> ().ProveriFacebookLogIn ();
	}

	/// <summary>
	/// The branches below only log the outcome. The data fetch depends on FB.IsLoggedIn alone, so a
	/// cancelled dialog while a session already exists still reloads the name, picture and friends.
	/// </summary>
	protected void HandleResult(IResult result) {
		if (result == null) {
			string logMessage = "Null Response\n";
			Debug.Log ("HandleResult: " + logMessage);
			return;
		}

		if (!string.IsNullOrEmpty(result.Error)) {
			string logResult = "Error - Check log for details";
			Debug.Log ("HandleResult: " + result.Error);
		}
		else if (result.Cancelled) {
			string logResult = "Cancelled - Check log for details";
			Debug.Log ("HandleResult: " + logResult);
		}
		else if (!string.IsNullOrEmpty(result.RawResult)) {
			string logResult = "Success - Check log for details";
			Debug.Log ("HandleResult: " + result.RawResult);
		}
		else {
			string logMessage = "Empty Response\n";
			Debug.Log ("HandleResult: " + logMessage);
		}

		Debug.Log("HandleResult: " + result.ToString());

		// Ako je server povratio da je se logovao
		if(FB.IsLoggedIn){


			// Only the presence of this key matters, and it is written once.
			if (!PlayerPrefs.HasKey ("logovaoSeNekadNaFacebook")) {
				PlayerPrefs.SetString ("logovaoSeNekadNaFacebook", "aaa");	
			}
			mojFBuserID = AccessToken.CurrentAccessToken.UserId;
			GetUserName ();
			GetPicture (mojFBuserID);
		}

		GetComponent<KontrolaProtokaKrozEkrane> ().ProveriFacebookLogIn ();
	}

	#endregion

	#region Notifikacije lajkova

	/// <summary>
	/// Sends an app request with a fixed message to the single friend id given.
	/// </summary>
	public void NotifikacijaLajka(string idPrijateljaLike){
		string message="Lajkovao sam ti karaktera";
		List<string> recepientsIDs=new List<string>();
		recepientsIDs.Add (idPrijateljaLike);
  
		FB.AppRequest (

			message, recepientsIDs, null, null, null, "DATA", "TITLE",
			result => {

				Debug.Log (result.RawResult);

			}
		);
	}
	#endregion

	#region InviteFriends

	public void InviteFriends() {

		// On a reply without an error, the InviteFriendsFacebook key is stored and the screen flow
		// is checked again.
		FB.Mobile.AppInvite (
			new Uri ("https://fb.me/YOUR_APP_LINK_ID"),
			new Uri ("https://images.example/invite/1024x500.jpg"),
			result => {
				Debug.Log (result.RawResult);
				if (string.IsNullOrEmpty (result.Error)) {
					
					PlayerPrefs.SetString ("InviteFriendsFacebook","sss");
					GetComponent<KontrolaProtokaKrozEkrane> ().ProveriFacebookLogIn ();
					Debug.Log("************ Uspesan invite friends ************" );	
				}
			}
		);



	}
	#endregion

	#region Poziv Pritelja U Igru
	public void GetAppRequests(){
		FB.API ("/me/apprequests", HttpMethod.GET, GetAppRequestsCallback);
	}

	/// <summary>
	/// Only logs the requests that belong to the matching app id and carry their own "data" field,
	/// and does not change any state.
	/// </summary>
	void GetAppRequestsCallback(IGraphResult result){
		Debug.Log ("GetAppRequestsCallback");
		if (result.Error != null) {
			Debug.LogError (result.Error);
			return;
		}

		Debug.Log (result.RawResult);

		// If the reply has no "data" key, the list stays empty and the loop does nothing.
		List<object> data = new List<object> ();
		object scoresh;
		if (result.ResultDictionary.TryGetValue ("data", out scoresh)) {
			data = (List<object>)scoresh;
		}

		foreach(object obj in data){
			var entry = (Dictionary<string,object>)obj;
			object applicationObj = entry ["application"];
			Dictionary<string, object> application = (Dictionary<string,object>)applicationObj;
			string appID = application ["id"].ToString();
			string neki = string.Empty;
			bool maliData=false;
			if(entry.ContainsKey("data")){
				maliData = true;
			}


			if (appID == "YOUR_FACEBOOK_APP_ID" && maliData == true) {
				object fromObj = entry ["from"];
				Dictionary<string,object> fromDictionary = (Dictionary<string,object>)fromObj;

				string idPrijatelja = fromDictionary  ["name"].ToString();
				Debug.Log ("Ime prijatelja koji ti je lajkovao: " + idPrijatelja);

				string idZahteva = entry ["id"].ToString ();
				Debug.Log ("idZahteva: " + idZahteva);
			}

		}
	}
	public void DeleteAppRequest(string idZaBrisanje){
		FB.API (idZaBrisanje, HttpMethod.DELETE, delegate(IGraphResult result) {
			// Success (result.Error == null) or fail (result.Error != null)
			Debug.Log(result.RawResult);
		});
	}
	#endregion

	#region Get User Info

	/// <summary>
	/// Two independent requests. The full name is stored under imenaPrijatelja plus the player's
	/// own id so the own row can show it, and the first name goes to SamoImeIgraca.
	/// </summary>
	void GetUserName(){
		FB.API ("/me?fields=name", HttpMethod.GET, GettingNameCallback);
		FB.API ("/me?fields=first_name", HttpMethod.GET, GettingNameCallbackSamoIme);
	}

	void GettingNameCallback(IGraphResult result){
		if (String.IsNullOrEmpty (result.Error)) {
			
			IDictionary dict = result.ResultDictionary as IDictionary;
			fbname = dict ["name"].ToString();
			PlayerPrefs.SetString ("imenaPrijatelja" + mojFBuserID.ToString(),fbname.ToString ());
			Debug.Log ("Ime korisnika je: " + fbname.ToString());
		}
	}

	void GettingNameCallbackSamoIme(IGraphResult result){
		if (String.IsNullOrEmpty (result.Error)) {

			IDictionary dict = result.ResultDictionary as IDictionary;
			fbname = dict ["first_name"].ToString();
			PlayerPrefs.SetString ("SamoImeIgraca",fbname.ToString ());
			Debug.Log ("Ime korisnika je: " + fbname.ToString());
		}
	}

	void GetPicture(string id){
		FB.API ("/" + id + "/picture", HttpMethod.GET, ProfilePhotoCallback);
	}

	/// <summary>
	/// The friends request starts only from here, so it needs a successful profile picture reply
	/// that includes a texture.
	/// </summary>
	void ProfilePhotoCallback(IGraphResult result){
		if (String.IsNullOrEmpty (result.Error)) {
			if (result.Texture != null) {

				Sprite sprite = new Sprite ();
				sprite = Sprite.Create (result.Texture, new Rect (0f, 0f, 50f, 50f), new Vector2(0f,0f), 1);
				GetScores();
			}
		}
	}

	public void GetScores(){



		FB.API ("/me/friends?limit(20)", HttpMethod.GET, GetScoresCallback);
	}



	/// <summary>
	/// Starts a new round: it clears the list, saves the player's own picture and id, and asks
	/// FirebaseSve for the player's id and then each friend's id.
	/// </summary>
	void GetScoresCallback(IGraphResult result) {

		Debug.Log ("GetScoresCallback");
		if (result.Error != null) {
			Debug.LogError (result.Error);
			return;
		}

		Debug.Log (result.RawResult);

		List<object> data = new List<object> ();
		object scoresh;
		if (result.ResultDictionary.TryGetValue ("data", out scoresh)) {
			data = (List<object>)scoresh;
		}

		// The list is cleared before any new request goes out, so the previous round's entries are
		// dropped.
		Konstante.listaSkorova.Clear ();

		brojacFBPrijatelja = 1;
		// PoceoBrojanje is called once per round, before any VratiSaFirebase call of that round.
		FirebaseSve.firebaseSve.PoceoBrojanje();
		FirebaseSve.firebaseSve.VratiSaFirebase(mojFBuserID.ToString());
		// Storing the player's own id under the same key pattern as friends lets the row builder
		// resolve the own row in the same way.
		PlayerPrefs.SetString ("idPrijatelja" + mojFBuserID.ToString(),mojFBuserID.ToString ());
		FB.API (mojFBuserID.ToString()+"/picture?width=120&height=120", HttpMethod.GET, delegate(IGraphResult pictureResult) {

			if (pictureResult.Error != null) {
				Debug.Log (pictureResult.RawResult);
			}
			else{
				byte[] bytes = pictureResult.Texture.EncodeToPNG ();
				var dir = Application.persistentDataPath + "/SlikeSaFacebooka/" +mojFBuserID.ToString() + ".png";
				System.IO.File.WriteAllBytes(dir, bytes);
			}

			});

		// A friend whose picture request fails gets no saved name or id and no FirebaseSve call
		// from this loop.
		foreach(object obj in data){

			var entry = (Dictionary<string,object>) obj;

			// Povlacimo iz entry skora za ovog prijatelja da bi po potrebi manipulisali
			// njegovim podacima (postavimo nekom od texta ili neceg drugog)
			var name = entry["name"].ToString();

			var userIdPrijatelja = entry ["id"].ToString ();

			Debug.Log (name.ToString () + " , " + userIdPrijatelja.ToString ());

			// name and userIdPrijatelja are declared inside the loop body, so each callback keeps
			// the values of its own friend.
			FB.API (userIdPrijatelja.ToString()+"/picture?width=120&height=120", HttpMethod.GET, delegate (IGraphResult pictureResult) {


				if (pictureResult.Error != null) {
					Debug.Log (pictureResult.RawResult);
				}
				else{
					byte[] bytes = pictureResult.Texture.EncodeToPNG ();
					var dir = Application.persistentDataPath + "/SlikeSaFacebooka/" +userIdPrijatelja.ToString() + ".png";
					System.IO.File.WriteAllBytes(dir, bytes);
					PlayerPrefs.SetString ("imenaPrijatelja" + userIdPrijatelja.ToString(),name.ToString ());
					PlayerPrefs.SetString ("idPrijatelja" + userIdPrijatelja.ToString(),userIdPrijatelja.ToString ());



					brojacFBPrijatelja = brojacFBPrijatelja+1;
					FirebaseSve.firebaseSve.VratiSaFirebase(userIdPrijatelja.ToString());
				}

			});

		}


	}

	/// <summary>
	/// Appends without checking for duplicates, so the same id sent twice makes two rows.
	/// </summary>
	public void NapuniListu(string id,string data,string likes,string dislikes,string level){

		Konstante.PodaciSaFirebase ps = new Konstante.PodaciSaFirebase ();
		ps.id = id;
		ps.data = data;
		ps.likes = likes;
		ps.dislikes = dislikes;
		ps.level = level;

		Konstante.listaSkorova.Add (ps);
	}

	#endregion

	#region FB Skorovi-Slike-Podaci

	/// <summary>
	/// The id is refreshed from the current token before sending. Nothing is sent when not logged
	/// in.
	/// </summary>
	public void PosaljiNaFirebaseDresspUpPodatke(string arg){
		Debug.Log ("PosaljiNaFirebaseDresspUpPodatke: " + arg);
		if (FB.IsLoggedIn) {
			mojFBuserID = AccessToken.CurrentAccessToken.UserId;
			FirebaseSve.firebaseSve.PosaljiNaFirebase (mojFBuserID, arg);
		}

	}

	/// <summary>
	/// Rebuilds the panel from Konstante.listaSkorova in list order. Prefab children used: 0 is the
	/// button (renamed with the id), 1/0 is the name, 2/0 is the picture and 4/1 is the level.
	/// </summary>
	public void PodesiPoljaZaPrikazPrijatelja(){

		// Detaching the button first keeps it out of the destroy loop, so after the loop the
		// children are exactly the new rows.
		inviteScrollDugme.parent = null; // dugme za invite se ne brise, vraca se na kraj liste
		int brojDece = facebookHolder.childCount;
		for (int i = 0; i < brojDece; i++) {
			DestroyImmediate(facebookHolder.GetChild(0).gameObject);
		}

		for (int i = 0; i < Konstante.listaSkorova.Count;i++) {

			GameObject go = Instantiate (Resources.Load ("FacebookPolje/FacebookAvatar") as GameObject);
			// Row i becomes child i, which the level loop below depends on.
			go.transform.parent =  facebookHolder;

			go.GetComponent<RectTransform> ().localScale = Vector3.one;
			// An id with no saved name shows an empty label.
			var name = PlayerPrefs.GetString ("imenaPrijatelja" + Konstante.listaSkorova[i].id.ToString(), string.Empty);
			go.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = name.ToString ();

			var id = PlayerPrefs.GetString ("idPrijatelja" + Konstante.listaSkorova[i].id.ToString(), string.Empty);
			go.transform.GetChild (0).gameObject.name = "DugmeFacebook" + id.ToString ();

			Image picture = go.transform.GetChild (2).GetChild (0).GetComponent<Image> ();
			byte[] bytes;
			var dir = Application.persistentDataPath + "/SlikeSaFacebooka/" +Konstante.listaSkorova[i].id.ToString() + ".png";
			// Without a saved file, the Image keeps whatever state the prefab gives it.
			if(System.IO.File.Exists(dir)){
				bytes = System.IO.File.ReadAllBytes (dir);
				// LoadImage resizes the texture to the PNG's own size. The sprite rect assumes the
				// 120x120 size that was requested.
				Texture2D pic = new Texture2D (120, 120);
				pic.LoadImage (bytes);
				picture.sprite = Sprite.Create (pic, new Rect (0f, 0f, 120, 120f), new Vector2 (0f, 0f));
				picture.enabled = true;
			}
		}

		for (int i = 0; i < Konstante.listaSkorova.Count; i++) {

			if (Konstante.listaSkorova [i].id != mojFBuserID) {
				var mojFbId = facebookHolder.GetChild (i).GetChild (0).gameObject.name;
				// The 13 characters removed are the "DugmeFacebook" prefix, so
				// "DugmeFacebook12345" gives "12345". A missing saved id leaves "", which
				// VratiLevelPrijatelja answers with "1".
				mojFbId = mojFbId.Substring (13);
				facebookHolder.GetChild (i).GetChild (4).GetChild (1).GetComponent<Text> ().text = VratiLevelPrijatelja (mojFbId).ToString();
			}
			else {
				// The player's own row shows Konstante.level rather than the value in the list.
				facebookHolder.GetChild (i).GetChild (4).GetChild (1).GetComponent<Text> ().text = Konstante.level.ToString ();
				mojBrojLevelaFBText = facebookHolder.GetChild (i).GetChild (4).GetChild (1).GetComponent<Text> ();
			}
		}

		inviteScrollDugme.parent = null;
		// Re-parenting appends the button after every new row.
		inviteScrollDugme.parent = facebookHolder;
	}

	public void PodesiLevelePrijatelja(){
		Debug.Log ("Lista Skorova: " + Konstante.listaSkorova.Count);
		Debug.Log ("facebookHolder: " + facebookHolder.childCount);
		PodesiPoljaZaPrikazPrijatelja ();
	}

	/// <summary>
	/// The first matching entry wins. An unknown id gives "1".
	/// </summary>
	public string VratiLevelPrijatelja(string fbId){
		for (int i = 0; i < Konstante.listaSkorova.Count; i++) {
			if (fbId == Konstante.listaSkorova [i].id) {
				return Konstante.listaSkorova [i].level;
			}
		}
		return "1";
	}

	/// <summary>
	/// Returns "NAME" when the id is not in the list.
	/// </summary>
	public string VratiImePrijatelja(string fbId){
		for (int i = 0; i < Konstante.listaSkorova.Count; i++) {
			if (fbId == Konstante.listaSkorova [i].id) {
				return PlayerPrefs.GetString ("imenaPrijatelja" + Konstante.listaSkorova[i].id.ToString());
			}
		}
		return "NAME";
	}

	public void VratiSamoImeIgraca(){

	}

	/// <summary>
	/// Uses only the first entry with this id and does nothing if none matches.
	/// </summary>
	public void PodesiStanjeModelaZaFbId(string id){
		for (int i = 0; i < Konstante.listaSkorova.Count; i++) {
			if (Konstante.listaSkorova [i].id == id) {
				Dekodiranje (Konstante.listaSkorova [i].data);
				PodesiLajkovePrijatelja (Konstante.listaSkorova [i].likes, Konstante.listaSkorova [i].dislikes);
				break;
			}
		}
	}

	/// <summary>
	/// Expects at least six '#'-separated integers, in this order: eyes, fur, costume, outfit,
	/// glasses, hats/hair. For example, "2#0#1#3#0#4" applies costume 1 last, after the rest. Fewer
	/// fields throw IndexOutOfRangeException, and a non-number throws FormatException.
	/// </summary>
	void Dekodiranje(string arg){
		Debug.Log("Dekodiranje sa Firebase: " + arg);
		string[] stringSeparators = new string[] {"#"};
		var result = arg.Split (stringSeparators, StringSplitOptions.None);

		logicDressUp.DisableAllEllements ();
		PodesiOci (int.Parse(result[0]));
		PodesiKrzna (int.Parse(result[1]));
		PodesiOutFite (int.Parse(result[3]));
		PodesiNaocare(int.Parse(result[4]));
		PodesiKapeiKose (int.Parse(result[5]));

		PodesiKostime (int.Parse(result[2]));
	}

	void PodesiLajkovePrijatelja(string likes, string dislikes){
		Debug.Log ("PodesiLajkovePrijatelja: " + likes + "____" + dislikes);
		brojLajkovaText.text = likes;
		brojDislajkovaText.text = dislikes;
	}



	/// <summary>
	/// When the shown model is the player's own, the value comes from the local characterActive0
	/// PlayerPrefs value instead of the downloaded one. The slot numbers 0–5 in the sibling methods
	/// match the field positions in Dekodiranje.
	/// </summary>
	void PodesiOci(int arg){

		if (mojFBuserID == Konstante.idPrikazanogPrijatelja) {
			Debug.Log ("Ja sam");
			var brojOcijuu = PlayerPrefs.GetInt("characterActive"+0.ToString(),0);

			logicDressUp.PodesiOci (brojOcijuu);
		} else {
			logicDressUp.PodesiOci (arg);
		}
	}

	void PodesiKrzna(int arg){
		if (mojFBuserID == Konstante.idPrikazanogPrijatelja) {
			var brojOcijuu = PlayerPrefs.GetInt("characterActive"+1.ToString(),0);

			logicDressUp.PodesiKrzna (brojOcijuu);
		} else {
			logicDressUp.PodesiKrzna (arg);
		}
	}

	void PodesiNaocare(int arg){
		if (mojFBuserID == Konstante.idPrikazanogPrijatelja) {
			var brojOcijuu = PlayerPrefs.GetInt("characterActive"+4.ToString(),0);
			logicDressUp.PodesiNaocare (brojOcijuu);
		} else {
			logicDressUp.PodesiNaocare (arg);
		}
	}

	void PodesiKostime(int arg){
		if (mojFBuserID == Konstante.idPrikazanogPrijatelja) {
			var brojOcijuu = PlayerPrefs.GetInt("characterActive"+2.ToString(),0);

			logicDressUp.PodesiKostime (brojOcijuu);
		} else {
			logicDressUp.PodesiKostime (arg);
		}
	}

	/// <summary>
	/// Slot 5 feeds logicDressUp.PodesiKose.
	/// </summary>
	void PodesiKapeiKose(int arg){
		if (mojFBuserID == Konstante.idPrikazanogPrijatelja) {
			var brojOcijuu = PlayerPrefs.GetInt("characterActive"+5.ToString(),0);

			logicDressUp.PodesiKose (brojOcijuu);
		} else {
			logicDressUp.PodesiKose (arg);
		}
	}

	void PodesiOutFite(int arg){
		if (mojFBuserID == Konstante.idPrikazanogPrijatelja) {
			var brojOcijuu = PlayerPrefs.GetInt("characterActive"+3.ToString(),0);

			logicDressUp.PodesiOutFite (brojOcijuu);
		} else {
			logicDressUp.PodesiOutFite (arg);
		}
	}

	#endregion

	public bool DaLiSamLogovanNaFacebook(){
		
		return FB.IsLoggedIn;
	}

}
