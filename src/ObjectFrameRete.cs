/*
 * Extends ObjectFrame with only a public array of Vector3 positions.
 */
using UnityEngine;

public class ObjectFrameRete : ObjectFrame {
	
	public Vector3[] pos;
}
