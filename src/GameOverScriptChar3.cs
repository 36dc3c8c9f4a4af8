using UnityEngine;

/// <summary>
/// The progress of patient panel 3: one count a solved problem.
/// </summary>
public class GameOverScriptChar3 : MonoBehaviour {

	public static GameOverScriptChar3 instance;
	public int count;

	void Awake()
	{
		instance = this;
	}

	public void IncreaseCountByOne()
	{
		count++;
	}
}
