/*
 * Runs a music room player. On enable it checks for downloaded songs, fills the playlist dialog,
 * builds a shuffle order and sets the character's idle pose and model. Update maps clicks on HUD
 * buttons to play, stop, next, previous, repeat and shuffle. PlaySong resets every other row and
 * starts a WaitForSongToFinish timer, and when that timer ends the next track is chosen from the
 * repeat and shuffle flags. Separate coroutines drive the headphone animations while songPlaying
 * stays true. Only the leading run of songs with songAvailable set counts as playable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MusicPlayerController : MonoBehaviour 
{
    public GameObject dialog;
    public Camera HUDCamera;
    public KontrolaAnimacija animacije;
    public Transform ControlFlow;

    [System.Serializable]
    public class Song
    {
        public string songName;
        /// <summary>
        /// Each song owns its dialog row in an active and an inactive variant, the row texts, the
        /// AudioSource it plays, an availability flag and a loader object.
        /// </summary>
        public GameObject activeSongObjDialog;
        public GameObject inactiveSongObjDialog;
        public Text songLengthText;
        public Text songNameActiveText;
        public Text songNameInactiveText;
        public AudioSource songToPlay;

        public bool songAvailable; 
        public string linkToSong;
        public GameObject loader;
    }
    public Song[] songs;


    /// <summary>
    /// Index into songs of the track playing now, or of the track the play button will start.
    /// </summary>
    private int currentSongIndex = 0;
    private string pom = string.Empty;
    /// <summary>
    /// shuffleList is a random order of playable indices whose first entry is the next shuffle
    /// pick. playedList collects the indices finished in shuffle mode without repeat.
    /// </summary>
    private List<int> shuffleList = new List<int>();
    private List<int> playedList = new List<int>();
    private bool shuffleBool;
    /// <summary>
    /// repeatOne and repeatAll are never both true; RepeatClicked cycles off, then all, then one,
    /// then off.
    /// </summary>
    private bool repeatOne;
    private bool repeatAll;

    public Transform dialogSongsParent;
    public GameObject repeatOneIcon;
    public GameObject repeatAllIcon;
    public GameObject repeatOffIcon;
    public GameObject shuffleOnIcon;
    public GameObject shuffleOffIcon;
    public GameObject playIcon;
    public GameObject stopIcon;
    private string rez;
    public PodesavanjeModela podModela;
    public GameObject noInternet;
    private bool songPlaying;
    public Transform slusalice;

    private void OnEnable()
    {
        CheckDownloadedSongs();
        SetSongsList();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().SkloniObeBubble();

        animacije.UgasiSlushanje();

        Konstante.uSobuZaMuzikuJe = true;

        // Only the key's presence is checked, so the tutorial opens once per install.
        if (!PlayerPrefs.HasKey("musicTutorialShown"))
        {
            PlayerPrefs.SetString("musicTutorialShown", "aaa");
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMusicTutorialDijalog();
        }

        animacije.PustiIdle("promenaSobe");

        podModela.PodesiModelDressUp();
        RenderSettings.ambientLight = Color.white;

        if(GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("usao_u_muzicku_sobu");
        }

    }

    private void OnDisable()
    {
        Konstante.uSobuZaMuzikuJe = false;
    }

    // Use this for initialization
    void Start () 
    {
    }


    /// <summary>
    /// The no-internet message appears only when there is no network and no "downloadedSong" + i
    /// key exists for any index of songs; otherwise it is hidden.
    /// </summary>
    public void CheckDownloadedSongs()
    {
        bool problemZaBrojPesama = true;
        for (int i = 0; i < songs.Length; i++)
        {
            if(PlayerPrefs.HasKey("downloadedSong" + i))
            {
                problemZaBrojPesama = false;
            }
        }

        if (!Konstante.ImaNet && problemZaBrojPesama)
        {
            AktivirajNoInternetPoruku(true);
        }
        else
        {
            AktivirajNoInternetPoruku(false);
        }

    }

    private void AktivirajNoInternetPoruku(bool active)
    {
        noInternet.SetActive(active);
    }

    void OnApplicationPause(bool paused)
    {
        // Rechecks on resume because network state or downloads may have changed while paused.
        if (!paused)
        {
            CheckDownloadedSongs();
        }
    }

    public void ActivateLoader(int songListIndex, bool active)
    {
        songs[songListIndex].loader.SetActive(active);
    }


    public void SetSongsList()
    {
        SetSongNamesAndLengthInDialog();
        CreateShuffleList();
    }

    /// <summary>
    /// Counts from index 0 and stops at the first unavailable song. With availability true, false,
    /// true the result is 1, so the third song is never playable.
    /// </summary>
    public int GetDownloadedSongsCount()
    {
        int retVal = 0;
        
        for (int i = 0; i < songs.Length; i++)
        {
            if (songs[i].songAvailable)
            {
                retVal++;
            }
            else
            {
                break;
            }
        }

        return retVal;
    }

    public void SetSongNamesAndLengthInDialog()
    {
        // Each counted song must have songToPlay with a clip assigned, because its name is read
        // from the clip without a check.
        for (int i = 0; i < GetDownloadedSongsCount(); i++)
        {
            songs[i].songName = songs[i].songToPlay.clip.name;
        }

        for (int i = 0; i < GetDownloadedSongsCount(); i++)
        {
            songs[i].songNameActiveText.text = (i + 1).ToString() + ". " + songs[i].songName;
            songs[i].songNameInactiveText.text = (i + 1).ToString() + ". " + songs[i].songName;

            if (songs[i].songToPlay != null)
            {
                // Example: a 245-second clip gives TimeSpan minutes 4 and seconds 5, shown as
                // "04:05".
                songs[i].songLengthText.text = 
                    string.Format( "{0:00}:{1:00}", System.TimeSpan.FromSeconds( songs[i].songToPlay.clip.length ).Minutes, System.TimeSpan.FromSeconds( songs[i].songToPlay.clip.length ).Seconds );
            }

            // Child i of dialogSongsParent is taken as the row for songs[i]. Rows past the
            // playable count are hidden by the next loop.
            dialogSongsParent.GetChild(i).gameObject.SetActive(true);

        }


        for (int i = GetDownloadedSongsCount(); i < dialogSongsParent.childCount; i++)
        {
            dialogSongsParent.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Builds a permutation by drawing from the remaining indices on each pass; integer
    /// Random.Range excludes its maximum. With 3 songs one result is [2, 0, 1].
    /// </summary>
    public void CreateShuffleList()
    {
        shuffleList.Clear();
        List<int> checkList = new List<int>();
        for (int i = 0; i < GetDownloadedSongsCount(); i++)
        {
            checkList.Add(i);
        }
        
        for (int i = 0; i < GetDownloadedSongsCount(); i++)
        {
            int index = Random.Range(0, checkList.Count);
            shuffleList.Add(checkList[index]);
            checkList.RemoveAt(index);
        }
    }


    // Update is called once per frame
    void Update () 
    {
        // Escape closes the playlist when it is open; otherwise it leaves the room.
        if (Input.GetKeyUp(KeyCode.Escape) && dialog.activeInHierarchy)
        {
            ActivateDialog(false);
        }


        else if (Input.GetKeyUp(KeyCode.Escape) && !dialog.activeInHierarchy)
        {
            Exit();
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);

            if(rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }

        }
        else if (Input.GetMouseButtonUp(0) && rez != string.Empty)
        {
            AnimacijaDugmeta(rez, 1);
            string rez1 = RaycastFunct(Input.mousePosition);

            if (rez == rez1)
            {
                if (rez1 == "PlaylistDuggme")
                {
                    ActivateDialog(true);
                }
                else if (rez1 == "PreviousSongDuggme")
                {
                    PlayPreviousSong();
                }
                else if (rez1 == "NextSongDuggme")
                {
                    if (shuffleBool)
                    {
                        PlayNextShuffleSong();
                    }
                    else
                    {
                        PlayNextSong();
                    }

                }
                else if (rez1 == "RepeatDuggme")
                {
                    RepeatClicked();
                }
                else if (rez1 == "ShuffleDuggme")
                {
                    ShuffleClicked();
                }
                else if (rez1 == "PlaySongDuggme")
                {
                    // A visible play icon means nothing is playing. In shuffle mode a fresh order
                    // and an empty played list are set up before currentSongIndex starts.
                    if (playIcon.activeInHierarchy)
                    {
                        if (shuffleBool)
                        {
                            playedList.Clear();
                            CreateShuffleList();
                        }

                        PlaySong(currentSongIndex);

                    }
                    else
                    {
                        FinishPlaying();
                    }
                }
                else if (rez1 == "BackButtonSongsList")
                {
                    ActivateDialog(false);
                }
                else if (rez1 == "CloseDugme")
                {
                    Exit();
                }
                else if (rez1.Contains("DugmeSong"))
                {
                    if (shuffleBool)
                    {
                        playedList.Clear();
                        CreateShuffleList();
                    }

                    // Row names carry a 1-based number after their first nine characters:
                    // "DugmeSong3" gives 3, which plays index 2.
                    PlaySong(int.Parse(rez1.Substring(9)) - 1);
                }
                else if (rez1 == "OkDugmeNoInternetDialog")
                {
                    AktivirajNoInternetPoruku(false);
                }
                else if (rez1 == "BackButtonNoInternetDialog")
                {
                    AktivirajNoInternetPoruku(false);
                }
            }
        }
    }

    private void Exit()
    {
        // Closes the playlist, stops playback and the headphone animation, then switches to the
        // living room.
        ActivateDialog(false);
        FinishPlaying();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuDnevnu();
    }

    public void ActivateDialog(bool active)
    {
        dialog.SetActive(active);
    }

    public void PlaySong(int songIndex)
    {
        DeactivateAllSongs();
        ActivateSong(songIndex);

        currentSongIndex = songIndex;
        songs[songIndex].songToPlay.Play();

        playIcon.SetActive(false);
        stopIcon.SetActive(true);

        // Receives the previous songPlaying value, so the headphones go on only when nothing was
        // playing. Skipping between tracks does not replay that animation.
        AnimPustenaMjuza(songPlaying);
        songPlaying = true;      
        
        // The timer is stopped by name before starting so only one finish timer runs. This needs
        // the string form of StartCoroutine, since Unity's StopCoroutine(string) stops only
        // coroutines started by name.
        StopCoroutine("WaitForSongToFinish");
        StartCoroutine("WaitForSongToFinish", songs[songIndex].songToPlay.clip.length);
    }

    private IEnumerator WaitForSongToFinish(float songLength)
    {
        
        yield return new WaitForSeconds(songLength);

        // Priority order: repeatOne replays the current track, then repeatAll advances linearly or
        // by shuffle. Next, shuffle without repeat stops once every index has been played. Last,
        // linear play stops after the final playable track.
        if (repeatOne)
        {
            PlaySong(currentSongIndex);
        }
        else if (repeatAll && !shuffleBool)
        {
            PlayNextSong();
        }
        else if (repeatAll && shuffleBool)
        {
            PlayNextShuffleSong();
        }
        else if (shuffleBool)
        {
            if (!playedList.Contains(currentSongIndex))
            {
                playedList.Add(currentSongIndex);
            }
            // Example with 3 playable songs: after the third distinct song finishes, playedList
            // has 3 entries, which equals shuffleList's 3, so playback ends.
            if (playedList.Count == shuffleList.Count)
            {
                FinishPlaying();
            }
            else
            {
                PlayNextShuffleSong();
            }
        }
        else if (currentSongIndex == GetDownloadedSongsCount() - 1)
        {
            FinishPlaying();
        }
        else 
        {
            PlayNextSong();
        }
    }

    private void FinishPlaying()
    {
        songPlaying = false;
        AnimSkiniSlusalice();

        StopCoroutine("WaitForSongToFinish");
        DeactivateAllSongs();

        playIcon.SetActive(true);
        stopIcon.SetActive(false);

        playedList.Clear();
    }


    private void PlayNextShuffleSong()
    {
        // Rotates the order by moving the current index to the end and playing the new head. With
        // [2, 0, 1] while 2 plays, the list becomes [0, 1, 2] and 0 plays.
        shuffleList.Remove(currentSongIndex);
        shuffleList.Add(currentSongIndex);
        PlaySong(shuffleList[0]);
    }

    public void PlayNextSong()
    {
        // Wraps from the last playable index back to 0; PlayPreviousSong below wraps from 0 to the
        // last playable index.
        currentSongIndex++;
        if (currentSongIndex > (GetDownloadedSongsCount()) - 1)
        {
            currentSongIndex = 0;
        }
        PlaySong(currentSongIndex);
    }

    public void PlayPreviousSong()
    {
        currentSongIndex--;
        if (currentSongIndex < 0)
        {
            currentSongIndex = GetDownloadedSongsCount() - 1;
        }
        PlaySong(currentSongIndex);
    }

    public void StopSong(int songIndex)
    {
        songs[songIndex].songToPlay.Stop();
    }

    public void DeactivateAllSongs()
    {
        // Only the playable prefix is reset and stopped; songs past it are left untouched.
        for (int i = 0; i < GetDownloadedSongsCount(); i++)
        {
            DeactivateSong(i);
            StopSong(i);
        }
    }

    public void DeactivateSong(int songIndex)
    {
        songs[songIndex].activeSongObjDialog.SetActive(false);
        songs[songIndex].inactiveSongObjDialog.SetActive(true);
    }

    public void ActivateSong(int songIndex)
    {
        songs[songIndex].activeSongObjDialog.SetActive(true);
        songs[songIndex].inactiveSongObjDialog.SetActive(false);
    }

    private void RepeatClicked()
    {
        // Advances the repeat mode one step, then shows exactly one of the three icons to match
        // the new mode.
        if (repeatAll)
        {
            repeatAll = false;
            repeatOne = true;
        }
        else if (repeatOne)
        {
            repeatAll = false;
            repeatOne = false;
        }
        else
        {
            repeatAll = true;
            repeatOne = false;
        }

        if (repeatAll)
        {
            repeatAllIcon.SetActive(true);
        }
        else
        {
            repeatAllIcon.SetActive(false);
        }

        if (repeatOne)
        {
            repeatOneIcon.SetActive(true);
        }
        else
        {
            repeatOneIcon.SetActive(false);
        }

        if (!repeatAll && !repeatOne)
        {
            repeatOffIcon.SetActive(true);
        }
        else
        {
            repeatOffIcon.SetActive(false);
        }
    }

    private void ShuffleClicked()
    {
        shuffleBool = !shuffleBool;

        // Turning shuffle on starts a new random order and forgets the songs already played;
        // turning it off keeps the old lists.
        if (shuffleBool)
        {
            playedList.Clear();
            CreateShuffleList();
        }

        if (shuffleBool)
        {
            shuffleOnIcon.SetActive(true);
            shuffleOffIcon.SetActive(false);
        }
        else
        {
            shuffleOnIcon.SetActive(false);
            shuffleOffIcon.SetActive(true);
        }
    }

    private void AnimPustenaMjuza(bool playing)
    {
        if(!playing)
        {
            // Puts the headphones on and restarts the 3.33-second delay before the listening
            // animation.
            AnimStaviSlusalice();
            StopCoroutine("PustenaMuzika"); 
            StartCoroutine("PustenaMuzika");
        }
        
    }


    private IEnumerator PustenaMuzika()
    {
        // Waits for the headphone animation before switching to the listening pose, and only if a
        // song is still playing by then.
        yield return new WaitForSeconds(3.33f);
        
        if(songPlaying)
        {
            AnimSlusajMuziku();
        }
        

    }


    private void AnimStaviSlusalice()
    {

        slusalice.GetComponent<SlusaliceVelicinaPozicija>().StavljaSlusalice();

        animacije.StaviSlusalice();

        StopCoroutine("PustenaMuzika");
        StopCoroutine("SlusanjeMuzike");
    }

    private void AnimSkiniSlusalice()
    {

        slusalice.GetComponent<SlusaliceVelicinaPozicija>().SkidaSlusalice();

        animacije.SkiniSlusalice();

        StopCoroutine("PustenaMuzika");
        StopCoroutine("SlusanjeMuzike");
    }


    private void AnimSlusajMuziku()
    {
        animacije.FetuseSlusajZiku();

        StopCoroutine("PustenaMuzika");
        StopCoroutine("SlusanjeMuzike");
        StartCoroutine("SlusanjeMuzike");
    }

    private IEnumerator SlusanjeMuzike()
    {
        // Repeats the listening animation every 6 seconds while a song plays. Once playback has
        // stopped, it takes the headphones off instead.
        yield return new WaitForSeconds(6);

        if(songPlaying)
        {
            AnimSlusajMuziku();
        }
        else
        {
            AnimSkiniSlusalice();
        }


        Debug.Log("pusti animaciju slusanja muzike");
    }

    private void AnimacijaDugmeta(string arg, int on)
    {
        if(on == 0)
        {
            pom = arg;
            // Same press and release handling as the trade dialog: pom keeps the pressed name for
            // the release.
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        // Returns the name of the first collider hit within 30 units of the HUD camera ray, or an
        // empty string.
        Ray ray = HUDCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
        
    }
}
