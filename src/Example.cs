/*
 * Spawns a copy of the dot prefab at this object's position each time it moves at least one unit
 * right of the last spawn.
 */
using UnityEngine;

public class Example : MonoBehaviour {
	
	public GameObject dot;
	private Vector3 vec = Vector3.zero;
	private float previousx;
	private float previousy;
	private float sx;
	// Use this for initialization
	void Start () {
				previousy = transform.position.y;
				previousx = transform.position.x;
		}
	
	// Update is called once per frame
	void Update () {
				// With previousx at 0, a dot appears once x reaches 1, and the next once x reaches
				// 2.
				if (previousx + 1 <= transform.position.x) {
						Instantiate (dot, transform.position, Quaternion.identity);
						previousy = transform.position.y;
						previousx = transform.position.x;
				}
		}
}
