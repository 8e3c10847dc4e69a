/*
 * Replays the placeholder animation on StickersMain each time the pages are re-enabled, skipping
 * the very first enable. It also destroys any particle object handed in through SetParticles.
 */
using UnityEngine.UI;
using UnityEngine;

public class StickersAlbumPages : MonoBehaviour {
    public Transform StickersMain;
    Transform particles;
    bool firstEnable = true;

    void OnEnable () {
        if (firstEnable)
        {
            firstEnable = false;
        }
        else
        {
            StickersMain.GetComponent<StickersMain>().InitialEnableAnimationForPlaceholder();

        }
        // The stored reference is not cleared after DestroyNow, so it is checked again on every
        // later enable.
        if (particles!=null)
        {
            if (particles.GetComponent<StickersDestroyAfter>() != null)
            {
                particles.GetComponent<StickersDestroyAfter>().DestroyNow();
            }
        }
    }


    public void SetParticles(Transform part)
    {
        particles = part;
    }

}
