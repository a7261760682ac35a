using UnityEngine;

public class torchlight : MonoBehaviour {
	bool increasing = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		//Spot light (light coming from torch) width is creased/decreased 
		if(increasing)
			light.spotAngle += 0.25f;
		else
			light.spotAngle -= 0.25f;
		
		if(light.spotAngle >= 110)
			increasing = false;
		
		else if(light.spotAngle <= 80)
			increasing = true;

	}
}
