/*
 * Checks the Facebook features against a preset signed-in user and reads written data back from
 * the database's JSON file. It covers logging in, the friends list, liking, disliking and
 * collecting coins from a friend's pet, invites and logging out. It also checks publishing the
 * dressed pet on the first dress-up exit, and the three rating dialogs with feedback stored in the
 * database. Facebook() seeds the user and one friend, then builds the main scene with the Firebase
 * and Facebook components before each test's extras. Baza walks a slash-separated path through the
 * file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Facebook.Unity;
using Firebase.Database;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Facebook (through the sign-in stand-in), the friends' data in the Firebase replacement, and the rate dialogs.</summary>
public class FacebookTest : GlavnaScena
{
	FacebookSve fb;

	/// <summary>
	/// Parses the file fresh on every call, so it sees writes made since the last read. A missing
	/// key along the path makes the rest of the walk yield null through ?. instead of throwing. For
	/// example, "users/fbId22/likes" takes three steps.
	/// </summary>
	JsonNode Baza(string put)
	{
		JsonNode n = JsonNode.Parse(File.ReadAllText(Path.Combine(folder, "firebase_database.json")));
		foreach (string k in put.Split('/')) n = n?[k];
		return n;
	}

	/// <summary>Ana (id 11) signs in through the stand-in; her friend Mika (22) plays too.</summary>
	void Facebook(Action ostalo = null)
	{
		// Friends are keyed by Facebook id, so Mika is id 22 and has a database record under
		// users/fbId22.
		FB.StandIn.LoggedInUserId = "11";
		FB.StandIn.UserName = "Ana Petrovic";
		FB.StandIn.Friends["22"] = "Mika";
		Glavna(() =>
		{
			Sa<FirebaseSve>(Go("FirebaseSve"));
			DressUp();
			fb = Sa<FacebookSve>(tok.gameObject);
			ostalo?.Invoke();
		});
	}

	[Fact]
	public void PrijavaPrijateljiLajkoviNovciciPozivIOdjava()
	{
		// Mika's record is written before the scene exists: level 7, 3 likes and 1 dislike, which
		// the list and the pet screen then show.
		FirebaseDatabase.DefaultInstance.GetReference("users/fbId22").SetRawJsonValueAsync("{\"data\":\"1#1#0#1#1#1\",\"likes\":\"3\",\"dislikes\":\"1\",\"level\":\"7\"}");
		FacebookEkranPrikazPrijatelja prijatelj = null;
		Facebook(() =>
		{
			dijalozi[18].name = "18.FaceLogIn";
			Sa<FaceLogInDijalog>(dijalozi[18]);
			Dugme("LogInButton", dijalozi[18].transform);
			tok.faceEkran = Sa<FacebookEkran>(Go("FacebookEkran"));
			Dugme("DugmeInvite", tok.faceEkran.transform);
			prijatelj = Sa<FacebookEkranPrikazPrijatelja>(ekrani[16]);
			// The pet screen shares FacebookSve's like and dislike labels, so the later check on
			// fb's label also covers the pet screen.
			prijatelj.brojLajkovaText = fb.brojLajkovaText;
			prijatelj.brojDislajkovaText = fb.brojDislajkovaText;
			prijatelj.slikaPrikazanog.AddComponent<SpriteRenderer>();
			foreach (string d in new[] { "LikeDugme", "DislikeDugme", "PokupiNovciceDugme" }) Dugme(d, ekrani[16].transform);
		});
		Assert.True(tok.facebookLogInDugmici[0].activeSelf);

		tok.UpaliFacebookLogInDijalog();
		Tapni("LogInButton");
		Assert.Equal("Ana Petrovic", PlayerPrefs.GetString("imenaPrijatelja11"));
		Assert.Equal(110, Konstante.brojDijamanata);
		Assert.Equal(Konstante.level.ToString(), (string)Baza("users/fbId11/level"));
		Assert.False(tok.facebookLogInDugmici[0].activeSelf);
		Assert.True(tok.facebookLogInDugmici[1].activeSelf && tok.facebookLogInDugmici[2].activeSelf);
		// the friends list: Ana and Mika, with the level the replacement holds, then the invite button
		Transform lista = fb.facebookHolder;
		// Each list entry holds the name text at child 1/0 and the level text at child 4/1. Ana
		// comes first, Mika second, and the invite button sits last at index 2.
		Assert.Equal(new[] { "Ana Petrovic", "Mika" }, Enumerable.Range(0, 2).Select(i => lista.GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text));
		Assert.Equal("7", lista.GetChild(1).GetChild(4).GetChild(1).GetComponent<Text>().text);
		Assert.Same(fb.inviteScrollDugme, lista.GetChild(2));
		Assert.True(fb.inviteScrollDugme != null);

		// Mika's pet: like once, no dislike after it, coins once
		tok.UpaliFacebookEkran();
		lista.GetChild(1).GetChild(0).position = new Vector3(-2, 3, 0);
		Tapni("DugmeFacebook22");
		Assert.True(ekrani[16].activeSelf);
		Assert.Equal("Mika", prijatelj.imePrikazanog.text);
		Assert.Equal("7", prijatelj.levelPrikazanog.text);
		Assert.NotNull(prijatelj.slikaPrikazanog.GetComponent<SpriteRenderer>().sprite);
		// The like raises the count from 3 to 4. The dislike tapped right after is refused, so
		// dislikes stay at 1 in the database.
		Tapni("LikeDugme");
		Tapni("DislikeDugme");
		Assert.Equal("4", fb.brojLajkovaText.text);
		Assert.Equal("4", (string)Baza("users/fbId22/likes"));
		Assert.Equal("1", (string)Baza("users/fbId22/dislikes"));
		// Collecting must bring the coin total into the range 10005 to 10014, open dialog 4 and
		// hide the coins to collect.
		Tapni("PokupiNovciceDugme");
		Assert.InRange(Konstante.brojKoina, 10005, 10014);
		Assert.True(dijalozi[4].activeSelf);
		Assert.False(prijatelj.novciciZaSakupljanje.activeSelf);
		// a day later both are open again
		foreach (string k in new[] { "vremeZadnjeLajka22", "vremeZadnjegUzimanjaNovcica22" }) PlayerPrefs.SetString(k, DateTime.Now.AddHours(-24).ToBinary().ToString());
		tok.UpaliPrethodnuSobu();
		tok.UpaliFacebookEkranPrikazModela();
		Assert.True(prijatelj.novciciZaSakupljanje.activeSelf);
		Tapni("DislikeDugme");
		Assert.Equal("2", (string)Baza("users/fbId22/dislikes"));

		// invites: the stand-in shows no dialog, so nothing is recorded
		tok.UpaliFacebookEkran();
		Tapni("DugmeInvite");
		Assert.Contains(Debug.Log_, l => l.StartsWith("FB.Mobile.AppInvite"));
		Assert.False(PlayerPrefs.HasKey("InviteFriendsFacebook"));

		// logging out (in the settings) empties the list but for the invite button
		fb.CallFBLogout();
		Assert.Equal(1, lista.childCount);
		Assert.True(lista.GetChild(0) == fb.inviteScrollDugme);
		Assert.True(tok.facebookLogInDugmici[0].activeSelf);
		Assert.False(tok.facebookLogInDugmici[1].activeSelf || tok.facebookLogInDugmici[2].activeSelf || tok.dressFaceDugme.activeSelf);
	}

	[Fact]
	public void PrviIzlazakIzDressUpSobeObjavljujeOdecuPrijavljenog()
	{
		Facebook();
		Host.Do(fb.CallFBLogin); // as the settings' log-in button: Firebase's continuations run in place
		tok.UpaliDressUpSobu();
		// Choosing eyes and confirming makes the first #-separated slot 1 and the next five 0,
		// with the current level as the last field.
		Tapni("btn_Oci");
		Tapni("SelectButtons");
		Tapni("btnExit");
		Assert.False(sobe[10].activeSelf);
		string odeca = "1#0#0#0#0#0#" + Konstante.level;
		Assert.Equal(odeca, (string)Baza("users/fbId11/data"));
		// later exits in the session publish nothing more
		tok.UpaliDressUpSobu();
		Tapni("btn_Krzna");
		Tapni("SelectButtons");
		Tapni("btnExit");
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive1"));
		Assert.Equal(odeca, (string)Baza("users/fbId11/data"));
	}

	[Fact]
	public void PetZvezdicaTraziOcenuAManjeOtvaraUtisakKojiSeCuvaUBazi()
	{
		Rate1Dijalog pitanje = null;
		Rate2Dijalog zvezdice = null;
		Rate3Dijalog utisak = null;
		Glavna(() =>
		{
			Sa<FirebaseSve>(Go("FirebaseSve"));
			pitanje = Sa<Rate1Dijalog>(dijalozi[34]);
			zvezdice = Sa<Rate2Dijalog>(dijalozi[35]);
			utisak = Sa<Rate3Dijalog>(dijalozi[36]);
			Dugme("YesDugme", dijalozi[34].transform);
			Dugme("5Stars_Button", dijalozi[35].transform);
			Dugme("4OrLess_Button", dijalozi[35].transform);
			Dugme("Send_button", dijalozi[36].transform);
		});
		tok.UpaliRate1Dijalog();
		// Line breaks are replaced by spaces, so the check ignores how the text was wrapped.
		Assert.Equal("Do you enjoy this game? Please rate us!", pitanje.textIgre.text.Replace('\n', ' '));
		Tapni("YesDugme");
		Assert.Equal("Emma would love a 5-star rating!", zvezdice.textIgre.text.Replace('\n', ' '));
		// Five stars records the RateUS native call with the Engleski language and leaves no
		// dialog active.
		Tapni("5Stars_Button");
		Assert.Contains("RazneFunkcije(RateUS, Engleski)", AndroidJavaObject.Calls);
		Assert.DoesNotContain(dijalozi, d => d.activeSelf);

		// Four stars or fewer opens feedback dialog 36. Send closes every dialog and writes the
		// typed text under rate_feedback.
		tok.UpaliRate2Dijalog();
		Tapni("4OrLess_Button");
		Assert.True(dijalozi[36].activeSelf);
		utisak.inputField.text = "More food please";
		Tapni("Send_button");
		Assert.DoesNotContain(dijalozi, d => d.activeSelf);
		// Single() requires rate_feedback to hold exactly one child, whatever its key, so only one
		// feedback entry may have been written.
		JsonNode poslat = ((JsonObject)Baza("rate_feedback")).Single().Value;
		Assert.Equal("More food please", (string)poslat["userRateText"]);
		Assert.Equal("Engleski", (string)poslat["userLanguage"]);
		Assert.Equal(SystemInfo.deviceModel, (string)poslat["userDeviceModel"]);
	}
}
