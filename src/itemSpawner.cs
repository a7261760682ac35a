using UnityEngine;

public class itemSpawner : MonoBehaviour {

	public Transform item;

	// Use this for initialization
	void Start () {
		Transform itSpawned = Instantiate(item, transform.position, item.rotation) as Transform;
		itSpawned.GetComponent<collect>().itemtype = 0;
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
