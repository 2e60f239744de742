using UnityEngine;

/// <summary>
/// Sits on the player's attack-area child and hands its triggers on to the PlayerController. The
/// child is not tagged "Player": whoever meets a "Player" collider reads PlayerController off it.
/// </summary>
public class PlayerAttackArea : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		PlayerController.Instance.OnAttackAreaTriggerEnter(other);
	}

	void OnTriggerStay2D(Collider2D other)
	{
		PlayerController.Instance.OnAttackAreaTriggerStay(other);
	}
}
