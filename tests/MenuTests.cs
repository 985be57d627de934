/*
 * Drives the menu scene, the page-turning book parts, the pause menu, option objects and text
 * fading, checking what the GUI recorded through Drawn and where objects turned or moved. Run
 * steps frames with keys or axes held. Click sets the text of the button that reports a click on
 * the next frame. Each test starts from a reset host through Play's constructor; some load a scene
 * with Level, others build bare objects.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	/// <summary>
	/// One frame of the contents page: its texture, title and one button per chapter, in order.
	/// </summary>
	const string Contents = "Texture contents, Label \"Table of Contents\", Button [How to Use This Manual], Button [Resume], Button [New Game], Button [Hat Collection], Button [Options], Button [Quit]";

	[Fact]
	public void TheBookOpensItsContentsAndEachChapter () {
		Level(0);
		Run(1);
		// Level 0 opens on the front cover; any key, here x, opens the contents.
		Assert.Equal("Texture frontCover", Drawn());
		Run(1, "x");
		Assert.Equal(Contents, Drawn());
		Click("How to Use This Manual");
		Assert.Equal("Texture spreadWithLines", Drawn());
		// Escape from a chapter returns to the contents; the hat collection draws its hats texture
		// inside a group.
		Run(1, "escape");
		Assert.Equal(Contents, Drawn());
		Click("New Game");
		Assert.Equal("Texture spreadWithLines", Drawn());
		Run(1, "escape");
		Click("Hat Collection");
		Assert.Equal("Texture spreadWithLines, {, Texture hats, }", Drawn());
		Run(1, "escape");
		// Clicking Resume or Quit in this scene leaves the contents shown.
		Click("Resume");
		Click("Quit");
		Assert.Equal(Contents, Drawn());
		Click("Options");
		Assert.Equal("Texture spreadWithLines", Drawn());
		// After leaving Options, escape on the contents page closes the book back to the front
		// cover.
		Run(1, "escape");
		Run(1);
		Run(1, "escape");
		Assert.Equal("Texture frontCover", Drawn());
	}

	[Fact]
	public void NumberKeysLoadTheirLevelsAndEscapeQuits () {
		// Keys 1 to 4 on the menu load that level, each with a Player.
		for (int level = 1; level <= 4; level++) {
			Level(0);
			Run(1);
			Run(1, level.ToString());
			Assert.Equal(level, Application.loadedLevel);
			Assert.NotNull(player);
		}
		Level(0);
		GameObject menu = GameObject.Find("Menu");
		// Key 0 reloads level 0, destroying the old Menu object; escape on the menu then sets
		// Host.quit.
		Run(1, "0");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(menu);
		Assert.False(Host.quit);
		Run(1, "escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void PagesTurnOneAtATimeWithinTheStackAndSkim () {
		pageTest stack = new GameObject("Stack").AddComponent<pageTest>();
		// Holding right turns pages one at a time: page 1 after 31 frames, page 2 with the stack
		// near 179 degrees after 35, then the stack settles at z -2.
		Run(1, "Horizontal=1");
		Run(30, "Horizontal=1");
		Assert.Equal(1, stack.currentPage);
		Run(4, "Horizontal=1");
		Near(179, stack.transform.eulerAngles.y);
		Assert.Equal(2, stack.currentPage);
		Run(33);
		Near(-2, stack.transform.position.z);
		Run(66, "Horizontal=1");
		Assert.Equal(3, stack.currentPage);
		// One frame of left input goes back a page.
		Run(1, "Horizontal=-1");
		Assert.Equal(2, stack.currentPage);
		stack.goToPage(9);
		stack.goToPage(3);
		Run(5);
		// goToPage(0) sets flipPause; while it holds, 40 frames of right input leave the page at
		// 0, and it clears within 30 more frames.
		stack.goToPage(0);
		Assert.True(stack.flipPause);
		Run(40, "Horizontal=1");
		Assert.Equal(0, stack.currentPage);
		Run(30);
		Assert.False(stack.flipPause);

		PageBehaviour page = new GameObject("Page").AddComponent<PageBehaviour>();
		GameObject page0 = new GameObject("page0");
		Transform turning = new GameObject("page").transform;
		turning.parent = page0.transform;
		new GameObject("Manual").AddComponent<MainMenu>();
		Run(1);
		// skimForward turns the page to about 181 degrees in 31 frames; skimBackward returns it to
		// 0 and turns the page object under page0 to 63 degrees.
		page.skimForward();
		Run(31);
		Near(181, page.transform.eulerAngles.y);
		page.skimBackward();
		Run(31);
		Near(0, page.transform.eulerAngles.y);
		Near(63, turning.eulerAngles.y);
	}

	[Fact]
	public void PauseMenuShowsTheLevelThenLivesAndItsStates () {
		Level();
		Transform page = GameObject.Find("Main Camera").transform.Find("page");
		Run(1);
		// Level 1 opens with its label; after Pause and 30 frames the pause menu is drawn.
		Assert.Equal("Label \"Level 1\"", Drawn());
		Run(1, "Pause");
		Run(30);
		Assert.Equal("Label \"Paused\", Button [Unpause], Button [Controls], Button [Quit]", Drawn());
		Run(1, "Pause");
		// After a second Pause the player can walk right again, and the HUD shows the lives as 3x
		// with the life picture.
		Run(30, "Horizontal=1");
		Assert.True(player.transform.position.x > 2);
		Assert.Equal("Label \"3x \", Texture lifePicture", Drawn());
		Run(1, "Pause");
		Assert.Equal("Label \"Paused\", Button [Unpause], Button [Controls], Button [Quit]", Drawn());
		// Pausing disables the player's CharacterController; c and b, or the Controls and Back
		// buttons, show and hide the page under Main Camera.
		Assert.False(player.GetComponent<CharacterController>().enabled);
		Run(1, "c");
		Assert.Equal("Button [Back]", Drawn());
		Assert.True(page.gameObject.activeSelf);
		Run(1, "b");
		Assert.False(page.gameObject.activeSelf);
		Click("Controls");
		Assert.True(page.gameObject.activeSelf);
		Click("Back");
		Assert.False(page.gameObject.activeSelf);
		Click("Unpause");
		Assert.True(player.GetComponent<CharacterController>().enabled);
		Assert.False(pm.paused);
		Run(1, "Pause");
		Click("Quit");
		Assert.Equal("Label \"Quit to Main menu?\", Button [Quit], Button [Cancel]", Drawn());
		// q on the quit confirmation leaves level 1 loaded; after Cancel, q loads level 0.
		Run(1, "q");
		Assert.Equal(1, Application.loadedLevel);
		Click("Cancel");
		Run(1, "q");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheQuitOptionQuitsAndTheOthersDoNot () {
		OptionBehavior manual = new GameObject("Manual").AddComponent<OptionBehavior>();
		OptionBehavior quit = new GameObject("Quit").AddComponent<OptionBehavior>();
		quit.option = OptionBehavior.GameOption.Quit;
		Run(1);
		// gameOptionAction quits only for the Quit option; the default option leaves Host.quit
		// false.
		manual.gameObject.SendMessage("gameOptionAction");
		Assert.False(Host.quit);
		quit.gameObject.SendMessage("gameOptionAction");
		Assert.True(Host.quit);
	}

	[Fact]
	public void TextIsTintedAndFadesStepByStepAndWraps () {
		GameObject tinted = new GameObject("Title");
		tinted.AddComponent<MeshRenderer>();
		tinted.AddComponent<TextColor>().color = Color.red;
		GameObject faded = new GameObject("Fading");
		faded.AddComponent<MeshRenderer>();
		faded.AddComponent<FadeText>().fadeMode = FadeText.FadeMode.FadeOut;
		GameObject still = new GameObject("Still");
		still.AddComponent<MeshRenderer>();
		still.AddComponent<FadeText>();
		Run(1);
		Assert.Equal(Color.red.ToString(), tinted.renderer.material.GetColor("_Color").ToString());
		// FadeOut lowers alpha by 16/255 every 16 frames: step 1 reads 239/255, step 15 reads
		// 15/255, and after the next 16 frames it wraps to 1.
		for (int step = 1; step <= 15; step++) {
			Assert.Equal((255 - 16 * step) / 255f, faded.renderer.material.GetColor("_Color").a);
			Run(16);
		}
		Assert.Equal(1, faded.renderer.material.GetColor("_Color").a);
		// FadeText in its default mode leaves the alpha at 1.
		Assert.Equal(1, still.renderer.material.GetColor("_Color").a);
	}
}
