/*
 * Fills the line-ups on the unit selection screen and starts the battle. It checks the element
 * panes, the node sprites, the gray or ready start button and the nation icons, then the unitId
 * and nationID arrays handed to the battle. In story mode it checks that locked units are refused
 * and that the enemy side is fixed by the chapter.
 */
using UnityEngine;
using Xunit;

public class UnitSelectionTests {
	[Fact]
	public void VersusLineUpsFillTheNodesAndStartTheBattle() {
		Game game = new Game();
		game.ToMainMenu();
		game.Do("click Versus", "wait 0.1", "click Versus AI", "wait 2.1");
		Assert.Equal("unit selection", game.Level);
		game.Do("click Element4", "wait 0.1");
		// The chosen element's pane comes forward to z = 3 while the others stay at z = 5.
		Assert.Equal(3, GameObject.Find("ElementPane4").transform.position.z);
		Assert.Equal(5, GameObject.Find("ElementPane1").transform.position.z);
		// A 500 drag down stops the pane at y = -4.25.
		game.Do("press ElementPane4", "drag 0 -500", "release");
		Assert.Equal(-4.25f, GameObject.Find("ElementPane4").transform.position.y);
		game.Do("click Element1", "click Unit1", "click Unit1", "click Unit2", "click Unit3", "click Unit10");
		Assert.Equal("Ifrit", Game.Sprite("PlayahUnit3"));
		Assert.Equal("Golem", Game.Sprite("PlayahUnit4"));
		// Clicking a filled node and then a unit puts that unit in the node, so node 2 becomes
		// Sphinx.
		game.Do("click PlayahUnit2", "click Unit11");
		Assert.Equal("Sphinx", Game.Sprite("PlayahUnit2"));
		game.Do("click Unit1", "click Unit2", "click Unit3");
		// Start stays gray until the last of the eight nodes is filled.
		Assert.Equal("start gray", Game.Sprite("Start Button"));
		game.Do("click Unit12");
		Assert.Equal("start", Game.Sprite("Start Button"));
		Assert.Equal(Color.white, Game.Get<SpriteRenderer>("Playah OK Button").material.color);
		game.Do("click PlayerIcon1", "click PlayerIcon2");
		Assert.Equal("Algojo", Game.Sprite("PlayerIcon1"));
		Assert.Equal("Virt", Game.Sprite("PlayerIcon2"));
		game.Do("click Start Button", "wait 2.1");
		Assert.Equal("battle", game.Level);
		// unitId and nationID are static, so they carry the choices into the battle level.
		Assert.Equal(new[] {0, 10, 2, 9, 19, 20, 21, 30}, System.Linq.Enumerable.Cast<int>(BattleManagerScript.unitId));
		Assert.Equal(new[] {6, 7}, BattleManagerScript.nationID);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void LockedUnitsAreRefusedAndTheStoryFixesTheEnemySide() {
		Game game = Game.Saved("maxStory=1", "firstplay=0");
		game.ToMainMenu();
		game.Do("click Versus", "wait 0.1", "click Versus Player", "wait 2.1");
		// With maxStory 1, Unit4 shows a padlock and its click is refused, so the next click puts
		// Faerie in the first node.
		Assert.Equal("padlock Wyvern", Game.Sprite("Unit4"));
		Assert.Equal("Faerie", Game.Sprite("Unit9"));
		game.Do("click Unit4", "click Unit9");
		Assert.Equal("Faerie", Game.Sprite("PlayahUnit1"));
		// The story's unit selection does not keep the Faerie picked in Versus Player mode.
		game.Do("key escape", "click Story", "wait 0.1", "click Chapter 2", "wait 2.1", "click Next", "wait 2.1");
		Assert.Equal("unit selection", game.Level);
		Assert.Equal(new[] {"Wyvern", "Leviathan", "Undine", "Gnome"}, new[] {Game.Sprite("EnemehUnit1"), Game.Sprite("EnemehUnit2"), Game.Sprite("EnemehUnit3"), Game.Sprite("EnemehUnit4")});
		Assert.Equal("Elvlich", Game.Sprite("PlayerIcon1"));
		// Clicks on the fixed enemy node and icon change nothing, and the Unit1 click after them
		// leaves the first player node empty.
		game.Do("click EnemehUnit1", "click PlayerIcon1", "click Unit1");
		Assert.Equal("Wyvern", Game.Sprite("EnemehUnit1"));
		Assert.Equal("Elvlich", Game.Sprite("PlayerIcon1"));
		Assert.Equal("empty node", Game.Sprite("PlayahUnit1"));
		game.Do("click Unit7", "click Unit8", "click Unit9", "click Unit13");
		Assert.Equal("start", Game.Sprite("Start Button"));
		game.Do("click Start Button", "wait 2.1");
		Assert.Equal("battle", game.Level);
		// The last four ids are the enemy units fixed by Chapter 2.
		Assert.Equal(new[] {6, 7, 8, 12, 22, 23, 24, 30}, System.Linq.Enumerable.Cast<int>(BattleManagerScript.unitId));
		Assert.Equal(0, Engine.errors);
	}
}
