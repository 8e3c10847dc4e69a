/*
 * Wraps Play Games calls for sign-in, leaderboards, achievements and a single cloud save slot
 * named by imeSnimka. Every cloud read or write goes through OtvoriSnimak, which opens that slot
 * and passes its metadata on only on success. Any failure along the way ends in NijeDostupanClaud,
 * which hides the loader and asks KontrolaProtokaKrozEkrane to report the problem. Results reach
 * the scene only as messages through Posalji.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Google Play (objekat "GooglePlay"): prijava, rang liste mini igrica, dostignuca misija i snimanje/ucitavanje igre u oblaku.
/// Odgovara porukama objektima scene: "Komunikacija" (SaveLoadControll), "KontrolaProtokaKrozEkrane" (dijalozi o snimanju),
/// "17.SaveLoadDijalog" (loader) i "Drawer" (SettingsScreenController).
/// </summary>
public class GPlaySkripta : MonoBehaviour
{
	private const string imeSnimka = "SaveGame";

	public void LogujSe(bool snimiPosle)
	{
		// With snimiPosle, a successful sign-in goes straight on to a cloud save, and a failed one
		// takes the cloud-unavailable path instead.
		PlayGamesPlatform.Instance.Authenticate((uspeh) =>
		{
			Konstante.prijavljenNaGoogle = uspeh;
			Posalji("Drawer", "ProverioGoogle", uspeh ? "logovan" : "nijeLogovan");
			if(snimiPosle)
			{
				if(uspeh)
				{
					_SaveToCloud();
				}
				else
				{
					NijeDostupanClaud();
				}
			}
		});
	}

	// SaveLoadDijalog odmah posle ovoga cita Konstante.imaSaveGame
	public void SettingsProvera()
	{
		Konstante.prijavljenNaGoogle = PlayGamesPlatform.Instance.IsAuthenticated();
		Posalji("Drawer", "ProverioGoogle", Konstante.prijavljenNaGoogle ? "logovan" : "nijeLogovan");
		if(!Konstante.prijavljenNaGoogle)
		{
			return;
		}

		OtvoriSnimak((snimak) => PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(snimak, (status, podaci) =>
		{
			// A successful read of zero bytes counts as no save, the same as a failed read.
			Konstante.imaSaveGame = status == SavedGameRequestStatus.Success && podaci.Length > 0;
			Posalji("Drawer", "ImaSaveove", Konstante.imaSaveGame);
		}));
	}

	public void _SaveToCloud()
	{
		OtvoriSnimak((snimak) =>
		{
			byte[] podaci = GameObject.Find("Komunikacija").GetComponent<SaveLoadControll>().GetPlayerData();

			PlayGamesPlatform.Instance.SavedGame.CommitUpdate(snimak, new SavedGameMetadataUpdate(), podaci, (status, s) =>
			{
				// The loader is hidden before the status is checked, so it goes away on both
				// success and failure.
				Posalji("17.SaveLoadDijalog", "SkloniLoader", null);
				if(status == SavedGameRequestStatus.Success)
				{
					Konstante.imaSaveGame = true;
					Posalji("Drawer", "ImaSaveove", true);
					Posalji("KontrolaProtokaKrozEkrane", "UspesnoSnimljenoNaClaud", null);
				}
				else
				{
					Posalji("KontrolaProtokaKrozEkrane", "GreskaUSnimanjuNaClaud", null);
				}
			});
		});
	}

	public void _LoadFromCloud()
	{
		OtvoriSnimak((snimak) => PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(snimak, (status, podaci) =>
		{
			// Empty data is treated like a failed read, so SetPlayerData only ever gets a
			// non-empty array.
			if(status == SavedGameRequestStatus.Success && podaci.Length > 0)
			{
				GameObject.Find("Komunikacija").GetComponent<SaveLoadControll>().SetPlayerData(podaci);
			}
			else
			{
				NijeDostupanClaud();
			}
		}));
	}

	private void OtvoriSnimak(Action<ISavedGameMetadata> dalje)
	{
		// When the slot holds conflicting versions, the one with the longest playtime is kept.
		PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(imeSnimka, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, (status, snimak) =>
		{
			if(status == SavedGameRequestStatus.Success)
			{
				dalje(snimak);
			}
			else
			{
				NijeDostupanClaud();
			}
		});
	}

	private void NijeDostupanClaud()
	{
		Posalji("17.SaveLoadDijalog", "SkloniLoader", null);
		Posalji("KontrolaProtokaKrozEkrane", "ProveriNetIliClaud", null);
	}

	// Rang liste: 0 Connect, 1 Draw Lines, 2 Watch Out, 3 Majmuni, 4 Tap The Color
	public void PublishScore(int kojaLista, int poeni)
	{
		// Ids are built from the index, so list 2 reports to "leaderboard_2"; the result callback
		// is ignored.
		PlayGamesPlatform.Instance.ReportScore(poeni, "leaderboard_" + kojaLista, (uspeh) => { });
	}

	public void ShowLeaderBoard(int kojaLista)
	{
		if(PlayGamesPlatform.Instance.IsAuthenticated())
		{
			PlayGamesPlatform.Instance.ShowLeaderboardUI("leaderboard_" + kojaLista);
			return;
		}

		// When not signed in, it signs in first and shows the board only on success; unlike
		// LogujSe, Drawer is not told the result.
		PlayGamesPlatform.Instance.Authenticate((uspeh) =>
		{
			Konstante.prijavljenNaGoogle = uspeh;
			if(uspeh)
			{
				PlayGamesPlatform.Instance.ShowLeaderboardUI("leaderboard_" + kojaLista);
			}
		});
	}

	public void OtkljucajAch(int koji)
	{
		PlayGamesPlatform.Instance.ReportProgress("achievement_" + koji, 100.0, (uspeh) => { });
	}

	public void PodesiProgress(int koliko, int koji)
	{
		PlayGamesPlatform.Instance.IncrementAchievement("achievement_" + koji, koliko, (uspeh) => { });
	}

	private void Posalji(string imeObjekta, string poruka, object vrednost)
	{
		if(GameObject.Find(imeObjekta) != null)
		{
			// DontRequireReceiver lets the message pass silently when nothing on the object
			// handles it.
			GameObject.Find(imeObjekta).SendMessage(poruka, vrednost, SendMessageOptions.DontRequireReceiver);
		}
	}
}
