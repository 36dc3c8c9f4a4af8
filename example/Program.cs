using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for one patient's scene and replays the touches given as
/// argument triples &lt;tip&gt; &lt;object&gt; &lt;seconds&gt;, printing what each changed.
/// </summary>
static class Program
{
	static int Main(string[] args)
	{
		// Checked here because Build throws for a patient outside 1 to 4.
		if (args.Length == 0 || !int.TryParse(args[0], out int patient) || patient < 1 || patient > 4)
		{
			Console.WriteLine("usage: <patient 1-4> [<tip> <object> <seconds>]...");
			return 1;
		}
		var scene = ExampleScene.Build(patient);
		// Steps by whole triples; a last incomplete triple is ignored.
		for (int i = 1; i + 2 < args.Length; i += 3)
		{
			// Only objects carrying TheActualGameplayOnTools can act as tips.
			if (!scene.TryGetValue(args[i], out var tip) || tip.GetComponent<TheActualGameplayOnTools>() == null)
			{
				Console.WriteLine("unknown tip: " + args[i]);
				continue;
			}
			if (!scene.TryGetValue(args[i + 1], out var target))
			{
				Console.WriteLine("unknown object: " + args[i + 1]);
				continue;
			}
			int before = Engine.Objects.Count;
			// Invariant parse, so "0.5" reads the same in any locale; a malformed number throws.
			ExampleScene.Hold(tip, target, float.Parse(args[i + 2], CultureInfo.InvariantCulture));
			// Lets timed effects run out before the state is printed.
			ExampleScene.Wait(5);
			var sprite = target.GetComponent<SpriteRenderer>();
			var source = SoundManager.instance.audioSource2;
			Console.WriteLine(FormattableString.Invariant($"{tip.name} on {target.name}: alpha {(sprite == null ? "-" : sprite.color.a.ToString("0.00", CultureInfo.InvariantCulture))}, y {target.transform.localPosition.y:0.##}, active {target.activeSelf}, collider {target.GetComponent<Collider>().enabled}; progress {Progress(patient)}; clip {source.clip?.name ?? "none"} playing {source.isPlaying}; created {Engine.Objects.Count - before}; braces top {scene["topBraces"].activeSelf} bottom {scene["bottomBraces"].activeSelf}"));
		}
		return 0;
	}

	static int Progress(int patient)
	{
		switch (patient)
		{
			case 1: return GameOverScriptChar1.instance.count;
			case 2: return GameOverScriptChar2.instance.count;
			case 3: return GameOverScriptChar3.instance.count;
			// Reached only for patient 4, since Main rejects anything else.
			default: return GameOverScriptChar4.instance.count;
		}
	}
}
