using UnityEngine;

/// <summary>
/// The progress of patient panel 4: one count a solved problem.
/// </summary>
public class GameOverScriptChar4 : MonoBehaviour {

	public static GameOverScriptChar4 instance;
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
