using UnityEngine;

public class TextureChanger : MonoBehaviour
{
	public Texture2D texture;

	private void Start()
	{
		Material[] sharedMaterials = base.transform.renderer.sharedMaterials;
		int num = 0;
		checked
		{
			foreach (Material material in sharedMaterials)
			{
				if (material.name.Contains("_color"))
				{
					break;
				}
				num++;
			}
			// Using materials gives this renderer its own copies, so other objects keep their
			// texture.
			base.transform.renderer.materials[num].mainTexture = this.texture;
		}
	}
}
