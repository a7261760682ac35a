using UnityEngine;

public class keepOnLoad : MonoBehaviour {
	
	public static int duplicate;
	public string name;

	// Use this for initialization
	void Awake () {
		gameObject.name = name + duplicate;
		DontDestroyOnLoad(gameObject);
		Destroy (GameObject.Find(name+"1"));
		if(duplicate < 1){
			duplicate ++;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
