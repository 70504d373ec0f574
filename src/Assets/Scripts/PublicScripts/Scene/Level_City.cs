using UnityEngine;

public class Level_City : Level_Base {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}
}
