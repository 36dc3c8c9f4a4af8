// Replacement for NGUI's TweenAlpha: drives the alpha of the SpriteRenderer on its object.
using UnityEngine;

public class TweenAlpha : UITweener {

	public float from;
	public float to;

	protected override void Apply(float factor)
	{
		GetComponent<SpriteRenderer>().color.a = from + (to - from) * factor;
	}
}
