/*
 * On Awake, instantiates each manager prefab at the origin unless an object with that name already
 * exists, naming the copy like the prefab so later name checks find it.
 */
using UnityEngine;

public class SingletonManager : MonoBehaviour {

    public GameObject[] managers;

    void Awake()
    {
        InitManagers();
    }

    void InitManagers()
    {
        if (managers == null)
        {
            return;
        }

        foreach(GameObject manager in managers)
        {
            GameObject go = GameObject.Find(manager.name);

            if (go == null)
            {
                GameObject mn = (GameObject)Instantiate(manager, Vector3.zero, Quaternion.identity);
                mn.name = manager.name;
            }
        }

    }

}
