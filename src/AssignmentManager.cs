using UnityEngine;

public class AssignmentManager : MonoBehaviour
{
	public GameObject Level;

	public int CurrentLevel;

	public static AssignmentManager Instance;

	MissionManager missionManager;

	public AssignmentLevelManager assignmentlevel;

	bool FirstTime;
	void Awake()
	{
		if (Instance == null || Instance != this)
		{
			Instance = this;
		}
	}

	// Use this for initialization
	void Start()
	{
		SetAssignments();
		// FirstTime is set only after the first Start. Any OnEnable before that is skipped, and
		// Start builds the buttons. Every later enable rebuilds them.
		FirstTime = true;
	}

	void OnEnable()
	{
		if (FirstTime)
			SetAssignments();
	}

	// Update is called once per frame
	void Update()
	{

	}

	private void SetAssignments()
	{
		missionManager = MissionManager.instance;
		CurrentLevel = missionManager.GetAssignmentLevel();
		assignmentlevel.SetAssignmentsBtn(CurrentLevel);
		// The level is stored zero-based but named one-based, like the level text.
		assignmentlevel.gameObject.name = "Level " + (CurrentLevel + 1);
	}
}
