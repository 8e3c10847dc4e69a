using UnityEngine;
using UnityEngine.SceneManagement;

public class FidgetSpin : MonoBehaviour {

    Rigidbody rigid;
    public float speed;
    float pocetakPoteza;
	void Start () {
		rigid = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		// Potez prstom zavrti spinner (potez puta speed), a usporava ga sam Rigidbody svojim angularDrag
		if (Input.GetMouseButtonDown(0)) {
			pocetakPoteza = Input.mousePosition.x;
		} else if (Input.GetMouseButtonUp(0)) {
			rigid.angularVelocity += Vector3.forward * (Input.mousePosition.x - pocetakPoteza) * speed;
		}
		// Nazad kuci kroz scenu ucitavanja, kao iz bojanki
		if (Input.GetKeyUp(KeyCode.Escape)) {
			MedjuScenaLoader.sceneForLoadMedjuscena = 2;
			SceneManager.LoadScene(1);
		}
	}
}
