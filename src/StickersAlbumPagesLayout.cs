/*
 * Places the album pages in a grid of three columns on Start. The column spacing is chosen from
 * the aspect ratio stored statically on StickersMain.
 */
using UnityEngine;

public class StickersAlbumPagesLayout : MonoBehaviour
{
    public Transform[] Pages;


    void Start()
    {
        // This default spacing is kept when the ratio matches none of the listed cases.
        float mojRastojanjeTac = 2f;
      
        if (StickersMain.myAspectRatio == StickersMain.AspecRatio._9_16)
        {
            mojRastojanjeTac = 1.79f;

        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._9_15)
        {
            mojRastojanjeTac = 1.89f;

        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._10_16)
        {
            mojRastojanjeTac = 1.94f;
        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._10_15) {
            mojRastojanjeTac = 2f;

        }
        else if(StickersMain.myAspectRatio==StickersMain.AspecRatio._3_4)
        {
            mojRastojanjeTac = 2f;
        }

        float x = 0f;
        float y = 2.5f;

        // The column is i mod 3 and the row is i / 3, with rows 2.5 apart. For example, i=7 gives
        // x=0 and y=-2.5, and every page from index 9 on gets y=-5.
        for (int i=0;i<Pages.Length;i++){
            if (i % 3 == 0)
            {
                x = -mojRastojanjeTac;
            }else if (i % 3 == 1){
                x = 0;
            }else{
                x = mojRastojanjeTac;
            }

            if(i < 3)
            {
                y = 2.5f;
            }else if(i < 6){
                y = 0;
            }else if(i < 9){
                y = -2.5f;
            }else{
                y = -5;
            }
            Pages[i].transform.localPosition = new Vector3(x, y, Pages[i].transform.localPosition.z);
            
        }
    }


}
