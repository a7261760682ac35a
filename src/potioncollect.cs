using UnityEngine;

public class potioncollect : MonoBehaviour {

	public string name;
	public int effect;
	public string color;

	// Use this for initialization
	void Start () {
		//one of the six potions of this run
		int kind = Random.Range(0, universal.potionnames.Length);
		name = universal.potionnames[kind];
		effect = universal.potioneffects[kind];
		if(effect == 0 || effect == 3 || effect == 5){
			color = "<color=red>";
		}
		else {
			color = "<color=lime>";
		}
	}
}
