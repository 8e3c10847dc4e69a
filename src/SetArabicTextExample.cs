using UnityEngine;

public class SetArabicTextExample : MonoBehaviour {
	
	public string text;

	// Use this for initialization
	void Start () {
		//insert the text that contain Arabic characters
		//in GUIText component to get it fixed.
		gameObject.GetComponent<GUIText>().text = 
			"This sentence (wrong display):\n" + text +"\n\nWill appear correctly as:\n" + ArabicSupport.ArabicFixer.Fix(text, false, false);
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
