/*
 * Follows the story levels: the typed-out prologue and its fast button, chapters shut by the saved
 * maxStory, and the tutorial with its swiped pages. It also checks where the tutorial's button
 * leads on a first play and after one, and the firstplay flag it clears in the prefs file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StoryTests {
	[Fact]
	public void PrologueIsTypedOutThenChapterOneThenTheTutorialOnAFirstPlay() {
		Game game = new Game();
		game.ToMainMenu();
		game.Do("click Story", "wait 0.1", "click Prologue", "wait 2.1");
		Assert.Equal("story", game.Level);
		TextMesh story = Game.Get<TextMesh>("story");
		game.Do("wait 0.5");
		Assert.Equal("Prologue", Game.Get<TextMesh>("title").text);
		int slow = story.text.Length;
		// Expected start comes first, so the text typed so far must be a prefix of the prologue's
		// opening sentence.
		Assert.StartsWith(story.text, "Placeholder text of the prologue.");
		game.Do("press Fast", "wait 0.5", "release");
		// Holding Fast for 0.5 s must add more than four times what the first 0.5 s typed.
		Assert.True(story.text.Length - slow > 4 * slow);
		game.Do("wait 3");
		// Substring(9) drops the first nine characters of chapter0.txt before comparing with the
		// fully typed text.
		Assert.Equal(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Assets", "Naskah", "chapter0.txt")).Substring(9), story.text);
		game.Do("click Next", "wait 0.5");
		Assert.Equal("Chapter 1", Game.Get<TextMesh>("title").text);
		// On this fresh run, Next leads from the story to the tutorial, still story at 1.9 s and
		// tutorial by 2.1 s.
		game.Do("click Next", "wait 1.9");
		Assert.Equal("story", game.Level);
		game.Do("wait 0.2");
		Assert.Equal("tutorial", game.Level);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void ChapterButtonsStayShutUntilTheChapterBeforeIsWon() {
		Game game = Game.Saved("maxStory=1", "firstplay=0");
		game.ToMainMenu();
		// With maxStory 1, Chapter 3 stays shut and the level stays the main menu, while Chapter 2
		// opens.
		game.Do("click Story", "wait 0.1", "click Chapter 3", "wait 2.1");
		Assert.Equal("main menu", game.Level);
		game.Do("click Chapter 2", "wait 2.1");
		Assert.Equal("story", game.Level);
		game.Do("wait 0.1");
		Assert.Equal("Chapter 2", Game.Get<TextMesh>("title").text);
		game.Do("click Next", "wait 2.1");
		Assert.Equal("unit selection", game.Level);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void TutorialPagesSwipeAndItsButtonGoesOnToUnitSelectionFromAFirstStory() {
		Game game = new Game();
		game.ToMainMenu();
		game.Do("click Tutorial", "wait 2.1");
		Assert.Equal("tutorial", game.Level);
		// Dragging left by 100 moves to the next page; after going forward and back again,
		// Tutorial 2 ends at x = 20 with the marker on page 1.
		game.Do("press Tutorial 0", "drag -100 0", "release", "wait 1");
		Assert.Equal(1, GameObject.Find("Tutorial 1").transform.position.x, 1);
		Assert.Equal("page marker 1", Game.Sprite("penanda"));
		game.Do("press Tutorial 1", "drag -100 0", "release", "wait 1", "press Tutorial 2", "drag 100 0", "release", "wait 1");
		Assert.Equal(20, GameObject.Find("Tutorial 2").transform.position.x, 1);
		Assert.Equal("page marker 1", Game.Sprite("penanda"));
		game.Do("key escape");
		Assert.Equal("main menu", game.Level);
		// Opened from the main menu, the Tutorial Button leads back there; reached through the
		// first story, it goes on to unit selection and clears firstplay.
		game.Do("click Tutorial", "wait 2.1", "click Tutorial Button");
		Assert.Equal("main menu", game.Level);
		game.Do("click Story", "wait 0.1", "click Prologue", "wait 2.1", "click Next", "wait 0.1", "click Next", "wait 2.1");
		Assert.Equal("tutorial", game.Level);
		game.Do("click Tutorial Button");
		Assert.Equal("unit selection", game.Level);
		Assert.False(tutorialbutton.firstplay);
		game.Do("click Back", "wait 0.1", "click Versus", "wait 0.1", "click Versus AI", "wait 2.1");
		// firstplay=0 is in the prefs file by the time Versus AI's unit selection has loaded.
		Assert.Contains("firstplay=0", File.ReadAllText(game.prefs));
		Assert.Equal(0, Engine.errors);
	}
}
