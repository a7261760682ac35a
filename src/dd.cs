using UnityEngine;

public class dd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		animation.Play("kak");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
