/*
 * Breakable crate that rolls its loot once in Start; when a trigger first enters it, it drops that
 * loot, may scatter coins and shatters into splinters.
 */
using UnityEngine;

public class crate : MonoBehaviour {
	public Transform splinter;
	public AudioClip crateDestroy;
	public Transform item;
	public Transform bomb;
	public Transform coin;
	public Transform potion;
	private int random;
	private bool isTriggered;

	void Start () {
		// A roll of 1 to 1000 gives an item for 1-30 (3%), a bomb for 31-100 (7%), a potion for
		// 101-200 (10%) and no drop above that.
		random = Random.Range(1, 1001);
	}

	//Jos kratea päästään ampumaan, murtuu se
	void OnTriggerEnter(Collider collision) {
		AudioSource.PlayClipAtPoint(crateDestroy, transform.position);
		// The sound plays on every trigger, but isTriggered lets destroy run only once.
		if(!isTriggered) {
			destroy();
		}
		isTriggered = true;
	}

	private void spawnCoins(int amount) {
		for(int i = 0; i < amount; i++) {
			Transform thisCoin = Instantiate(coin, transform.position, coin.rotation) as Transform;
			thisCoin.name = "coin";
		}
	}

	public virtual void destroy() {
		if(random < 31) {
			Instantiate(item, transform.position, item.rotation);
		} else if(random >= 31 && random < 101) {  //simple bomb
			Instantiate(bomb, transform.position, bomb.rotation);
		} else if(random >= 101 && random < 201) {
			Transform apotion = Instantiate(potion, transform.position, potion.rotation) as Transform;
			apotion.rigidbody.velocity = new Vector3(Random.Range(-15, 15), Random.Range(5, 20), 0);
		}
		
		// 1 in 10 chance of coins; of those, 4 in 5 give 1 to 6 coins and the rest 7 to 20.
		if(Random.Range(1, 11) == 10) {
			if(Random.Range(1, 6) < 5) {
				spawnCoins(Random.Range(1, 7)); //1-6
			} else {
				spawnCoins(Random.Range(7, 21)); //7-20
			}
		}

		// Destroy takes effect at the end of the frame, so the splinters below still spawn at the
		// crate's position.
		Destroy(gameObject);
		
		for (int i = 0; i < 6; i++) {
			Instantiate(splinter, transform.position, Quaternion.identity);
		}
	}

	// Update is called once per frame
	void Update () {	
	}
}
