/*
 * Spawns the MT hero at the StartPoint-tagged object and sets it as duplicateCamera's target, so
 * both must exist.
 */
using UnityEngine;

public class Level_Duplicate : Level_Base {
    public void Start () {
        GameObject MT = StaticFuns.CreateHero("MT");

        GameObject sp = GameObject.FindGameObjectWithTag("StartPoint");

        MT.transform.position = sp.transform.position;

        duplicateCamera.target = MT.transform;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
