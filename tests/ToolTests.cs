using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is one and static, so the tests run one at a time, each from an empty scene.
public class ToolTests
{
	/// <summary>
	/// Filled by each test's own Build; the helpers look objects up here by name.
	/// </summary>
	Dictionary<string, GameObject> scene;

	GameObject[] Under(string name)
	{
		// Direct children only.
		return Engine.Objects.Where(o => o.transform.parent == scene[name].transform).ToArray();
	}

	void Hold(string tip, string target, float seconds)
	{
		ExampleScene.Hold(scene[tip], scene[target], seconds);
	}

	void Touch(string tip, string target)
	{
		// No release follows, so the contact stays on for the rest of the test.
		Engine.Touch(scene[tip].GetComponent<Collider>(), scene[target].GetComponent<Collider>());
	}

	float Alpha(string name)
	{
		return scene[name].GetComponent<SpriteRenderer>().color.a;
	}

	[Theory]
	[InlineData("ToothHoleCleanerPartToBeUsed", "teeth-hole-top")]
	[InlineData("ToothBrushPartToBeUsed", "rigth-plaque")]
	[InlineData("ToothWhitenerPartToBeUsed", "top-teethBAD")]
	[InlineData("FoulCleanerPartToBeUsed", "green-foul")]
	[InlineData("GermCleanerPartToBeUsed", "Germ2")]
	[InlineData("SalivaCleanerPartToBeUsed", "saliva")]
	public void FadingToolClearsItsProblem(string tip, string problem)
	{
		scene = ExampleScene.Build(1);
		Touch(tip, problem);
		// At most 200 steps, 4 s, stopping as soon as progress is counted.
		for (int i = 0; i < 200 && GameOverScriptChar1.instance.count == 0; i++)
		{
			Engine.Step(ExampleScene.step);
		}
		// By the time progress counts, the problem has faded to 0.2 alpha or below.
		Assert.True(Alpha(problem) <= 0.2f);
		Assert.Equal(new[] { "sparkle(Clone)" }, Under(problem).Select(o => o.name));
		// The problem stays active 1.9 s past progress and is gone by 2.1 s.
		ExampleScene.Wait(1.9f);
		Assert.True(scene[problem].activeSelf);
		ExampleScene.Wait(0.2f);
		Assert.False(scene[problem].activeSelf);
		Assert.Equal(1, GameOverScriptChar1.instance.count);
	}

	[Theory]
	[InlineData("ToothChocolatePluckerPartToBeUsed", "candy-bottom-teeth", -400, 8)]
	[InlineData("BlackTeethRemoverPartToBeUsed", "top-black-teeth", -537.2, 7)]
	public void PluckerPullsItsProblemOut(string tip, string problem, float y, int sortingOrder)
	{
		scene = ExampleScene.Build(1);
		var toolSprite = scene[tip].transform.parent.GetComponent<SpriteRenderer>();
		// One step of contact is enough for progress to count at once.
		Hold(tip, problem, ExampleScene.step);
		Assert.Equal(1, GameOverScriptChar1.instance.count);
		Assert.Equal(sortingOrder, Under(problem).Single().GetComponent<SpriteRenderer>().sortingOrder);
		// At 0.98 s the tool's sprite is hidden and the problem still shown; by 1.04 s both have
		// flipped.
		ExampleScene.Wait(0.96f);
		Assert.True(scene[problem].activeSelf);
		Assert.False(toolSprite.enabled);
		ExampleScene.Wait(0.06f);
		Assert.False(scene[problem].activeSelf);
		Assert.True(toolSprite.enabled);
		Assert.Equal(y, scene[problem].transform.localPosition.y, 3);
	}

	[Fact]
	public void FungusInjectionClearsFungus()
	{
		scene = ExampleScene.Build(1);
		Hold("FungusCleanerPartToBeUsed", "fungus-1", ExampleScene.step);
		Assert.Equal(new[] { "injection(Clone)" }, Under("fungus-1").Select(o => o.name));
		Assert.Equal("fungusSolvingByInjection", SoundManager.instance.audioSource2.clip.name);
		Assert.True(SoundManager.instance.audioSource2.isPlaying);
		Assert.Equal(1, GameOverScriptChar1.instance.count);
		// Still active at 1.98 s, gone by 2.04 s.
		ExampleScene.Wait(1.96f);
		Assert.True(scene["fungus-1"].activeSelf);
		ExampleScene.Wait(0.06f);
		Assert.False(scene["fungus-1"].activeSelf);
	}

	[Fact]
	public void BracesShowOnceHoweverLongHeld()
	{
		scene = ExampleScene.Build(1);
		// A full second of contact still counts one progress and shows only the top braces.
		Hold("BracesPartToBeUsed", "top-teeth-braces", 1);
		Assert.True(scene["topBraces"].activeSelf);
		Assert.False(scene["bottomBraces"].activeSelf);
		Assert.False(scene["top-teeth-braces"].GetComponent<Collider>().enabled);
		Assert.Equal(1, GameOverScriptChar1.instance.count);
	}

	[Theory]
	[InlineData(1, -49.69488)]
	[InlineData(3, -100.6)]
	public void WhitenerGooSitsWhereThePatientsMouthIs(int patient, float y)
	{
		scene = ExampleScene.Build(patient);
		Hold("ToothWhitenerPartToBeUsed", "top-teethBAD", ExampleScene.step);
		var goo = Engine.Objects.Single(o => o.name == "whitegoo(Clone)");
		Assert.Same(scene["top-teethBAD"].transform.parent, goo.transform.parent);
		Assert.Equal(-14.61022f, goo.transform.localPosition.x, 4);
		Assert.Equal(y, goo.transform.localPosition.y, 4);
	}

	[Fact]
	public void AirPressureOnPanel4AddsOneProgressATouchAndAtMostThreeSparkles()
	{
		scene = ExampleScene.Build(4);
		for (int touch = 0; touch < 4; touch++)
		{
			// Four separate touches of five steps, 0.1 s each.
			Hold("AirPressurePartToBeUsed", "MainGamePlayPanelForCharacter4(Clone)", 5 * ExampleScene.step);
		}
		ExampleScene.Wait(4.1f);
		// One sparkle per touch, but never more than three.
		Assert.Equal(3, Under("MainGamePlayPanelForCharacter4(Clone)").Count(o => o.name == "sparkle(Clone)"));
		Assert.Equal(4, GameOverScriptChar4.instance.count);
		Assert.False(SoundManager.instance.audioSource2.isPlaying);
	}

	[Fact]
	public void LiftedDrillLeavesTheHoleWhereItIsAndGoesOnFromThere()
	{
		scene = ExampleScene.Build(1);
		Hold("ToothHoleCleanerPartToBeUsed", "teeth-hole-top", 0.5f);
		// Half a second of drilling leaves the hole part-faded.
		float alpha = Alpha("teeth-hole-top");
		Assert.InRange(alpha, 0.21f, 0.99f);
		ExampleScene.Wait(1);
		// No fading while the tip is off the hole.
		Assert.Equal(alpha, Alpha("teeth-hole-top"));
		Hold("ToothHoleCleanerPartToBeUsed", "teeth-hole-top", ExampleScene.step);
		// One more step continues from the current alpha, taking 0.98 of it, instead of restarting
		// from 1.
		Assert.Equal(alpha * 0.98f, Alpha("teeth-hole-top"), 4);
	}

	[Fact]
	public void ReEnableTheColliderOfPluckerTurnsTipAndToolOn()
	{
		scene = ExampleScene.Build(1);
		var tip = scene["ToothChocolatePluckerPartToBeUsed"];
		tip.GetComponent<BoxCollider>().enabled = false;
		tip.transform.parent.GetComponent<BoxCollider>().enabled = false;
		tip.SendMessage("ReEnableTheColliderOfPlucker");
		Assert.True(tip.GetComponent<BoxCollider>().enabled);
		Assert.True(tip.transform.parent.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void SecondCandyWaitsForTheFirst()
	{
		scene = ExampleScene.Build(1);
		Hold("ToothChocolatePluckerPartToBeUsed", "candy-top-teeth", ExampleScene.step);
		// The second candy is ignored while the first is still being pulled.
		Hold("ToothChocolatePluckerPartToBeUsed", "candy-bottom-teeth", ExampleScene.step);
		Assert.Equal(1, GameOverScriptChar1.instance.count);
		Assert.Empty(Under("candy-bottom-teeth"));
		ExampleScene.Wait(1);
		// After a second the plucker takes the next candy.
		Hold("ToothChocolatePluckerPartToBeUsed", "candy-bottom-teeth", ExampleScene.step);
		Assert.Equal(2, GameOverScriptChar1.instance.count);
	}

	[Fact]
	public void ToolOnAProblemItDoesNotTreatChangesNothing()
	{
		scene = ExampleScene.Build(1);
		int objects = Engine.Objects.Count;
		Hold("ToothHoleCleanerPartToBeUsed", "rigth-plaque", 3);
		// The drill on plaque gives no fade, no new objects and no progress.
		Assert.Equal(1, Alpha("rigth-plaque"));
		Assert.Equal(objects, Engine.Objects.Count);
		Assert.Equal(0, GameOverScriptChar1.instance.count);
	}

	[Fact]
	public void ProgressGoesToTheOpenPatientsPanelOnly()
	{
		scene = ExampleScene.Build(1);
		var panel1 = GameOverScriptChar1.instance;
		// Build clears the scene, but panel1 keeps the first panel's script, which must see no
		// progress.
		scene = ExampleScene.Build(2);
		Hold("BracesPartToBeUsed", "bottom-teeth-braces", ExampleScene.step);
		Assert.Equal(0, panel1.count);
		Assert.Equal(1, GameOverScriptChar2.instance.count);
	}

	[Fact]
	public void DrillSoundLoopsUntilTheHoleIsDone()
	{
		scene = ExampleScene.Build(1);
		var source = SoundManager.instance.audioSource2;
		Touch("ToothHoleCleanerPartToBeUsed", "teeth-hole-top");
		ExampleScene.Wait(1.2f);
		Assert.Equal("medicalDrill", source.clip.name);
		Assert.True(source.loop && source.isPlaying);
		// The drill stops by 1.8 s on its own, with the tip still touching.
		ExampleScene.Wait(0.6f);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void BrushSoundLoopsWhileBrushing()
	{
		scene = ExampleScene.Build(1);
		var source = SoundManager.instance.audioSource2;
		// A short brush plays once without looping; a held brush, below, loops.
		Hold("ToothBrushPartToBeUsed", "left-plaque", 1.2f);
		Assert.Equal("brush", source.clip.name);
		Assert.False(source.loop);
		Touch("ToothBrushPartToBeUsed", "left-plaque");
		ExampleScene.Wait(1.2f);
		Assert.True(source.loop && source.isPlaying);
	}
}
