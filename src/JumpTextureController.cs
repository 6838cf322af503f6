/*
 * Each call to ChangeTexture moves a colour-coded target on by one stage: the current texture name
 * picks a score award and the next texture. At the red stage it instead removes the ancestor's
 * SpringJoint and destroys that ancestor 0.9 seconds later.
 */
using UnityEngine;
using System.Collections;
public class JumpTextureController : MonoBehaviour {
	public Texture2D[] texture;
	Transform parentTrans;
	CharacterMovement charMove;
	// Use this for initialization
	void Start () {
		// The search starts from the parent, so the stored transform is the ancestor just below
		// the scene root.
		parentTrans = getParent(transform.parent);
		charMove = GameObject.Find("peterpan").transform.GetComponent<CharacterMovement>();
	}
	
	Transform getParent(Transform child){
		Transform prevChild = child;
		while(child.parent != null)
		{
		    prevChild = child;
		    child = child.transform.parent;
		}
		return prevChild;
	}
	public void ChangeTexture(){
		// The loop finds the index of the first material whose name contains _color, and the
		// texture on that material decides the stage.
		Material[] allMats = transform.renderer.sharedMaterials;
		int m=0;
		foreach(Material m1 in allMats){
			if(m1.name.Contains("_color")){
			break;
			}
			m++;
		}
		if(transform.renderer.sharedMaterials[m].mainTexture.name.Contains("green")){
			StartCoroutine(charMove.scoreChange(1000));
			// Writing through sharedMaterials changes the shared material, so every renderer that
			// uses it shows the new texture as well.
			transform.renderer.sharedMaterials[m].mainTexture = texture[1];
		}
		else if(transform.renderer.sharedMaterials[m].mainTexture.name.Contains("yellow")){
			StartCoroutine(charMove.scoreChange(500));
			transform.renderer.sharedMaterials[m].mainTexture = texture[2];
		}
		else if(transform.renderer.sharedMaterials[m].mainTexture.name.Contains("orange")){
			StartCoroutine(charMove.scoreChange(250));
			transform.renderer.sharedMaterials[m].mainTexture = texture[3];
		}
		else if(transform.renderer.sharedMaterials[m].mainTexture.name.Contains("red")){
			Destroy(parentTrans.transform.GetComponent<SpringJoint>());
			
			StartCoroutine (WaitASec(0.9f));
		}
	}
	IEnumerator WaitASec(float waitTime){
		yield return new WaitForSeconds(waitTime);
		Destroy(parentTrans.gameObject);
	}
}
