using UnityEngine;

public class powerup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		doOnStart();
	}

	public virtual void doOnStart() {}
}
