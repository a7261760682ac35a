/*
 * A chest that spawns particles at random while closed. When open() is called, it switches its
 * animation to a fixed frame and spawns one item and a burst of coins.
 */
using UnityEngine;

public class chest : MonoBehaviour {
	public Transform item;
	public Transform coin;
	public bool isOpen;
	public Transform chestParticle;
	// Use this for initialization
	void Start () {
	
	}

	private void spawnCoins(int amount){
		for (int i = 0; i < amount; i++) {
			Transform thisCoin=Instantiate(coin, transform.position, coin.rotation) as Transform;
			thisCoin.name="coin";
		}
	}

	public void open(){
		isOpen = true;
		GetComponent<charAnimation>().setNumbers(2,1,0,1,1,100);

		Transform itemclone=Instantiate(item, new Vector3(transform.position.x,transform.position.y,59.99f), item.rotation) as Transform;
		// Random.Range with ints excludes the upper bound, so this draws 1 to 100: 80% of items
		// get rare 2 and 20% get rare 3.
		if (Random.Range (1, 101) > 20) {
			itemclone.GetComponent<collect>().rare=2;
				} else {
						itemclone.GetComponent<collect>().rare=3;
				}
		// This draws 1 to 9, so 8 chests in 9 drop 10 coins and 1 in 9 drops 50.
		if (Random.Range (1, 10) > 1) {
						spawnCoins (10);
				} else {
						spawnCoins (50);
				}
	}
	
	// Update is called once per frame
	void Update () {
		// Draws 1 to 6, so a particle spawns on about one frame in six.
		if (Random.Range (1, 7) == 1 && isOpen == false) {
			Instantiate(chestParticle, new Vector3(Random.Range(transform.position.x-4, transform.position.x+5), transform.position.y-2, transform.position.z), chestParticle.rotation);
		}
	}
}
