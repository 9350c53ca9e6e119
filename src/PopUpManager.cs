/*
 * Exposes an IsPopOn flag through the Instance set in Awake.
 */
using UnityEngine;

public class PopUpManager : MonoBehaviour
{
	public static PopUpManager Instance;

	public bool IsPopOn;

	void Awake()
	{
		Instance = this;
	}
}
