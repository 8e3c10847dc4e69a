using UnityEngine;
using System;

public class Fix3dTextCS : MonoBehaviour {

	public string text;
	
	//Additional tags to control ArabicSupport
	public bool tashkeel = true;		//false: ignore any tashkeel in the end of word.
	
	//Convert Numbers
	public bool hinduNumbers = true;	//Ok:true, false



	// Use this for initialization
	void Start () {
		//insert the text that contain Arabic characters
		//in TextMesh component to get it fixed.
		
		//you have to fix the text before setting it.
		gameObject.GetComponent<TextMesh>().text = ArabicSupport.ArabicFixer.Fix(text, tashkeel, hinduNumbers);
	}





	// Update is called once per frame
	void Update () {

	}
}
