/*
 * Slides the object 100 units along world x at a constant speed, starting from where it stood when
 * Start ran.
 */
using UnityEngine;

public class Testing : MonoBehaviour
{
	public Transform target;
	public float speed = 10f;
	public float smooth = 5f;
	private Vector3 startMarker;
	private Vector3 endMarker;
	private float startTime;
	private float journeyLength;

	private void Start()
	{
		this.startMarker = transform.position;
		this.endMarker = new Vector3(transform.position.x + 100f, transform.position.y, transform.position.z);
		this.startTime = Time.time;
		this.journeyLength = Vector3.Distance(this.startMarker, this.endMarker);
	}

	private void Update()
	{
		float distCovered = (Time.time - this.startTime) * this.speed;
		// Vector3.Lerp clamps t to 1, so with speed 10 the object reaches the end after 10 s and
		// stays there.
		float t = distCovered / this.journeyLength;
		transform.position = Vector3.Lerp(this.startMarker, this.endMarker, t);
	}
}
