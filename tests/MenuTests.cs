/*
 * Checks the splash, the title, the main menu's panels, the sound settings, quitting and the
 * moving decoration by feeding timed commands to a Game. Each check reads level names, object
 * positions, sprite names and audio sources. Game.Saved starts runs that find prefs lines as if
 * saved earlier, and new Game(game.prefs) restarts on the file an earlier run wrote.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void SplashOpensTheTitleScreenAfterItsTime() {
		Game game = new Game();
		// The splash still shows at 1.1 s and has given way to the title screen by 1.3 s.
		game.Do("wait 1.1");
		Assert.Equal("splash", game.Level);
		game.Do("wait 0.2");
		Assert.Equal("title screen", game.Level);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void TitleLoadsTheSavedGameAndKeepsTheMenuMusic() {
		// bgm=0 shows up as muted menu music and sfx=1 as mastersfx true; maxStory and firstplay
		// load into static fields.
		Game game = Game.Saved("maxStory=3", "bgm=0", "sfx=1", "firstplay=0");
		game.Do("wait 1.3", "click Title", "wait 1");
		Assert.Equal(3, MainMenuButtonScript.maxStory);
		Assert.False(tutorialbutton.firstplay);
		Assert.True(sfxscript.mastersfx);
		Assert.True(Game.Get<AudioSource>("Menu Music").mute);
		Assert.True(Game.Get<SpriteRenderer>("loading").color.a > 0.5f);
		Assert.Equal("title screen", game.Level);
		AudioSource music = Game.Get<AudioSource>("Menu Music");
		game.Do("wait 1.1");
		Assert.Equal("main menu", game.Level);
		// The same AudioSource object is carried into the main menu rather than replaced.
		Assert.Same(music, Game.Get<AudioSource>("Menu Music"));
		// With maxStory 3, Chapter 4 shows its plain sprite and Chapter 5 its pushed one.
		Assert.Equal("Chapter 4", Game.Sprite("Chapter 4"));
		Assert.Equal("Chapter 5 pushed", Game.Sprite("Chapter 5"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void MenuPanelsSlideInAndOutByTheirButtonsAndEscape() {
		Game game = new Game();
		game.ToMainMenu();
		Transform stage = GameObject.Find("Stage Select").transform;
		game.Do("click Story", "wait 0.1");
		// Panels are hidden at y = 12 and slide to y = 1 when shown.
		Assert.Equal(1, stage.position.y);
		game.Do("click Stage Back", "wait 0.1");
		Assert.Equal(12, stage.position.y);
		// Escape first closes the open mode panel; pressed again with no panel open, it brings up
		// the quit menu.
		game.Do("click Versus", "wait 0.1", "key escape", "wait 0.1");
		Assert.Equal(12, GameObject.Find("Mode Select").transform.position.y);
		Transform quit = GameObject.Find("Quit Menu").transform;
		game.Do("key escape", "wait 0.1");
		Assert.Equal(1, quit.position.y);
		game.Do("click Quit No", "wait 0.1");
		Assert.Equal(12, quit.position.y);
		Transform scrolled = GameObject.Find("scrolled").transform;
		game.Do("click Credits", "wait 0.1");
		float y = scrolled.position.y;
		game.Do("wait 1");
		Assert.Equal(1, GameObject.Find("Credit Menu").transform.position.y);
		// While the credits show, scrolled rises by more than 2 in one second; closing them puts
		// it back at -12.
		Assert.True(scrolled.position.y > y + 2);
		game.Do("click Credits Close", "wait 0.1");
		Assert.Equal(12, GameObject.Find("Credit Menu").transform.position.y);
		Assert.Equal(-12, scrolled.position.y);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void SoundTogglesMuteEverySourceAndSurviveARestart() {
		Game game = new Game();
		game.ToMainMenu();
		game.Do("click BGM", "click SFX", "wait 0.1");
		Assert.Equal("BGM pushed", Game.Sprite("BGM"));
		Assert.Equal("SFX pushed", Game.Sprite("SFX"));
		Assert.True(Game.Get<AudioSource>("Menu Music").mute);
		Assert.True(Game.Get<AudioSource>("Click Sound").mute);
		game.Do("click Exit", "wait 0.1", "click Quit Yes");
		// The second run reads the file the first one saved on quitting, so both toggles hold
		// after the restart.
		Game again = new Game(game.prefs);
		again.ToMainMenu();
		Assert.Equal("BGM pushed", Game.Sprite("BGM"));
		Assert.True(Game.Get<AudioSource>("Click Sound").mute);
		again.Do("click SFX", "wait 0.1");
		Assert.Equal("SFX", Game.Sprite("SFX"));
		Assert.False(Game.Get<AudioSource>("Click Sound").mute);
		// Turning SFX back on leaves the menu music muted: the two settings are kept apart.
		Assert.True(Game.Get<AudioSource>("Menu Music").mute);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void QuitSavesAndEndsTheProgram() {
		Game game = new Game();
		game.ToMainMenu();
		game.Do("click Exit", "wait 0.1", "click Quit Yes");
		Assert.True(Engine.quit);
		// Quitting on a fresh run writes firstplay=1 into the prefs file.
		Assert.Contains("firstplay=1", File.ReadAllText(game.prefs));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void DecorationBlinksSwingsAndLetterboxes() {
		Game game = new Game();
		game.Do("wait 1.3", "wait 1");
		float alpha = Game.Get<SpriteRenderer>("Tap To Start").color.a;
		game.Do("wait 0.5");
		Assert.True(Game.Get<SpriteRenderer>("Tap To Start").color.a > alpha);
		game.Do("click Title", "wait 2.1", "wait 0.1");
		Transform picture = GameObject.Find("Picture 0").transform;
		Vector3 start = picture.position;
		float swing = 0;
		// 150 waits of 0.02 s sample 3 s of motion; the largest sideways offset of Picture 0 must
		// lie between 0.05 and 0.3.
		for (int frame = 0; frame < 150; frame++) {
			game.Do("wait 0.02");
			swing = System.Math.Max(swing, System.Math.Abs(picture.position.x - start.x));
		}
		Assert.InRange(swing, 0.05f, 0.3f);
		Rect letterbox = Game.Get<Camera>("Main Camera").rect;
		Assert.Equal((0f, 0f, 1f, 1f), (letterbox.x, letterbox.y, letterbox.width, letterbox.height));
		Assert.Equal(0, Engine.errors);
	}
}
