// Stand-in for Unity's Standard Assets water (PlanarReflection and WaterBase), a renderer: it
// records and logs each tile and camera that it is told of, once a pair.
using System.Collections.Generic;
using UnityEngine;

public abstract class RenderedWater : MonoBehaviour
{
	public List<string> Rendered = new List<string>();

	public void WaterTileBeingRendered(Transform tile, Camera camera)
	{
		string pair = tile.name + " by " + camera.name;
		if (!Rendered.Contains(pair))
		{
			Rendered.Add(pair);
			Debug.Log(GetType().Name + ": " + pair);
		}
	}
}

public class PlanarReflection : RenderedWater
{
}

public class WaterBase : RenderedWater
{
}
