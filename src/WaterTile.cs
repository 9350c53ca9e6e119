/*
 * Links a water tile to the reflection and water-base components on its parent, or on itself when
 * it has no parent. It tells both of them each time a camera is about to render it, in the editor
 * as well as in play.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WaterTile : MonoBehaviour
{
	public PlanarReflection reflection;
	public WaterBase waterBase;

	public void Start ()
	{
		AcquireComponents();
	}


	void AcquireComponents ()
	{
		// References already assigned in the inspector are kept, and the lookup runs only for
		// unset ones.
		if (!reflection)
		{
			if (transform.parent)
			{
				reflection = transform.parent.GetComponent<PlanarReflection>();
			}
			else
			{
				reflection = transform.GetComponent<PlanarReflection>();
			}
		}

		if (!waterBase)
		{
			if (transform.parent)
			{
				waterBase = transform.parent.GetComponent<WaterBase>();
			}
			else
			{
				waterBase = transform.GetComponent<WaterBase>();
			}
		}
	}

	public void OnWillRenderObject ()
	{
		if (reflection)
			reflection.WaterTileBeingRendered (transform, Camera.current);
		if (waterBase)
			waterBase.WaterTileBeingRendered (transform, Camera.current);
	}
}
