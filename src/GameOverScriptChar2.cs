using UnityEngine;

/// <summary>
/// The progress of patient panel 2: one count a solved problem.
/// </summary>
public class GameOverScriptChar2 : MonoBehaviour {

	public static GameOverScriptChar2 instance;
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
