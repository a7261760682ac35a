/*
 * On spawn, plays a blast sound and animation, then hits every scene object within
 * charstats.bombRadius of squared distance, skipping itself and objects tagged bomb, unbreakable
 * or Item. Crates get destroy, the player takes 25 damage, enemies other than arrows take 99, and
 * anything else leaves four dirt pieces and is removed.
 */
using UnityEngine;

public class explosion : MonoBehaviour {
	public AudioClip boom;
	public Transform flyingDirt;
	int timer =501;
	// Use this for initialization
	void Start () {
				audio.PlayOneShot (boom, AudioListener.volume);
				GetComponent<charAnimation> ().playOnce (8, 1, 0, 0, 6, 4, 1000,false);

				foreach (Object obj in FindSceneObjectsOfType(typeof(GameObject))) {
						GameObject sceneObj = (GameObject)obj;
						float distance = (transform.position - sceneObj.transform.position).sqrMagnitude;
			// The squared distance is compared directly with bombRadius, so that value acts as a
			// squared radius.
			if (distance < charstats.bombRadius && sceneObj.gameObject != gameObject && sceneObj.gameObject.tag != "bomb" &&  sceneObj.gameObject.tag!="unbreakable" && sceneObj.gameObject.tag != "Item") {
								if (sceneObj.gameObject.tag == "Crate") {
										sceneObj.SendMessage ("destroy");
								}
								else if (sceneObj.gameObject.tag=="GameController"){//PLAYER!
								sceneObj.GetComponent<charstats>().takeDamage(25,true,true);
							
										}
								else if(sceneObj.gameObject.tag=="enemy" && sceneObj.gameObject.name!="arrow(Clone)"){

										sceneObj.gameObject.GetComponent<enemy>().takeDamage(99,false);

								}
								else {
										for (int i =0; i<4;i++){
											Instantiate(flyingDirt,sceneObj.gameObject.transform.position,flyingDirt.rotation);
										}
										Destroy (sceneObj.gameObject);
							
								}
						}
				}

	}

		// Update is called once per frame
		void Update () {

				// Counts frames, not seconds, so the 501-frame lifetime varies with frame rate.
				timer--;
				if (timer <= 0) {
						Destroy (gameObject);
				}
		}
}
