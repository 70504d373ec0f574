/*
 * Rotates by speed degrees per second every frame; the default spins Z at -30.
 */
using UnityEngine;

/// <summary>
/// 启用时一直转动
/// </summary>
public class MyRotateThis : MonoBehaviour
{
	public Vector3 speed = new Vector3(0, 0, -30);

	void Update()
	{
		transform.Rotate(speed * Time.deltaTime);
	}
}
