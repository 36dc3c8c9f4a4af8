// Replacement for NGUI's tween base, which no registry serves: moves a factor from 0 to 1 over
// duration once played, and hands it to the tween to apply.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {

	public float duration = 1;
	float factor;
	bool playing;

	public void ResetToBeginning()
	{
		factor = 0;
	}

	public void Play()
	{
		playing = true;
	}

	void Update()
	{
		if (!playing)
		{
			return;
		}
		factor = Math.Min(1, factor + Time.deltaTime / duration);
		Apply(factor);
		playing = factor < 1;
	}

	protected abstract void Apply(float factor);
}
