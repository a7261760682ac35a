using UnityEngine;

public class damageNumber : MonoBehaviour {

	public float destroyTimer = 30;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale = new Vector3 (transform.localScale.x + Time.deltaTime*2, transform.localScale.y + Time.deltaTime*2.5f, 0);

		destroyTimer -= Time.deltaTime * 25;

		if(destroyTimer <= 0) {
			Destroy(gameObject);	
		}
	}

}
