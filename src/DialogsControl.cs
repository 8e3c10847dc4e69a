/*
 * The coloring book's dialogs (settings and the like): dialogActive is true while one is open, so
 * the screens under it ignore Escape.
 */
using UnityEngine;

public class DialogsControl : MonoBehaviour {

	public static bool dialogActive;
	public GameObject[] dialozi;

	void Update(){
		dialogActive = System.Array.Exists(dialozi, d => d.activeSelf);
	}
}
