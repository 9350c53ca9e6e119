/*
 * Fills in the three mission rows and the progress slider for one assignment level.
 * SetAssignmentsBtn builds any missing row from the prefab, stacked 2 units apart starting at
 * InitialY. It then gives each row a mission name, description and goal from DataManager and a
 * tick state from MissionManager. Row i shows MissionType value Level + 20*i. For example, Level 3
 * shows missions 3, 23 and 43, and the label reads "Level 4".
 */
using System;
using UnityEngine;

public class AssignmentLevelManager : MonoBehaviour
{
	public static AssignmentLevelManager Instance;

	public GameObject AssignmentBtnPreFab;
	public AssignmentBtn[] Btns;

	public int CompletedGoals;

	public tk2dTextMesh LevelText;

	public tk2dUIScrollbar Slider;

	public int InitialY = -2;

	int initialy;

	void Awake()
	{
		// Whichever instance wakes last becomes Instance.
		if (Instance == null || Instance != this)
		{
			Instance = this;
		}
	}

	void Start()
	{

	}

	public void SetAssignmentsBtn(int Level)
	{
		// The loop below assumes Btns has at least three slots; an empty array is replaced with
		// three empty slots.
		if (Btns.Length == 0)
		{
			Btns = new AssignmentBtn[3];
		}

		Slider.Value = 0;
		int SpecificMissionBtn = 0;
		for (int i = 0; i < 3; i++)
		{
			if (Btns[i] == null)
			{
				GameObject btn = (GameObject)Instantiate(AssignmentBtnPreFab);
				btn.transform.parent = transform;
				btn.transform.localPosition = new Vector3(0, InitialY, 0);
				Btns[i] = btn.GetComponent<AssignmentBtn>();
				// InitialY is never reset, so rows are placed at -2, -4 and -6 only on the first
				// build.
				InitialY -= 2;
			}
			Btns[i].Title.text = SetSpace(Level + SpecificMissionBtn);
			Btns[i].Description.text = DataManager.instance.getMissionDescription((MissionType)(Level + SpecificMissionBtn));
			Btns[i].Goal = DataManager.instance.getMissionGoal((MissionType)(Level + SpecificMissionBtn));
			Btns[i].SetTick(MissionManager.instance.AssignmentStatus(i));

			if (MissionManager.instance.AssignmentStatus(i) == 1)
			{
				// Each cleared row adds 0.33, so three cleared rows bring the slider to 0.99.
				Slider.SetScrollPercentWithoutEvent(Slider.Value += 0.33f);
			}
			SpecificMissionBtn += 20;
		}
		LevelText.text = "Level " + (Level + 1);
	}

	private string SetSpace(int Value)
	{
		string s = ((MissionType)Value).ToString();

		s = s.Replace("_", " ");
		return s;
	}

	private void RemoveBtns()
	{
		if (Btns.Length == 0)
		{
			return;
		}
		for (int i = 0; i < Btns.Length; i++)
		{
			Destroy(Btns[i].gameObject);
		}
	}
	void Update()
	{

	}
}
