/*
 * Component with only an empty Start, so attaching it has no effect.
 */
using UnityEngine;

public class SrediKapeIKose : MonoBehaviour {
    
	void Start () {
	}
}
