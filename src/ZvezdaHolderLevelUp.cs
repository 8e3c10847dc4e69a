/*
 * Holds the level-up star's texts and position. SetState moves the star between the centre and
 * dialog holders, and each re-enable puts it back at the local position it had on its first
 * enable.
 */
using UnityEngine;

public class ZvezdaHolderLevelUp : MonoBehaviour {

    private int starState;

    public Transform centerPosition;
    public Transform dialogPosition;
    public Transform dialogPosition2;

    public UnityEngine.UI.Text levelText;
    public UnityEngine.UI.Text levelNumberText;

    private Vector3 startPosition, 
    				scaleCenter = new Vector3(1,1,1),
                    scaleDialog = new Vector3(1, 1, 1);

    private bool prviPut = true;

    private float speed = 45;
    public void SetState(int state)
    {
        starState = state;

        // Only states 3 and 0 change the parent; any other value is just stored.
        if(starState == 3)
        {
            this.transform.SetParent(dialogPosition2.parent);
        }
        else if (starState == 0)
        {
            this.transform.SetParent(centerPosition.parent);
        }
    }

    void OnEnable()
    {
        if (prviPut)
        {
            prviPut = false;
            // The first enable records the position and later ones restore it, so each showing
            // starts from the same spot within the current parent.
            startPosition = this.transform.localPosition;
        }
        else
        {
            this.transform.localPosition = startPosition;
        }
    
    }

    /// <summary>
    /// Only sets the two texts; no animation starts here.
    /// </summary>
    public void SetTextsAndAnimate(string level, string levelNum)
    {
        levelText.text = level;
        levelNumberText.text = levelNum;
    }

  
    void Update()
    {
     
    }
}
