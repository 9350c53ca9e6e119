/*
 * Logs the attached camera's clear flags each time the component is enabled.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
	private void OnEnable()
	{
		Debug.Log(camera.clearFlags.ToString());
	}

	private void Update()
	{
	}
}
