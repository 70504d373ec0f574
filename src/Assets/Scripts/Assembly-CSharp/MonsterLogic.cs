/*
 * Each LateUpdate moves the blood bar upbloodValue above the monster. Either death method removes
 * the game object 2.5 seconds later.
 */
using UnityEngine;

public class MonsterLogic:MonoBehaviour {

	public UIScrollBar blood;

	public float upbloodValue = 0.1f;

	void Start () {
	
	}
	
	public void MonsterGoDeath()
	{
		Invoke("ModDestroy",2.5f);
	}
	
	public void MonsterBeath()
	{
		Invoke("ModDestroy",2.5f);
	}

	void ModDestroy()
	{
		GameObject.Destroy(gameObject);
	}
	
	void LateUpdate()
	{
		blood.transform.position = transform.position + Vector3.up* upbloodValue;
	}

}
