// Replacement for NGUI's TweenPosition: drives transform.localPosition.
using UnityEngine;

public class TweenPosition : UITweener {

	public Vector3 from;
	public Vector3 to;

	protected override void Apply(float factor)
	{
		transform.localPosition = new Vector3(from.x + (to.x - from.x) * factor, from.y + (to.y - from.y) * factor, from.z + (to.z - from.z) * factor);
	}
}
