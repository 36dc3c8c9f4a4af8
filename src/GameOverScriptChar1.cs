using UnityEngine;

/// <summary>
/// The progress of patient panel 1: one count a solved problem.
/// </summary>
public class GameOverScriptChar1 : MonoBehaviour {

	public static GameOverScriptChar1 instance;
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
