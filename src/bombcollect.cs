/*
 * Bomb pickup that is a triple pack one time in ten and is shown in a different sprite column. It
 * adds 1 or 3 bombs when the GameController-tagged object touches it.
 */
using UnityEngine;

public class bombcollect : powerup {
    public AudioClip bombClip;
    int random;
    bool triplePack = false;
    public override void doOnStart()
    {
        // Random.Range(1, 11) returns 1 to 10, so only 10 makes a triple pack.
        random = Random.Range(1, 11);
        if (random == 10) { triplePack = true; }
        if (!triplePack)
        {
            GetComponent<charAnimation>().setNumbers(2, 1, 0, 0, 1, 100);
        } else
        {
            GetComponent<charAnimation>().setNumbers(2, 1, 0, 1, 1, 100);
        }
    }

    void OnCollisionEnter(Collision c)
    {
        if (c.gameObject.tag == "GameController")
        {
            if (!triplePack)
            {
                charstats.amountBombs += 1;
            } else if (triplePack)
            {
                charstats.amountBombs += 3;
            }
            AudioSource.PlayClipAtPoint(bombClip, transform.position);
            Destroy(this.gameObject);
        }
    }
	void Update () {
	}
}
