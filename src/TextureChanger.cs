/*
 * On start, puts texture on the first renderer material whose name contains _color, taking its
 * index from the shared material list.
 */
using UnityEngine;

public class TextureChanger : MonoBehaviour
{
	public Texture2D texture;

	private void Start()
	{
		Material[] sharedMaterials = transform.renderer.sharedMaterials;
		int colorIndex = 0;
		foreach (Material material in sharedMaterials)
		{
			if (material.name.Contains("_color"))
			{
				break;
			}
			colorIndex++;
		}
		transform.renderer.materials[colorIndex].mainTexture = this.texture;
	}
}
