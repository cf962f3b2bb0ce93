// Small replacement for NGUI (not NGUI itself): a widget that shows a texture.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
	/// <summary>Not clamped: the tools read it past 1.</summary>
	public float alpha = 1f;
	public float fillAmount = 1f;
	public int width = 100;
	public int height = 100;
	public float aspectRatio = 1f;

	/// <summary>Sizes the widget to its texture and sets the scale back to one.</summary>
	public void MakePixelPerfect()
	{
		if (mainTexture)
		{
			width = mainTexture.width;
			height = mainTexture.height;
		}
		transform.localScale = Vector3.one;
	}
}
