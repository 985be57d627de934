/*
 * Checks the credits text rotation and the standalone sprite-sheet test animation by stepping
 * frames and reading the text or the sheet offset.
 */
using UnityEngine;
using Xunit;

public class SheetAndCreditsTests : Play {
	[Fact]
	public void CreditsShowEachMemberForFiveSecondsAndWrap () {
		TextMesh text = new GameObject("Credits").AddComponent<TextMesh>();
		text.gameObject.AddComponent<creditsBehaviour>();
		Run(1);
		// The first member's name and roles appear on the first step.
		Assert.Equal("Aku Testinen\nGame Mechanics Programming\nGame Design\nLevel Design", text.text);
		string[] next = { "Ville Esimerkki", "Matti Malli", "Pekka \"Pixel\" Harjoitus", "Olli Otos", "Aku Testinen" };
		foreach (string member in next) {
			// Each following name is absent after 140 steps and leading the text 12 steps later,
			// and the last one wraps back to the first member.
			Run(140);
			Assert.DoesNotContain(member, text.text);
			Run(12);
			Assert.StartsWith(member + "\n", text.text);
		}
	}

	[Fact]
	public void TestAnimationDrawsRowFiveAndStopNowDrawsTheLastCell () {
		GameObject sheet = new GameObject("Sheet");
		sheet.AddComponent<MeshRenderer>();
		Test_Animation animation = sheet.AddComponent<Test_Animation>();
		animation.canAnimate = true;
		Run(1);
		// Row 0.4995 moves through columns 0.1995, 0.299 and 0.4 every three steps.
		Assert.Equal(new Vector2(0.1995f, 0.4995f), Offset(animation));
		Run(3);
		Assert.Equal(new Vector2(0.299f, 0.499f), Offset(animation));
		Run(3);
		Assert.Equal(new Vector2(0.4f, 0.499f), Offset(animation));
		// stopNow jumps to cell (1, 0.125) within one step and clears both stopNow and running.
		animation.stopNow = true;
		Run(1);
		Assert.Equal(new Vector2(1f, 0.125f), Offset(animation));
		Assert.False(animation.stopNow);
		Assert.False(animation.running);
	}
}
