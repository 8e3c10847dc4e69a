/*
 * On start this makes sure a Songs folder exists under the persistent data path. After a delay it
 * walks every entry of mpc.songs in index order, handling one song at a time. An entry with a
 * saved PlayerPrefs path under "downloadedSong" plus its index is loaded from that local .ogg
 * file. Any other entry is fetched from its linkToSong, written into the Songs folder, and has its
 * path recorded so later runs load it locally. Each successful load sets the entry's clip, name
 * and availability and asks the controller to rebuild its list.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class SongsDownloader : MonoBehaviour {

    /// <summary>
    /// Must be assigned before Start runs. Its songs array is read in index order, and each
    /// element's songToPlay, songName, songAvailable and linkToSong are used.
    /// </summary>
    public MusicPlayerController mpc;

    // Use this for initialization
    void Start() {

        // The folder has to exist first because SaveData calls File.Create on a path inside it,
        // and that call fails when the directory is missing.
        if (!Directory.Exists(Application.persistentDataPath + "/Songs")) {
            Directory.CreateDirectory(Application.persistentDataPath + "/Songs");
        }

        // The coroutine is stopped by name before it is started, so a repeated call cannot leave
        // two copies of the loop running on this component.
        StopCoroutine("CheckDownloadedSongsAndDownloadKor");
        StartCoroutine("CheckDownloadedSongsAndDownloadKor");

    }

    IEnumerator CheckDownloadedSongsAndDownloadKor() {

        // The first load waits four seconds. After that, songs are handled strictly one after
        // another, because each yield waits for that request to finish.
        yield return new WaitForSeconds(4);

        // vremePocetak is reset after every success. Each logged diff is therefore the time since
        // the previous successful song, or since the wait ended for the first one.
        float vremePocetak = Time.time;

        Debug.Log("Start download");
        for (int i = 0; i < mpc.songs.Length; i++) {

            if (PlayerPrefs.HasKey("downloadedSong" + i)) {

                using (WWW download = new WWW("file://" + PlayerPrefs.GetString("downloadedSong" + i))) {

                    yield return download;

                    AudioClip clip = download.GetAudioClip(false, false, AudioType.OGGVORBIS);


                    if (clip != null) {

                        string path = ((string)PlayerPrefs.GetString("downloadedSong" + i));

                        // The name is cut from the stored path between "/Songs/" and ".ogg". For
                        // ".../Songs/Sunnyside.ogg", ps moves 7 characters past "/Songs/", which
                        // is that marker's length, so n covers exactly "Sunnyside".
                        int ps = path.IndexOf("/Songs/");
                        int ls = path.IndexOf(".ogg");

                        ps = ps + 7;

                        int n = ls - ps;

                        mpc.songs[i].songName = path.Substring(ps, n);
                        clip.name = mpc.songs[i].songName;

                        mpc.songs[i].songToPlay.clip = clip;

                        mpc.songs[i].songAvailable = true;

                        float vremeKraj = Time.time;
                        float diff = vremeKraj - vremePocetak;

                        vremePocetak = Time.time;
                        Debug.Log("Downloaded : " + clip.name + " | za vreme : " + diff);
                        // This runs once per successfully loaded song, so the list is rebuilt as
                        // each song arrives.
                        mpc.SetSongsList();
                    }
                    else {
                        Debug.Log("Ogg vorbis download failed. (Incorrect link?)");
                    }
                }

            }
            else {

                // This branch runs when no saved path exists for this index, so the song is
                // fetched from its link.
                using (WWW download = new WWW(mpc.songs[i].linkToSong)) {

                    // The loader for this index is shown only while the request runs. It is hidden
                    // again before the result is checked, whether the request succeeded or failed.
                    mpc.ActivateLoader(i, true);

                    yield return download;

                    AudioClip clip = download.GetAudioClip(false, false, AudioType.OGGVORBIS);

                    mpc.ActivateLoader(i, false);

                    // Unlike the local branch, this one also requires download.error to be empty
                    // before accepting the clip.
                    if (clip != null && string.IsNullOrEmpty(download.error)) {

                        // Names are fixed for indices 0 to 4. Any other index keeps whatever
                        // songName it already has, and that name also becomes its file name below.
                        if (i == 0)
                        {
                            mpc.songs[i].songName = "Carefree";
                        }
                        else if (i == 1)
                        {
                            mpc.songs[i].songName = "Classical Carnivale";
                        }
                        else if (i == 2)
                        {
                            mpc.songs[i].songName = "Jingle Bells";
                        }
                        else if (i == 3)
                        {
                            mpc.songs[i].songName = "Life Of Riley";
                        }
                        else if (i == 4)
                        {
                            mpc.songs[i].songName = "Sunnyside";
                        }

                        clip.name = mpc.songs[i].songName;

                        SaveData(Application.persistentDataPath + "/Songs/" + mpc.songs[i].songName + ".ogg", download.bytes);
                        // The stored path must match the file just written. The local branch reads
                        // it back on later runs and derives the song name from it again.
                        PlayerPrefs.SetString("downloadedSong" + i, Application.persistentDataPath + "/Songs/" + mpc.songs[i].songName + ".ogg");

                        mpc.songs[i].songToPlay.clip = clip;

                        mpc.songs[i].songAvailable = true;

                        float vremeKraj = Time.time;
                        float diff = vremeKraj - vremePocetak;

                        vremePocetak = Time.time;
                        Debug.Log("Downloaded : " + clip.name + " | za vreme : " + diff);
                        mpc.SetSongsList();
                    }
                    else {
                        Debug.Log("Ogg vorbis download failed. (Incorrect link?)");
                    }
                }

            }

        }

    }

    /// <summary>
    /// Saves data to a file.
    /// </summary>
    /// <param name="filePath">File name.</param>
    /// <param name="value">Bytes of the file.</param>
    private void SaveData(string filePath, byte[] value) {
        // File.Create overwrites an existing file of the same name. BinaryWriter.Write(byte[])
        // writes the raw bytes with no length prefix, so the file holds exactly the downloaded
        // data.
        using (BinaryWriter b = new BinaryWriter(File.Create(filePath))) {
            b.Write(value);
            b.Close();
        }
    }

}
