/*
 * Saves the sibling OnOffProperties state under "Setting" plus its OrderInList, as 1 or 0.
 */
using UnityEngine;

public class SettingBtnProperties : MonoBehaviour
{
	public void OnItemClick()
	{
		OnOffProperties onOff = GetComponent<OnOffProperties>();
		PlayerPrefs.SetInt("Setting" + onOff.OrderInList, onOff.Active ? 1 : 0);
	}
}
