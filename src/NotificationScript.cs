using UnityEngine;

public class NotificationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
 
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// If the flag in Values[0] is false, the whole badge object is destroyed.
	/// </summary>
	void SetNotification(object[] Values)
	{
		if ((bool)Values[0]) {

			GetComponentInChildren<tk2dTextMesh>().text = (string)Values[1];
  
			
		} else {
			Destroy(gameObject);
		}
	}

 
}
