/*
 * Enemy subclass whose health and contact damage scale with charstats.difficulty. It hurts the
 * player whenever it touches an object tagged GameController.
 */
using UnityEngine;

public class tentacle : enemy {

	void ignoreCollision(string tag)
	{
		
		GameObject[] Objects = GameObject.FindGameObjectsWithTag(tag);
		foreach (GameObject elem in Objects)
		{
			if (elem.GetComponent("Collider"))
			{
				if (elem != gameObject)
				{
					Physics.IgnoreCollision (collider, elem.collider);
				}
			}
		}
	}

	void OnCollisionEnter(Collision c){
		if(c.gameObject.tag == "GameController"){
			// Looks up the player by the object name "character(Clone)". OnCollisionStay below
			// repeats the hit on every physics step while contact lasts.
			GameObject.Find("character(Clone)").GetComponent<charstats>().takeDamage(damage, true, true);
		}
	}

	void OnCollisionStay(Collision c){
		if(c.gameObject.tag == "GameController"){
			GameObject.Find("character(Clone)").GetComponent<charstats>().takeDamage(damage, true, true);
		}
	}

	public override void doOnStart ()
	{
		// At difficulty 2, hp is 300 + 100 = 400 and damage is 15 + 10 = 25.
		hp = 300 + charstats.difficulty * 50;
		damage = 15 + charstats.difficulty * 5;
		ignoreCollision ("Floor");
		ignoreCollision ("unbreakable");
	}
}
