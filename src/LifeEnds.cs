using UnityEngine;
public class LifeEnds : MonoBehaviour {
	CharacterColliderControl colliderControl;
	// Use this for initialization
	void Start () {
		colliderControl = this.gameObject.GetComponent<CharacterColliderControl>();
	}
	
	/// <summary>
	/// Matches by tag, not name, and both matches only log.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.transform.tag =="shootFlower"){
				    print("shppting flower");
				}
				if(other.transform.tag =="bullet"){
				    print("Bullet");
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
