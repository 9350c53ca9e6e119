// Stand-in for 2D Toolkit (tk2d): a text mesh, a sprite that keeps the name of the sprite it shows,
// and a scrollbar.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
}

public class tk2dSprite : MonoBehaviour
{
	public string spriteName = string.Empty;

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}

public class tk2dUIScrollbar : MonoBehaviour
{
	public float Value;

	public void SetScrollPercentWithoutEvent(float percent)
	{
		Value = percent;
	}
}
