/*
 * Draws a texture loaded from Resources as an immediate-mode GUI image. The image is centred on
 * the object's local x/y and rotated by angle degrees around its own centre, both in the editor
 * and in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RotatableGuiItem : MonoBehaviour
{
	private Texture2D texture;
	private Vector2 pos = new Vector2(0f, 0f);
	public Vector2 size = new Vector2(47f, 49f);
	public float angle;
	private Rect rect;
	private Vector2 pivot;

	private void Start()
	{
		this.texture = Resources.Load("ppg_sel_menu_button") as Texture2D;
		this.UpdateSettings();
	}

	private void UpdateSettings()
	{
		this.pos = new Vector2(transform.localPosition.x, transform.localPosition.y);
		// The rect is centred on pos, so the pivot works out equal to pos: with size 47x49 at
		// (100, 200), the rect starts at (76.5, 175.5) and the pivot is (100, 200).
		this.rect = new Rect(this.pos.x - this.size.x * 0.5f, this.pos.y - this.size.y * 0.5f, this.size.x, this.size.y);
		this.pivot = new Vector2(this.rect.xMin + this.rect.width * 0.5f, this.rect.yMin + this.rect.height * 0.5f);
	}

	private void OnGUI()
	{
		// Restoring the saved matrix keeps later GUI drawing from being rotated too.
		Matrix4x4 matrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(this.angle, this.pivot);
		GUI.DrawTexture(this.rect, this.texture);
		GUI.matrix = matrix;
	}
}
