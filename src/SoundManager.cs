using UnityEngine;

/// <summary>
/// Plays the game's sounds on audioSource2, one clip a sound.
/// </summary>
public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Set by the latest Awake, so the last SoundManager woken is the one callers reach.
	/// </summary>
	public static SoundManager instance;
	public AudioSource audioSource2;

	public AudioClip medicalDrill;
	public AudioClip brush;
	public AudioClip bracesApplying;
	public AudioClip removingChocolate;
	public AudioClip sprayingOnProblems;
	public AudioClip sprayingOnProblemsFromwhitener;
	public AudioClip salivaCleaning;
	public AudioClip fungusSolvingByInjection;
	public AudioClip removingBlackTeeth;

	void Awake()
	{
		instance = this;
	}

	// The drill loops until loopingCancel or until the tool is lifted.
	public void MedicalDrillSound()
	{
		Play(medicalDrill, true);
	}

	public void BrushSound()
	{
		Play(brush, false);
	}

	public void BracesApplying()
	{
		Play(bracesApplying, false);
	}

	public void RemovingChocolate()
	{
		Play(removingChocolate, false);
	}

	public void SprayingOnProblems()
	{
		Play(sprayingOnProblems, false);
	}

	public void SprayingOnProblemsFromwhitener()
	{
		Play(sprayingOnProblemsFromwhitener, false);
	}

	public void SalivaCleaning()
	{
		Play(salivaCleaning, false);
	}

	public void FungusSolvingByInjection()
	{
		Play(fungusSolvingByInjection, false);
	}

	public void RemovingBlackTeeth()
	{
		Play(removingBlackTeeth, false);
	}

	/// <summary>
	/// Stops whatever clip is playing, not only the drill.
	/// </summary>
	public void loopingCancel()
	{
		audioSource2.Stop();
	}

	/// <summary>
	/// One source for every sound: a new sound cuts off the one playing, and its loop flag replaces
	/// the previous one.
	/// </summary>
	void Play(AudioClip clip, bool loop)
	{
		audioSource2.clip = clip;
		audioSource2.loop = loop;
		audioSource2.Play();
	}
}
