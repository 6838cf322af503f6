/*
 * Declares Unity start, update, trigger and collision callbacks, all with empty bodies.
 */
using UnityEngine;

public class Throntrigger : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
	}

	private void OnCollisionEnter(Collision collider)
	{
	}
}
