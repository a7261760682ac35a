/*
 * Breakable object. Any trigger contact plays a break sound and calls destroy, which uses the
 * number drawn in Start to maybe drop a potion or coins. It then removes the vase and scatters six
 * shards.
 */
using UnityEngine;

public class vase : MonoBehaviour {
    public Transform shard;
    public AudioClip vaseBreak;
    public Transform coin;
    public Transform potion;

    private int random;

    // Use this for initialization
	void Start () {
        // Drawn once, so each vase's loot is decided when it spawns. The integer Range excludes
        // its upper bound, which gives a value from 1 to 1000.
        random = Random.Range(1, 1001);
	}

    void OnTriggerEnter(Collider collision)
    {
        AudioSource.PlayClipAtPoint(vaseBreak, transform.position);
        destroy();
    }
    private void spawnCoins(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            Transform thisCoin = Instantiate(coin, transform.position, coin.rotation) as Transform;
            thisCoin.name = "coin";
        }
    }
    public virtual void destroy()
    {
        if (random < 30) // 3% chance 
        {
            Instantiate(potion, transform.position, potion.rotation);
            

        }
        else if (random >= 30 && random < 70) // 4% chance
        {
            
            spawnCoins(Random.Range(6, 13));
        }
        else if (random >= 70 && random < 200) // 13% chance
        {
           
            spawnCoins(Random.Range(2, 6));
        }
        // Unity destroys the object at the end of the frame, so the shard loop below still runs at
        // this position.
        Destroy(gameObject);
      
        for (int i = 0; i < 6; i++)
        {
            Instantiate(shard, transform.position, Quaternion.identity);
            
        }
       
    }
    // Update is called once per frame
	void Update () {
	
	}
}
