using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is one and static, so the tests run one at a time, each from an empty scene.
public class ToolTests
{
	Dictionary<string, GameObject> scene;

	GameObject[] Under(string name)
	{
		return Engine.Objects.Where(o => o.transform.parent == scene[name].transform).ToArray();
	}

	[Theory]
	[InlineData("ToothHoleCleanerPartToBeUsed", "teeth-hole-top")]
	public void FadingToolClearsItsProblem(string tip, string problem)
	{
		scene = ExampleScene.Build(1);
		Engine.Touch(scene[tip].GetComponent<Collider>(), scene[problem].GetComponent<Collider>());
		for (int i = 0; i < 200 && GameOverScriptChar1.instance.count == 0; i++)
		{
			Engine.Step(ExampleScene.step);
		}
		Assert.True(scene[problem].GetComponent<SpriteRenderer>().color.a <= 0.2f);
		Assert.Equal(new[] { "sparkle(Clone)" }, Under(problem).Select(o => o.name));
		ExampleScene.Wait(1.9f);
		Assert.True(scene[problem].activeSelf);
		ExampleScene.Wait(0.2f);
		Assert.False(scene[problem].activeSelf);
		Assert.Equal(1, GameOverScriptChar1.instance.count);
	}
}
