/*
 * Looks up CharacterMovement on the parent once in Start. It then clears that component's
 * collisionPlatform flag whenever a collider tagged jumping_flower enters or leaves this object's
 * trigger.
 */
using UnityEngine;

public class TestCollision : MonoBehaviour
{
	private CharacterMovement charMove;

	private void Start()
	{
		this.charMove = transform.parent.GetComponent<CharacterMovement>();
	}

	private void Update()
	{
	}

	public void OnTriggerExit(Collider collision)
	{
		if (collision.transform.tag == "jumping_flower")
		{
			this.charMove.collisionPlatform = false;
		}
	}

	public void OnTriggerEnter(Collider collision)
	{
		if (collision.transform.tag == "jumping_flower")
		{
			this.charMove.collisionPlatform = false;
		}
	}
}
