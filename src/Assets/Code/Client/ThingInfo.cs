/*
 * Saved id, position, angles and scalss of one table object.
 */
using UnityEngine;

/// <summary>
/// 台面上的金币(Id为100)和宝箱(Id为ENUM_BoxType)
/// </summary>
public class ThingInfo
{
	public int Id;
	public Vector3 position;
	public Vector3 angles;
	public Vector3 scalss;
}
