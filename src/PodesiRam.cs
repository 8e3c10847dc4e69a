/*
 * Fits a picture frame to the screen's shape once, at start. The height-to-width ratio picks one
 * of five fixed settings for the middle piece's X scale and for the side pieces' X positions,
 * which mirror each other around zero, while the middle piece keeps its Y and Z scale.
 */
using UnityEngine;

public class PodesiRam : MonoBehaviour {
	public Transform levaStranaRam;
	public Transform desnaStranaRam;
	public Transform sredinaRam;

	float odnos;

	void Start () {
		// Ratio examples: 1080x1920 gives 1920/1080 = 1.78, which passes the first test, and
		// 768x1024 gives 1.33, which falls through to the last branch.
		odnos=(float)Screen.height/(float)Screen.width;
		
		if(odnos>1.7f){
			sredinaRam.localScale= new Vector3(1.16713f,sredinaRam.localScale.y,sredinaRam.localScale.z);
			levaStranaRam.localPosition=new Vector3(-1.298461f,levaStranaRam.localPosition.y,levaStranaRam.localPosition.z);
			// The right piece takes its Y and Z from the left piece, so both sides end at the same
			// height and depth.
			desnaStranaRam.localPosition=new Vector3(1.298461f,levaStranaRam.localPosition.y,levaStranaRam.localPosition.z);
		}else if(odnos>1.61f){
			//15/9
			sredinaRam.localScale= new Vector3(1.383f,sredinaRam.localScale.y,sredinaRam.localScale.z);
			levaStranaRam.localPosition=new Vector3(-1.4274f,levaStranaRam.localPosition.y,levaStranaRam.localPosition.z);
			desnaStranaRam.localPosition=new Vector3(1.4274f,levaStranaRam.localPosition.y,levaStranaRam.localPosition.z);
		}else if(odnos>1.59f){
			sredinaRam.localScale= new Vector3(1.4976f,sredinaRam.localScale.y,sredinaRam.localScale.z);
			levaStranaRam.localPosition=new Vector3(-1.496f,levaStranaRam.localPosition.y,levaStranaRam.localPosition.z);
			desnaStranaRam.localPosition=new Vector3(1.496f,levaStranaRam.localPosition.y,levaStranaRam.localPosition.z);
		}else if(odnos>1.49f){
			//3/2
			sredinaRam.localScale= new Vector3(1.694f,sredinaRam.localScale.y,sredinaRam.localScale.z);
			levaStranaRam.localPosition=new Vector3(-1.6136f,levaStranaRam.localPosition.y,levaStranaRam.localPosition.z);
			desnaStranaRam.localPosition=new Vector3(1.6136f,levaStranaRam.localPosition.y,levaStranaRam.localPosition.z);
		}else{			
			//4/3
			sredinaRam.localScale= new Vector3(2.09f,sredinaRam.localScale.y,sredinaRam.localScale.z);
			levaStranaRam.localPosition=new Vector3(-1.849587f,levaStranaRam.localPosition.y,levaStranaRam.localPosition.z);
			desnaStranaRam.localPosition=new Vector3(1.849587f,levaStranaRam.localPosition.y,levaStranaRam.localPosition.z);
		}
		
	}



}
