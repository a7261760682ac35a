using UnityEngine;

public class ladder : MonoBehaviour {
	
	private float distance;
	private GameObject player;
    
	// Use this for initialization
	void Start () {
		player = GameObject.Find("character(Clone)");
	}
	
	// Update is called once per frame
	void Update () {
		distance = (transform.position - player.transform.position).sqrMagnitude;
		
		if (distance < 50) {
			Move.ladder = true;
		}
		
	}
}
