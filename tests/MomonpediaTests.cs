/*
 * Walks the unit encyclopaedia from a main menu with maxStory 2, scrolling its list and clicking
 * entries to check the middle panel's sprites, the lock shown and which unit model comes forward.
 */
using UnityEngine;
using Xunit;

public class MomonpediaTests {
	[Fact]
	public void EntriesShowTheirUnitAndTheChapterThatUnlocksIt() {
		Game game = Game.Saved("maxStory=2");
		game.ToMainMenu();
		game.Do("click Momonpedia", "wait 2.1");
		Assert.Equal("momonpedia", game.Level);
		game.Do("press Kitsune", "drag 0 200", "release");
		Assert.Equal(4, GameObject.Find("List Unit").transform.position.y, 2);
		// A drag of 200 moves the list to y = 4, while a drag of 2000 stops it at 11.1.
		game.Do("press Kitsune", "drag 0 2000", "release");
		Assert.Equal(11.1f, GameObject.Find("List Unit").transform.position.y, 2);
		game.Do("click Wyvern");
		Assert.Equal("name Wyvern", Game.Sprite("MidName"));
		Assert.Equal("story of Wyvern", Game.Sprite("MidCerita"));
		Assert.Equal("background metal", Game.Sprite("MidBG"));
		Assert.Equal("element info Wyvern", Game.Sprite("InfoElement"));
		Assert.Equal("unlocked by chapter 8", Game.Sprite("Lock"));
		// The shown entry's model sits at z = -1, and the others go back to z = 1.
		Assert.Equal(-1, GameObject.Find("Bochi3").transform.position.z);
		game.Do("click Faerie");
		// Faerie shows no lock, so the Lock sprite is null.
		Assert.Null(Game.Sprite("Lock"));
		Assert.Equal(1, GameObject.Find("Bochi3").transform.position.z);
		Assert.Equal(-1, GameObject.Find("Bochi8").transform.position.z);
		game.Do("click Grim Reaper");
		Assert.Equal("background dark", Game.Sprite("MidBG"));
		game.Do("click Back");
		Assert.Equal("main menu", game.Level);
		Assert.Equal(0, Engine.errors);
	}
}
