/*
 * Tracks mission progress for a list of missions configured in the Inspector and saves it in
 * PlayerPrefs. Game code reports progress through IspunjenZadatak with a mission enum value. That
 * value is mapped to a list index, and progress is counted under the mission's ime_zadatka key
 * only while the mission is active. When the target is reached, a "zadatak"+index key marks the
 * mission done and the mission UI is notified. Each report also goes to IspunjenAchivement, which
 * forwards selected missions to a GPlaySkripta component on a GooglePlay object, while
 * ResetujSveMisije and PodesiAktivnuMisiju choose which missions count and VratiElementeMisije3
 * reads saved progress for display.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Malee;




public class MisijeGlavnaKontrola : MonoBehaviour
{

    //staticka promenljiva

    public static MisijeGlavnaKontrola kontrolaMisija;


    /// <summary>
    /// Reorderable (Malee) shows the list as a draggable array in the Inspector. Completion is
    /// saved under "zadatak" plus the list index, so moving entries changes which saved completion
    /// belongs to which mission.
    /// </summary>
    [Reorderable]
    public ZadaciFinalno spisakZadataka;

//genericka klasa

    [Serializable]
    public class Zadaci{
        /// <summary>
        /// Used as the PlayerPrefs key for the progress counter and, with a sub-task number
        /// appended, for per-sub-task flags; two entries with the same name share one counter.
        /// </summary>
        public string ime_zadatka;

        /// <summary>
        /// Matched by indeksMisije against the enum value passed to IspunjenZadatak; the first
        /// matching entry wins.
        /// </summary>
        public imeZadatka idZadatka;

        /// <summary>
        /// Copied into ElementiMisije.xmlBroj by VratiElementeMisije3.
        /// </summary>
        public int xmlBrojZaImeMisije;

        /// <summary>
        /// IspunjenZadatak checks the three flags in the order viseRazlicitihZadataka,
        /// viseIstihZadataka, samoJedanZadatak, and the first one that applies decides how progress
        /// is counted; an active entry with none set records nothing.
        /// </summary>
        public bool samoJedanZadatak;
        /// <summary>
        /// Counts every report, adding kolicina to the stored total up to
        /// brojMisijaKojeTrebaIzvrsiti.
        /// </summary>
        public bool viseIstihZadataka;
        /// <summary>
        /// Counts a report only once per sub-task number kojiZad, using a flag key
        /// ime_zadatka+kojiZad that, once written, blocks further counting for that sub-task.
        /// </summary>
        public bool viseRazlicitihZadataka;

        /// <summary>
        /// Target for the counted modes; stored totals are clamped to it, and reaching it marks the
        /// mission done.
        /// </summary>
        public int brojMisijaKojeTrebaIzvrsiti;

        /// <summary>
        /// Copied to ElementiMisije together with kolicinaNagrade, which becomes brojNovcica there.
        /// </summary>
        public tipNagradeZaMisije tipNagrade;
        public int kolicinaNagrade;

        /// <summary>
        /// Only missions with this set to true have their progress stored; inactive missions still
        /// forward achievements.
        /// </summary>
        public bool aktivnaMisija = false;


    }
//ReorderableArray_ – this is the backing field of the list, when working with derived class you need to create a class which inherits from that abstract field.
[Serializable] public class ZadaciFinalno : ReorderableArray<Zadaci> { }



/// <summary>
/// Missions are found by comparing idZadatka, not by the enum's numeric value, so the list order
/// does not have to follow this enum.
/// </summary>
public enum imeZadatka{
	Mission0_Go_through_the_tutorial,
	Mission1_Earn_20_coins_in_Draw_lines_game,
	Mission2_Win_20_coins_by_playing_Tic_Tac_Toe,
	Mission3_Level_up_3_times,
	Mission4_Match_10_fruits_at_once_in_the_game_Juicy_Splash,
	Mission5_Play_Clash_of_Pets_game_10_times,
	Mission6_Cuddle_with_your_pet_for_10_seconds,
	Mission7_Catch_30_cakes_in_a_row_in_Catch_the_Cake_game,
	Mission8_Reach_round_4_in_the_Color_Switch_game,
	Mission9_Make_your_pet_repeat_what_you_say_10_times,
	Mission10_Earn_50_coins_by_playing_the_Juicy_Splash_game,
	Mission11_Keep_yourself_busy_Earn_50_coins_in_Draw_lines_game,
	Mission12_Earn_100_coins_in_Catch_the_Cake_game,
	Mission13_Level_up_5_times,
	Mission14_Win_5_times_in_a_row_in__Tic_Tac_Toe_game_in_easy_mode,
	Mission15_Earn_3_stars_in_the_game_Juicy_Splash_5_times,
	Mission16_Win_30_coins_in_Clash_of_Pets_game,
	Mission17_Catch_50_cakes_in_Catch_the_Cake_game,
	Mission18_Reach_round_8_in_Color_Switch,
	Mission19_Level_up_5_times_in_a_row_in_the_Juicy_Splash_game,
	Mission20_Its_time_for_some_brain_exercise_Earn_70_coins_in_the_game_Draw_lines,
	Mission21_Make_your_pet_repeat_what_you_say_5_times,
	Mission22_Earn_70_coins_by_playing_the_game_Juicy_Splash,
	Mission23_Cuddle_your_pet_for_5_seconds,
	Mission24_Win_10_times_in_a_row_in__Tic_Tac_Toe_game_in_easy_mode,
	Mission25_Play_Catch_the_Cake_game_10_times,
	Mission26_Reach_a_score_of_4000_in_the_game_Juicy_Splash,
	Mission27_Win_70_coins_in_Color_Switch_game,
	Mission28_Play_the_game_Draw_lines_5_times,
	Mission29_Use_each_potion_once,
	Mission30_Play_the_Juicy_Splash_game_5_times,
	Mission31_Win_5_times_in_the_game_Tic_Tac_Toe_in_medium_mode,
	Mission32_Earn_100_coins_in_Draw_lines_game,
	_Can_you_do_it,
	Mission33_Reach_a_score_of_5000_in_the_game_Juicy_Splash,
	Mission34_Change_all_the_furniture_in_the_living_room_once,
	Mission35_Play_the_game_Tic_tac_Toe_5_times_today,
	Mission36_Match_5_fruits_at_once_in_a_game_the_Juicy_Splash_game,
	Mission37_Play_Clash_of_Pets_game_20_times,
	Mission38_Play_the_game_Draw_lines_10_times,
	Mission39_Win_10_times_in_the_game_Tic_Tac_Toe_in_medium_mode,
	Mission40_Win_150_coins_in_Color_Switch_game,
	Mission41_Play_Catch_the_Cake_game_20_times,
	Mission42_Win_80_coins_in_Clash_of_Pets_game,
	Mission43_Complete_the_level_with_3_more_moves_left_in_the_Juicy_splash_game,
	Mission44_Show_us_what_youve_got_Complete_5_rounds_in_a_row_in_the_game_Draw_lines,
	Mission45_Challenge_yourself_today_and_play_Tic_Tac_Toe_10_times,
	Mission46_Take_a_picture_of_your_pet_in_5_different_outfits,
	Mission47_Complete_level_with_5_more_moves_left_in_the_Juicy_splash_game,
	Mission48_Win_150_coins_in_Clash_of_Pets_game,
	Mission49_Catch_100_cakes_in_a_row_in_Catch_the_Cake_game,
	Mission50_How_fast_are_you_Play_the_game_Color_Switch_10_times_today_and_see_for_yourself,
	Mission51_Have_3_victories_in_the_game_Tic_Tac_Toe_in_hard_mode,
	Mission52_Earn_coins_and_get_your_pet_something_nice_Play_the_game_Draw_lines_15_times,
	Mission53_Take_a_picture_of_your_pet_in_10_different_outfits,
	Mission54_Earn_200_coins_in_Catch_the_Cake_game,
	Mission55_Level_up_10_times_in_a_row_in_the_game_Juicy_Splash,
	Mission56_Win_200_coins_in_Color_Switch_game,
	Mission57_Pet_your_little_monster_5_times_today,
	Mission58_Play_the_Juicy_Splash_game_10_times,
	Mission59_Are_you_up_for_the_challenge_Complete_10_rounds_in_a_row_in_the_game_Draw_lines,
	Mission60_Catch_150_cakes_in_a_row_in_Catch_the_Cake_game,
	Mission61_Take_a_picture_of_your_pet_in_every_room,
	Mission62_Reach_a_score_of_7000_in_the_game_Juicy_Splash,
	Mission63_Improve_your_speed_and_coordination_by_playing_the_game_Color_Switch_20_times_today,
	Mission64_Complete_15_rounds_in_a_row_in_the_game_Draw_lines,
	Mission65_Earn_coins_and_get_your_pet_something_pretty_by_playing_the_game_Tic_Tac_Toe_15_times_today,
	Mission66_Reach_a_score_of_10_000_in_the_game_Juicy_Splash,
	Mission67_Change_the_way_your_kitchen_looks_at_least_once,
	Mission68_Cuddle_your_pet_10_times_today,
	Mission69_Play_the_Juicy_Splash_game_20_times,
	Mission70_Complete_20_rounds_in_a_row_in_the_game_Draw_lines,
	Mission71_Have_7_victories_in_the_game_Tic_Tac_Toe_in_hard_mode,
	Mission72_Earn_100_coins_by_playing_the_game_Juicy_Splash,
	Mission73_Change_all_the_furniture_in_the_bedroom_at_least_once,
	Mission74_Match_15_fruits_at_once_in_the_game_Juicy_Splash,
	Mission75_Keep_yourself_busy_and_play_Tic_tac_Toe_20_times_today,
	Mission76_Complete_30_rounds_in_a_row_in_the_game_Draw_Lines,
	Mission77_Reach_a_score_of_12_000_in_the_game_Juicy_Splash,
	Mission78_Change_the_way_your_bathroom_looks_at_least_once,
	Mission79_Win_50_coins_by_playing_Tic_Tac_Toe,
	Mission80_Reach_a_score_of_14_000_in_the_game_Juicy_Splash,
	Mission81_Complete_40_rounds_in_a_row_in_the_game_Draw_Lines
}


/// <summary>
/// PodesiNagradu in PodesiDugmeZaMisije switches on icons for Dijamanti and Kesice only; Novcici
/// activates none of them.
/// </summary>
public enum tipNagradeZaMisije{
	Dijamanti,
	Novcici,
	Kesice
}

/// <summary>
/// Linear search for the first entry whose idZadatka equals the given value. If no entry matches,
/// the result stays 0 and the caller works with the first entry.
/// </summary>
private int indeksMisije(imeZadatka poslataMisija)
{
    int indeksMisije=0;
    for(int i=0; i< spisakZadataka.Length;i++)
    {
        if(spisakZadataka[i].idZadatka == poslataMisija)
        {
            indeksMisije = i;
            break;
        }
    }

    return indeksMisije;
}

	string[] kodoviAchivementIOS = {"oscar.levelup","oscar.gameison","oscar.spreadthelove","oscar.caketime","oscar.brokenrecord","oscar.rainingcake","oscar.tapthecolor","oscar.exerciseyourbrain","oscar.sweettooth","oscar.magicpotion","oscar.drawlineschallenge","oscar.fancydecorator","oscar.reflextest","oscar.staybrainfit","oscar.photosession","oscar.cakeboss","oscar.battleoffruits","oscar.tictactoehardmode","oscar.tictactoe20times","oscar.proveyourself"};


void Awake(){
	
}


    void Start()
    {
        // Keeping this object across scene loads lets the static reference stay usable after a
        // scene change.
        DontDestroyOnLoad(gameObject);
        MisijeGlavnaKontrola.kontrolaMisija = GetComponent<MisijeGlavnaKontrola>();
       


    }

    

   /// <summary>
   /// kojaMisija2 picks the mission, kolicina is the amount to add and kojiZad numbers the sub-task
   /// for missions that count distinct sub-tasks. Example with a target of 10: a stored 8 plus
   /// kolicina 5 gives 13, which is clamped to 10 and saved, so the mission is marked done.
   /// </summary>
   public void IspunjenZadatak(imeZadatka kojaMisija2, int kolicina, int kojiZad)
   {
       int kojaMisija = indeksMisije(kojaMisija2);

       Debug.Log("IspunjenZadatak, Indeks Misije je: " +kojaMisija);
       // Completed missions are ignored entirely, including achievement forwarding.
       if (DaLiJeIspunjenaMisija(kojaMisija))
           {
               return;
           }


       if (spisakZadataka[kojaMisija].aktivnaMisija == true)
       {
           // Runs only for a sub-task that is not yet flagged; a repeated kojiZad skips this
           // branch and falls through to the viseIstihZadataka check instead.
           if (spisakZadataka[kojaMisija].viseRazlicitihZadataka && !PlayerPrefs.HasKey(spisakZadataka[kojaMisija].ime_zadatka + kojiZad.ToString()))   //flag viseRazlicitih
           {
               // The stored text of this flag is never read; only the presence of the key matters.
               PlayerPrefs.SetString(spisakZadataka[kojaMisija].ime_zadatka + kojiZad.ToString(), "sss"); //postavljamo flag da je ispunjen zad u ovoj sesiji
               //postavljanje koliko je razlicitih zadataka ispunjeno:
               int brojZadataka = PlayerPrefs.GetInt(spisakZadataka[kojaMisija].ime_zadatka.ToString(), 0);
               brojZadataka += kolicina;
               // Clamping keeps the saved count at or below the target, so the progress read by
               // VratiElementeMisije3 never exceeds it.
               if (brojZadataka > spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti)
               {
                   brojZadataka = spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti;
               }
               PlayerPrefs.SetInt(spisakZadataka[kojaMisija].ime_zadatka.ToString(), brojZadataka);

               IspunjenAchivement(kojaMisija2,false);



               // After clamping, equality is enough, so this fires on the report that reaches the
               // target.
               if (brojZadataka >= spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti)
               {
                   SetujDaJeZadatakIspunjen(kojaMisija);
               }

           }


           else if (spisakZadataka[kojaMisija].viseIstihZadataka) //flag viseIsitih
           {
               // Same counting as the branch above, but every report is added regardless of
               // kojiZad.
               int brojZadataka = PlayerPrefs.GetInt(spisakZadataka[kojaMisija].ime_zadatka.ToString(), 0);
               brojZadataka += kolicina;
               if (brojZadataka > spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti)
               {
                   brojZadataka = spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti;
               }
               PlayerPrefs.SetInt(spisakZadataka[kojaMisija].ime_zadatka.ToString(), brojZadataka);
               IspunjenAchivement(kojaMisija2,false);

               if (brojZadataka >= spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti)
               {
                   SetujDaJeZadatakIspunjen(kojaMisija);
               }
               
           }

           else if (spisakZadataka[kojaMisija].samoJedanZadatak)
           {
               // A single report finishes the mission; the counter is set to 1 rather than to the
               // target.
               PlayerPrefs.SetInt(spisakZadataka[kojaMisija].ime_zadatka.ToString(), 1);
               IspunjenAchivement(kojaMisija2,true);
               SetujDaJeZadatakIspunjen(kojaMisija);
           }
       }
       else if (spisakZadataka[kojaMisija].samoJedanZadatak)
       {
           // Inactive missions record no progress but still forward the achievement, with jednom
           // taken from samoJedanZadatak.
           IspunjenAchivement(kojaMisija2,true);
       }
       else{
			IspunjenAchivement(kojaMisija2,false);
		}



   }

    /// <summary>
    /// Maps a mission to a Google Play achievement call on the GPlaySkripta found on the object
    /// named GooglePlay, if that object exists. Missions not listed here only log, and the jednom
    /// argument is only written to the log.
    /// </summary>
    private void IspunjenAchivement(imeZadatka arg, bool jednom)
    {

        Debug.Log("Salje se ACH:   " +arg + " : Jednom???: " + jednom);
        
                //Achievement se otklucava
        if(Konstante.tipStora == Konstante.TipStora.Amazon || Konstante.tipStora == Konstante.TipStora.Windows){
			// On Amazon and Windows store builds nothing is sent.
			return;
		}


            if(arg == imeZadatka.Mission3_Level_up_3_times)     
            {
                Debug.Log("ACH : Level up! ");
                // Achievement Level Up:
                if (GameObject.Find("GooglePlay") != null)
                {
                    // Most branches call PodesiProgress with 1 and an achievement number; the
                    // Mission18 and Mission66 branches call OtkljucajAch instead.
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 0);
                }
            }
            else if(arg == imeZadatka.Mission5_Play_Clash_of_Pets_game_10_times) 
            {
                Debug.Log("ACH : Game is on! ");
                // Achievement Game is ON:
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 1);
                }
            }
            else if(arg == imeZadatka.Mission68_Cuddle_your_pet_10_times_today)
            {
                Debug.Log("ACH : Spread the love! ");
                // Achievement Spread the Love:
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 2);
                }
            }
            else if (arg == imeZadatka.Mission17_Catch_50_cakes_in_Catch_the_Cake_game)
            {
                Debug.Log("ACH : Become the cake boss! ");
                //Achievement Become the cake boss!;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 3);
                }
            }
            else if (arg == imeZadatka.Mission9_Make_your_pet_repeat_what_you_say_10_times)
            {
                Debug.Log("ACH : Broken record! ");
                //Achievement  Broken record!;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 4);
                }
            }
            else if (arg == imeZadatka.Mission12_Earn_100_coins_in_Catch_the_Cake_game)
            {
                Debug.Log("ACH : It's raining cake! ");
                //Achievement It's raining cake!;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 5);
                }
            }
            
            else if (arg == imeZadatka.Mission18_Reach_round_8_in_Color_Switch)
            {
                Debug.Log("ACH : Speed test! ");
                //Achievement Speed test!;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().OtkljucajAch(6);
                }
            }
            else if (arg == imeZadatka.Mission11_Keep_yourself_busy_Earn_50_coins_in_Draw_lines_game)
            {
                Debug.Log("ACH : Exercise your brain! ");
                //Achievement  Exercise your brain!;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 7);
                }
            }
            else if (arg == imeZadatka.Mission25_Play_Catch_the_Cake_game_10_times)
            {
                Debug.Log("ACH : Sweeth tooth ");
                //Sweeth tooth;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 8);
                }
            }
        
            else if (arg == imeZadatka.Mission29_Use_each_potion_once)
            {
                Debug.Log("ACH : Let't work some magic! ");
                //Achievement Let't work some magic!;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 9);
                }
            }
            else if (arg == imeZadatka.Mission20_Its_time_for_some_brain_exercise_Earn_70_coins_in_the_game_Draw_lines)
            {
                Debug.Log("ACH : Ready for a challenge? ");
                //Achievement  Ready for a challenge?;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 10);
                }
            }
            else if (arg == imeZadatka.Mission34_Change_all_the_furniture_in_the_living_room_once)
            {
                Debug.Log("ACH : Decorator! ");
                //Achievement Decorator!;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 11);
                }
            }
            else if (arg == imeZadatka.Mission37_Play_Clash_of_Pets_game_20_times)
            {
                Debug.Log("ACH : Reflex test ");
                //Achievement Reflex test;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 12);
                }
            }
            else if (arg == imeZadatka.Mission38_Play_the_game_Draw_lines_10_times)
            {
                Debug.Log("ACH : Reflex test ");
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 13);
                }
            }
            else if (arg == imeZadatka.Mission46_Take_a_picture_of_your_pet_in_5_different_outfits)
            {
                Debug.Log("ACH : Photo session ");
                //Achievement Photo session;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 14);
                }
            }
            else if (arg == imeZadatka.Mission66_Reach_a_score_of_10_000_in_the_game_Juicy_Splash)
            {
                Debug.Log("ACH : Battle of fruits! ");
                //Achievement Battle of fruits!;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().OtkljucajAch(16);
                }
            }
            else if (arg == imeZadatka.Mission71_Have_7_victories_in_the_game_Tic_Tac_Toe_in_hard_mode)
            {
                Debug.Log("ACH : Let's play a game... ");
                //Achievement Let's play a game...;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 17);
                }
            }
            else if (arg == imeZadatka.Mission75_Keep_yourself_busy_and_play_Tic_tac_Toe_20_times_today)
            {
                Debug.Log("ACH : Remember this game? ");
                //Achievement Remember this game?;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 18);
                }
            }
            
            else if (arg == imeZadatka.Mission81_Complete_40_rounds_in_a_row_in_the_game_Draw_Lines)
            {
                Debug.Log("ACH : It's time for a challenge! ");
                //Achievement It's time for a challenge!;
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PodesiProgress(1, 19);
                }
            }
        
    }

    /// <summary>
    /// Writes the completion key that DaLiJeIspunjenaMisija tests, keyed by list index. It then
    /// refreshes a KontrolaZadataka component and plays the spustiAnim trigger, each only when its
    /// object is present in the scene.
    /// </summary>
    void SetujDaJeZadatakIspunjen(int kojiZadatak)
    {
        // Written before the UI refresh, so the key already exists when ProveriZavrseneMisije
        // runs; the stored text itself is never read here.
        PlayerPrefs.SetString("zadatak" + kojiZadatak.ToString(), "ispunjen");


        if (GameObject.Find("KontrolaZadatakaMisija") != null)
        {
            GameObject.Find("KontrolaZadatakaMisija").GetComponent<KontrolaZadataka>().ProveriZavrseneMisije();
        }

        if (GameObject.Find("MisijeNotifikacija") != null)
        {
            GameObject.Find("MisijeNotifikacija").GetComponent<Animator>().SetTrigger("spustiAnim");
        }




    }

    /// <summary>
    /// Builds a display snapshot of one mission by list index. brojZavrsenihMisija comes from the
    /// saved counter and is 0 when nothing was saved; in the counted modes it never exceeds the
    /// target, because IspunjenZadatak clamps before saving.
    /// </summary>
    public ElementiMisije VratiElementeMisije3(int misija)
    {
        ElementiMisije elementMisije = new ElementiMisije();
        elementMisije.ime_zadatka = spisakZadataka[misija].ime_zadatka;
        elementMisije.xmlBroj = spisakZadataka[misija].xmlBrojZaImeMisije;
        elementMisije.brojMisijaKojeTrebaIzvrsiti = spisakZadataka[misija].brojMisijaKojeTrebaIzvrsiti;

        int brojZadataka =  PlayerPrefs.GetInt(spisakZadataka[misija].ime_zadatka.ToString(), 0);

        elementMisije.brojZavrsenihMisija = brojZadataka;
        elementMisije.brojNovcica = spisakZadataka[misija].kolicinaNagrade;
        elementMisije.tipNagrade = spisakZadataka[misija].tipNagrade;

        return elementMisije;
    }

public int UkupanBrojMisija(){
    return spisakZadataka.Length;
}

/// <summary>
/// Clears only the in-memory active flags; saved counters and completion keys stay in PlayerPrefs.
/// </summary>
public void ResetujSveMisije(){
for(int i=0; i<spisakZadataka.Length;i++){
    spisakZadataka[i].aktivnaMisija = false;

}
}

    /// <summary>
    /// After this call, IspunjenZadatak stores progress for that index.
    /// </summary>
    public void PodesiAktivnuMisiju(int misija)
    {
        spisakZadataka[misija].aktivnaMisija = true;
    }

    /// <summary>
    /// Only the presence of the key is tested, and nothing in this class removes it, so a completed
    /// mission stays completed.
    /// </summary>
    private bool DaLiJeIspunjenaMisija(int zad)
    {
        if (PlayerPrefs.HasKey("zadatak" + zad.ToString()))
        {
            return true;
        }
        return false;
    }

}
