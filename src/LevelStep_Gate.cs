/*
 * A step that finishes only after Pass is called.
 */
using UnityEngine;

public class LevelStep_Gate : LevelStep
{
	public GameObject TargetGO;
	private bool passed;

	public void Pass()
	{
		passed = true;
	}

	public override bool isAccomplished()
	{
		return passed;
	}
}
