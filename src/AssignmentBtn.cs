using UnityEngine;

public class AssignmentBtn : MonoBehaviour
{
	public tk2dTextMesh Title;
	public tk2dTextMesh Description;

	public int Goal;
	public bool IsCleared;
	public tk2dSprite Tick;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// A value of 1 marks the mission cleared. Any other value shows the pending icon and clears
	/// IsCleared.
	/// </summary>
	public void SetTick(int Value)
	{
		if (Value == 1)
		{
			Tick.SetSprite("right_sign");
			IsCleared = true;
		}
		else
		{
			Tick.SetSprite("pendingicon");
			IsCleared = false;
		}
	}

}
