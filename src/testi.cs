using UnityEngine;

public class testi : MonoBehaviour {

	public Transform tedsti;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
