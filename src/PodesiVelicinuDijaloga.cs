/*
 * Lays out a dialog frame for a given half-height by moving the top and bottom pieces apart and
 * stretching the middle pieces. Update applies a changed visinaDijaloga in edit and play mode, but
 * only while pomeraj is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PodesiVelicinuDijaloga : MonoBehaviour {

    public Transform gore;
    public Transform dole;
    public Transform sredinaCrveno;
    public Transform sredinaOkvir;

    public float visinaDijaloga;
    private float prethodnaVisina;

    public bool pomeraj = false;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(visinaDijaloga != prethodnaVisina)
        {
            // The height is stored even while pomeraj is off, so turning pomeraj on later has no
            // effect until the height changes again.
            prethodnaVisina = visinaDijaloga;
            if (pomeraj)
            {
                PodesiVisinu(visinaDijaloga);
            }
        }
	}

    public void PodesiVisinu(float visinaDijaloga)
    {
        // For visinaDijaloga 2, gore sits at y 1.511 and dole at y -1.476, the red middle scales
        // to 4 and the frame middle to 3.68.
        gore.localPosition = new Vector3(0, visinaDijaloga - 0.489f, 0);
        dole.localPosition = new Vector3(0, -visinaDijaloga + 0.524f, 0);
        sredinaCrveno.localScale = new Vector3(1, visinaDijaloga * 2f, 1);
        sredinaOkvir.localScale = new Vector3(1, (visinaDijaloga * 1.34f)+1, 1);
    }
}
