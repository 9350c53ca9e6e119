/*
 * An on/off toggle. Each click flips Active, swaps which of Off and On is shown, points
 * Btn2Instance.SlideScript at the matching slide script and then notifies settingBtn.
 */
using UnityEngine;

public class OnOffProperties : MonoBehaviour {
	public SettingBtnProperties settingBtn;
	public Btn2Properties Btn2Instance;
	public GameObject Off;
	public GameObject On;
	

	public ButtonSlideScript OnScript;
	public ButtonSlideScript OffScript;

	public bool Active;
 
	public int OrderInList;

	// Use this for initialization
	void Start () {
		
	}

	public void OnClick()
	{
		 
		SetActiveBtn ();
	}

	public void OnOn()
	{ 	  
		// When Active becomes true, the Off object is the one made visible.
		Off.SetActive (true);
		On.SetActive (false);
		Active= true;

		Btn2Instance.SlideScript =OffScript;
  

	}

	public void OnOff()
	{   
 
		Off.SetActive (false);
		On.SetActive (true);
		Active= false;
		Btn2Instance.SlideScript =OnScript;
  
	}

	void SetActiveBtn()
	{
		if (Active) {

			OnOff();

		} else {

			OnOn();
		}

		// Runs after either branch, so settingBtn sees the new state.
		settingBtn.OnItemClick();
	}


}
