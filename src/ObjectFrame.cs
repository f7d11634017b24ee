/*
 * One recorded position and rotation of an object.
 */
using UnityEngine;

public class ObjectFrame
{
	public Vector3 position;
	public Quaternion rotation;
}
