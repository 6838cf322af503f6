/*
 * Drives a CharacterController in two phases. Before launch, it only applies gravity and records
 * whether the last Move hit something below. Releasing the left mouse button copies the current
 * velocity, sets an upward jump speed and switches to the launched phase. Once launched, it moves
 * the character along its local x axis each frame, lets the Jump button start a jump while
 * grounded, and cuts horizontal movement while airborne.
 */
using System;
using UnityEngine;

public class TestCharMovement : MonoBehaviour
{
	private Vector3 movement = Vector3.zero;
	private float jumpSpeed = 18f;
	private float inAirMultiplier = 0.25f;
	private float forwardSpeed = 14f;
	private Transform thisTransform;
	private CharacterController character;
	private Vector3 velocity;
	[NonSerialized]
	public CollisionFlags flags;
	[NonSerialized]
	public bool grounded;
	[NonSerialized]
	public bool launched;

	private void Start()
	{
		this.thisTransform = GetComponent<Transform>();
		this.character = GetComponent<CharacterController>();
		this.launched = false;
		this.character.height = 6f;
		this.character.radius = 0.8f;
		this.character.center = new Vector3(0.57f, 3.1f, 0f);
		animation["idle"].layer = 1;
		animation["Jump_Antic"].wrapMode = WrapMode.Loop;
		animation["Jump_Antic"].layer = 1;
		animation["Jump_Antic"].wrapMode = WrapMode.Once;
		animation["Jump_Floating"].layer = 1;
		animation["Jump_Floating"].wrapMode = WrapMode.Once;
		animation["Jump_Settle"].layer = 1;
		animation["Jump_Settle"].wrapMode = WrapMode.Once;
		animation["Jump_Settle"].speed = 1f;
		animation["Jump_Takeoff"].layer = 1;
		animation["Jump_Takeoff"].wrapMode = WrapMode.Once;
	}

	private void Update()
	{
		if (this.launched)
		{
			// The half-length local x direction times forwardSpeed 14 gives 7 units per second
			// sideways before any in-air cut.
			this.movement = this.thisTransform.TransformDirection(new Vector3(0.5f, 0f, 0f));
			this.movement *= this.forwardSpeed;
			if (this.character.isGrounded)
			{
				if (Input.GetButtonUp("Jump"))
				{
					this.velocity = this.character.velocity;
					this.velocity.y = this.jumpSpeed;
				}
			}
			else
			{
				this.velocity.y += Physics.gravity.y * Time.deltaTime;
				// In the air, the horizontal part drops to a quarter, from 7 to 1.75 units per
				// second.
				this.movement.x *= this.inAirMultiplier;
			}
			this.movement += this.velocity;
			// Gravity is added at its full per-second value on top of the stored velocity, and
			// then the whole sum is scaled by the frame time.
			this.movement += Physics.gravity;
			this.movement *= Time.deltaTime;
			this.character.Move(this.movement);
			if (this.character.isGrounded)
			{
				// Landing clears the stored jump velocity, so the next frame starts from gravity
				// alone.
				this.velocity = Vector3.zero;
			}
		}
		else
		{
			this.velocity.y += Physics.gravity.y * Time.deltaTime;
			this.movement += this.velocity;
			this.movement += Physics.gravity;
			this.movement *= Time.deltaTime;
			this.flags = this.character.Move(this.movement);
			this.grounded = ((this.flags & CollisionFlags.CollidedBelow) != CollisionFlags.None);
			if (Input.GetMouseButtonUp(0))
			{
				this.velocity = this.character.velocity;
				this.velocity.y = this.jumpSpeed;
				this.launched = true;
			}
		}
	}
}
