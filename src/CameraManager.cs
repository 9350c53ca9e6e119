using UnityEngine;

public class CameraManager : MonoBehaviour
{
	private void OnEnable()
	{
		Debug.Log(base.camera.clearFlags.ToString());
	}

	private void Update()
	{
	}
}
