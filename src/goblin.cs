/*
 * Sets an enemy's damage and hp at start from its id, a dungeon-level band (below 5, 5 to 9, 10
 * and up) and the difficulty. Each update keeps collspot 0.3 units below the enemy's position.
 */
using UnityEngine;

public class goblin : enemy {
	
	public override void doOnStart(){
		
		if(id == "goblin"){
			if(charstats.dungeonLevel < 5){
				// Example: difficulty 2 at dungeon level 3 gives damage 10 + 4 = 14 and hp 20 + 6
				// = 26.
				damage = 10 + charstats.difficulty * 2;
				hp = 20 + charstats.difficulty * 3;
			}
			else if(charstats.dungeonLevel >= 5 && charstats.dungeonLevel < 10){
				damage = 15 + charstats.difficulty * 3;
				hp = 35 + charstats.difficulty * 3;
			}
			else {
				damage = 20 + charstats.difficulty * 3;
				hp = 50 + charstats.difficulty * 3;
			}
		}
		
		else if(id == "reaper"){
			if(charstats.dungeonLevel < 5){
				damage = 10 + charstats.difficulty * 2;
				hp = 12;
			}
			else if(charstats.dungeonLevel >= 5 && charstats.dungeonLevel < 10){
				damage = 50 + charstats.difficulty * 10;
				hp = 50;
			}
			else {
				damage = 20 + charstats.difficulty * 3;
				hp = 36;
			}
		}
	}
	
	public override void doOnUpdate(){
		collspot = new Vector3 (this.transform.position.x, this.transform.position.y-0.3f, this.transform.position.z);
	}
}
