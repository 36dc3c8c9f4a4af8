using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Loads a patient's scene in code, as Unity would load it: scenes are not written, and art and
/// clips are blank placeholders. Every object the touches can name is kept by name.
/// </summary>
public static class ExampleScene
{
	/// <summary>
	/// Seconds per Engine.Step; Wait and Hold turn every duration into whole steps of this size.
	/// </summary>
	public const float step = 0.02f;

	/// <summary>
	/// Each tool object is named after its tip without the "PartToBeUsed" suffix, e.g.
	/// "ToothBrush".
	/// </summary>
	static readonly string[] tips = { "ToothHoleCleanerPartToBeUsed", "ToothBrushPartToBeUsed", "ToothWhitenerPartToBeUsed", "ToothChocolatePluckerPartToBeUsed", "FoulCleanerPartToBeUsed", "GermCleanerPartToBeUsed", "BracesPartToBeUsed", "SalivaCleanerPartToBeUsed", "FungusCleanerPartToBeUsed", "BlackTeethRemoverPartToBeUsed", "AirPressurePartToBeUsed" };
	static readonly string[] fading = { "teeth-hole-top-left", "teeth-hole-top", "teeth-hole-bottom-left", "teeth-hole-bottom", "rigth-plaque", "left-plaque", "top-teethBAD", "bottom-right-teethBAD", "bottom-left-teethBAD", "green-foul", "Germ1", "Germ2", "saliva" };
	static readonly string[] sliding = { "candy-top-teeth", "candy-bottom-teeth", "candy-bottom-teeth-2", "top-black-teeth", "bottom-black-teeth" };
	static readonly string[] still = { "top-teeth-braces", "bottom-teeth-braces", "fungus-1", "fungus-2" };

	public static Dictionary<string, GameObject> Build(int patient)
	{
		// Empties the shared scene, so a second Build keeps nothing of the first patient.
		Engine.Clear();
		var scene = new Dictionary<string, GameObject>();

		var sound = new GameObject("SoundManager");
		var manager = sound.AddComponent<SoundManager>();
		manager.audioSource2 = sound.AddComponent<AudioSource>();
		foreach (var field in typeof(SoundManager).GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
			{
				// One second of mono silence, 44100 samples at 44100 Hz, named after its field so
				// tests can tell which sound played.
				field.SetValue(manager, AudioClip.Create(field.Name, 44100, 1, 44100, false));
			}
		}

		// Instantiate copies this object, so the panel is kept under the copy's name, which ends
		// in "(Clone)"; the uncopied prefab is still a scene object.
		var prefab = new GameObject("MainGamePlayPanelForCharacter" + patient);
		switch (patient)
		{
			case 1: prefab.AddComponent<GameOverScriptChar1>(); break;
			case 2: prefab.AddComponent<GameOverScriptChar2>(); break;
			case 3: prefab.AddComponent<GameOverScriptChar3>(); break;
			case 4: prefab.AddComponent<GameOverScriptChar4>(); break;
			// Thrown after the SoundManager already exists; Program checks the range first.
			default: throw new ArgumentOutOfRangeException(nameof(patient), "the patient is 1 to 4");
		}
		prefab.AddComponent<BoxCollider>();
		var panel = (GameObject)GameObject.Instantiate(prefab);
		scene[panel.name] = panel;

		var mouth = Child(panel, "mouth");
		foreach (var name in fading.Concat(sliding).Concat(still))
		{
			// The indexer overwrites, so every name across the three lists must be distinct.
			var problem = scene[name] = Child(mouth, name);
			problem.AddComponent<SpriteRenderer>();
			problem.AddComponent<BoxCollider>();
			if (Array.IndexOf(fading, name) >= 0)
			{
				problem.AddComponent<TweenAlpha>();
			}
			else if (Array.IndexOf(sliding, name) >= 0)
			{
				problem.AddComponent<TweenPosition>();
			}
		}
		// The braces start hidden; the tips get references to them through their script fields.
		var topBraces = scene["topBraces"] = Child(mouth, "topBraces");
		var bottomBraces = scene["bottomBraces"] = Child(mouth, "bottomBraces");
		topBraces.SetActive(false);
		bottomBraces.SetActive(false);

		// Effect prefabs are shared by every tip and sit outside the panel.
		var sparkle = Placeholder("sparkle");
		var injection = Placeholder("injection");
		var plucker = Placeholder("plucker");
		var needle = Placeholder("needle");
		var spray = Placeholder("spray");
		var smoke = Placeholder("smoke");
		var brushFog = Placeholder("brushFog");
		var whitegoo = Placeholder("whitegoo");
		var tools = Child(Child(panel, "forCharacter" + patient), "tools");
		foreach (var name in tips)
		{
			var tool = Child(tools, name.Replace("PartToBeUsed", ""));
			tool.AddComponent<SpriteRenderer>();
			tool.AddComponent<BoxCollider>();
			var tip = scene[name] = Child(tool, name);
			tip.AddComponent<BoxCollider>();
			var script = tip.AddComponent<TheActualGameplayOnTools>();
			script.particleEffectOnTeeth = sparkle;
			script.topBraces = topBraces;
			script.bottomBraces = bottomBraces;
			script.injectionForFungus = injection;
			script.pluckerForBlackTeeth = plucker;
			script.needleForChocolateRemoving = needle;
			script.sprayParticle = spray;
			script.smokeParticle = smoke;
			script.brushFogParticle = brushFog;
			script.whitegoo = whitegoo;
		}
		return scene;
	}

	// One touch: the tip's collider touches the object's for that long, then is released.
	public static void Hold(GameObject tip, GameObject target, float seconds)
	{
		// The same collider pair must be released, or the contact stays on.
		Engine.Touch(tip.GetComponent<Collider>(), target.GetComponent<Collider>());
		Wait(seconds);
		Engine.Release(tip.GetComponent<Collider>(), target.GetComponent<Collider>());
	}

	public static void Wait(float seconds)
	{
		// Rounds to the nearest count, ties to even: 0.5 s gives 25 steps, 0.01 s gives none, as
		// does a negative time.
		for (int i = (int)Math.Round(seconds / step); i > 0; i--)
		{
			Engine.Step(step);
		}
	}

	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// A prefab with blank art.
	static GameObject Placeholder(string name)
	{
		var prefab = new GameObject(name);
		prefab.AddComponent<SpriteRenderer>();
		return prefab;
	}
}
