/*
 * Writes sticker-album counters to text meshes: the sum of stored duplicates and the number of
 * active stickers not yet placed. Both counts read the sticker list on the StickersMain component
 * of the assigned transform. Once a placement has been reported, a zero new-sticker count also
 * sets a shared flag.
 */
using UnityEngine.UI;
using UnityEngine;

public class StickersInterfaceMain : MonoBehaviour {
    public Transform StickersMain;
    public TextMesh duplicatesCount;
    public TextMesh newStickersCount;
    public TextMesh StickerName;
    bool postavljenStiker = false;

    protected void Start() {}
    protected void Update() {}
    public void ShowStickerToPlaceName(string s){
        StickerName.text = s;
    }
    public void HideStickerToPlaceName(string s){
        StickerName.text = s;
    }
    public void ReadAndShowDuplicatesNumber(){
        int count = 0;
        // The stored array is sized to the sticker list and defaults to zeros, with one duplicate
        // count per sticker index; for example, [0,2,1] shows 3.
        int[] duplicatesPlayerPref = PlayerPrefsX.GetIntArray("duplicateStickers", StickersMain.GetComponent<StickersMain>().StickersList.Count, 0); //koji je sa brojem duplikata za lako dodavanje duplikata pre dodavanja u strep 
        for (int i = 0; i < duplicatesPlayerPref.Length; i++) {
            count += duplicatesPlayerPref[i];
        }
        duplicatesCount.text = count.ToString();
    }
    public void ReadAndShowNewStickersNumber(){
        int count = 0;
        for (int i = 0; i < StickersMain.GetComponent<StickersMain>().StickersList.Count; i++) {
            if(StickersMain.GetComponent<StickersMain>().StickersList[i].active && StickersMain.GetComponent<StickersMain>().StickersList[i].placed == false){
                count++;
            }
        }
        newStickersCount.text = count.ToString();        
       // postavljenStiker only becomes true after PostavljenStikerNaMesto has run, and nothing
       // here clears it again.
       if (count==0 && postavljenStiker==true)
        {
            Konstante.namestioDragulje = true;

        }
    }
public void PostavljenStikerNaMesto()
    {
        Debug.Log("PostavljenStikerNaMesto: ");
        postavljenStiker = true;
    }


}
