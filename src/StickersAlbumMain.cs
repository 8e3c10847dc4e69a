/*
 * Prepares the album overview. On enable it hides the sticker and hand-tutorial holders and shows
 * each placed sticker in normal colour, and on disable it shows the holders again. A page button
 * hands control back to the main interface and the page view.
 */
using UnityEngine.UI;
using UnityEngine;

public class StickersAlbumMain : MonoBehaviour {
   public Transform PagesParent;
   public Transform StickersMain;
   public Transform MainPagesParent;
	
   public Material grayscaleSpriteMat;
   public Material normalSpriteMat;
   public SpriteRenderer[] stikeriAlbum;
	public GameObject holderStikeri;
    public GameObject holderRukaTut;
   public GameObject mainInterface;

   void OnEnable () {
       holderStikeri.SetActive(false);
       holderRukaTut.SetActive(false);
       // The loop is bounded by both the list and the sprite array, so extra entries on either
       // side are skipped. Unplaced stickers keep their current material.
       for (int i = 0; i < StickersMain.GetComponent<StickersMain>().StickersList.Count && i<stikeriAlbum.Length; i++) {
           if (StickersMain.GetComponent<StickersMain>().StickersList[i].placed == true){
                       stikeriAlbum[i].material = normalSpriteMat;
                         stikeriAlbum[i].color = Color.white;
        }
       }
	}

    void OnDisable() {
                holderStikeri.SetActive(true);
        holderRukaTut.SetActive(true);
    }

   public void ClickedButton(int index){
       mainInterface.SetActive(true);
       MainPagesParent.gameObject.SetActive(true);
       StickersMain.GetComponent<StickersMain>().GoToAppropriatePageInstant(index);
       // Turning the overview off last runs OnDisable, which shows the holders again.
       this.gameObject.SetActive(false);
   }

    public void PodesiStickereIzKesice()
    {
        for (int i = 0; i < PagesParent.childCount; i++) {

        }
    }

}
