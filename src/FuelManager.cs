/*
 * Moves fuel between the two tanks, defuels them and flags imbalance.
 */
using UnityEngine;

public class FuelManager : MonoBehaviour
{
	public enum TankPosition
	{
		Left,
		Right
	}

	public float tankCapacity = 5000f;
	public float leftQuantity = 5000f;
	public float rightQuantity = 5000f;
	public float moveRate = 100f;
	public float defuelRate = 200f;
	public float asyShare = 0.1f;
	public bool isAsyState;

	public float getTankRatio(TankPosition tank)
	{
		return (tank == TankPosition.Left ? leftQuantity : rightQuantity) / tankCapacity;
	}

	private void Update()
	{
		InputManager input = InputManager.ActiveInputManager;
		// A positive value moves fuel from left to right, limited by what the left tank holds and
		// the room left in the right; a negative value works the other way. When both tanks are
		// full at 5000, both limits are 0 and nothing moves.
		float moved = Mathf.Clamp(input.moveFuelValue * moveRate * Time.deltaTime, -Mathf.Min(rightQuantity, tankCapacity - leftQuantity), Mathf.Min(leftQuantity, tankCapacity - rightQuantity));
		leftQuantity -= moved;
		rightQuantity += moved;
		if (input.isDefuelingLeft)
		{
			leftQuantity = Mathf.Max(0f, leftQuantity - defuelRate * Time.deltaTime);
		}
		if (input.isDefuelingRight)
		{
			rightQuantity = Mathf.Max(0f, rightQuantity - defuelRate * Time.deltaTime);
		}
		// With the defaults, the tanks count as imbalanced above a difference of 500.
		isAsyState = Mathf.Abs(leftQuantity - rightQuantity) > tankCapacity * asyShare;
	}
}
