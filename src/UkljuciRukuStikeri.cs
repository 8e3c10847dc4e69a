/*
 * On enable, shows the sticker tutorial hand only while no room-preview hand is active, the
 * stickers tutorial key is unset and unopened stickers remain.
 */
using UnityEngine;

public class UkljuciRukuStikeri : MonoBehaviour {

	public GameObject ruka;
    public GameObject rukaZaSobuZaPregled;
    public GameObject lvlUpNovi;

    bool aktiviranLvlUp=false;

    void OnEnable(){
		AktivirajRukuStikeri();
	}

	void AktivirajRukuStikeri()
    {
        aktiviranLvlUp = false;
        if (rukaZaSobuZaPregled.activeInHierarchy)
        {
            return;
        }

        int neotvoreni = PlayerPrefs.GetInt("NeotvoreniStikeri", 0);

        // Example: with NeotvoreniStikeri at 3 and no StickersTutorialCompleted key, the hand
        // shows; once the key exists, it stays hidden.
        if (!PlayerPrefs.HasKey("StickersTutorialCompleted") && neotvoreni>0)
		{
            ruka.SetActive(true);
		}
		else{
            ruka.SetActive(false);
		}
	}
    
    void DeaktivirajRukuStikeri()
    {
        ruka.SetActive(false);
    }

    /// <summary>
    /// While lvlUpNovi is shown the hand is hidden. After it closes, the check reruns once, because
    /// AktivirajRukuStikeri clears the flag.
    /// </summary>
    void Update(){
        if (lvlUpNovi.activeInHierarchy)
        {
            aktiviranLvlUp = true;
            DeaktivirajRukuStikeri();
        }
        else if(aktiviranLvlUp && !lvlUpNovi.activeInHierarchy) {
            AktivirajRukuStikeri();
        }
    }

}
