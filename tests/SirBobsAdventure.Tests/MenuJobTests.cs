/*
 * Drives the game's real menus by feeding one-frame keyboard states into MenuScreen.HandleInput,
 * then checks the screen stack and the static MenuScreen.ActiveMenuCount. AtTitle wraps each test:
 * it runs on the shared started game, recounts the menus still live so the static count matches
 * the stack, and forces the splash and start flags true until the body ends. A test removes each
 * screen it opened with RemoveScreen once its exit is asserted, so the next test sees the title
 * stack again. Top returns the newest screen and fails the test if it is not of the asked type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// The menus of the real game: main menu, Story Progress and Help, driven through
	/// MenuScreen.HandleInput with the keys a player presses.
	/// </summary>
	public class MenuJobTests
	{
		/// <summary>
		/// One frame's input with the key just pressed.
		/// </summary>
		internal static InputState Press(Keys key)
		{
			InputState input = new InputState();
			// Only the current state for index 0 is filled in; the rest of the InputState keeps
			// what its constructor gives it.
			input.CurrentKeyboardStates[0] = new KeyboardState(key);
			return input;
		}

		/// <summary>
		/// Runs the body with the title passed (menus take input only then), on the real game.
		/// </summary>
		internal static void AtTitle(Action<ScreenManager> body) => Graphics.Run(() =>
		{
			ScreenManager manager = Graphics.Get<ScreenManager>(Graphics.Started, "screenManager");
			// Play tests zero the count with the title's menus still there: count them again.
			MenuScreen.ActiveMenuCount = manager.GetScreens().OfType<MenuScreen>().Count(screen => !screen.IsExiting);
			// The flags are saved first and put back in the finally, so a failing body cannot
			// leave later tests with the title skipped.
			bool splash = PlatformerGame.WasSplashScreenPlayed, start = PlatformerGame.HasPlayerPressedStart;
			PlatformerGame.WasSplashScreenPlayed = PlatformerGame.HasPlayerPressedStart = true;
			try { body(manager); }
			finally { PlatformerGame.WasSplashScreenPlayed = splash; PlatformerGame.HasPlayerPressedStart = start; }
		});

		static T Top<T>(ScreenManager manager) where T : GameScreen
		{
			// The last screen in GetScreens is the one added most recently; IsAssignableFrom also
			// returns it cast to T.
			return Assert.IsAssignableFrom<T>(manager.GetScreens().Last());
		}

		[Fact]
		public void MainMenuWrapsAndOpensHelpPagesThatEscapeAndBackClose() => AtTitle(manager =>
		{
			MainMenuScreen menu = manager.GetScreens().OfType<MainMenuScreen>().Single();
			long count = MenuScreen.ActiveMenuCount;
			menu.SelectedEntry = 0;
			menu.HandleInput(Press(Keys.Up));
			// Up from entry 0 wraps to 4, so the main menu has five entries, and Down from 4 wraps
			// back to 0.
			Assert.Equal(4, menu.SelectedEntry);
			menu.HandleInput(Press(Keys.Down));
			Assert.Equal(0, menu.SelectedEntry);

			menu.SelectedEntry = 3;
			menu.HandleInput(Press(Keys.Enter));
			MainHelpMenu help = Top<MainHelpMenu>(manager);
			string[] pages = { "Controls", "Basic Info", "HUD Info", "How to Play" };
			for (int page = 0; page < 4; page++)
			{
				help.SelectedEntry = page;
				help.HandleInput(Press(Keys.Space));
				MenuScreen screen = Top<MenuScreen>(manager);
				// The title is read from the private menuTitle field by reflection.
				Assert.Equal(pages[page], typeof(MenuScreen).GetField("menuTitle", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen));
				// Two more menus than at the title: the help menu and the page opened from it.
				Assert.Equal(count + 2, MenuScreen.ActiveMenuCount);
				// Pages 0 and 2 are closed with Escape and pages 1 and 3 with Space, so both ways
				// out are covered.
				screen.HandleInput(Press(page % 2 == 0 ? Keys.Escape : Keys.Space));
				Assert.True(screen.IsExiting);
				Assert.Equal(count + 1, MenuScreen.ActiveMenuCount);
				// ExitScreen only marks the screen. Removing it here lets Top find the help menu
				// again without running frames.
				manager.RemoveScreen(screen);
			}
			help.SelectedEntry = 4;
			help.HandleInput(Press(Keys.Space));
			Assert.True(help.IsExiting);
			Assert.Equal(count, MenuScreen.ActiveMenuCount);
			manager.RemoveScreen(help);
		});

		[Fact]
		public void StoryProgressNamesCompletedLevelsAndGivesTheGroupMessage() => AtTitle(manager =>
		{
			MainMenuScreen menu = manager.GetScreens().OfType<MainMenuScreen>().Single();
			long count = MenuScreen.ActiveMenuCount;
			PlatformerGame.LevelGate01Completed = PlatformerGame.LevelGate02Completed = true;
			try
			{
				menu.SelectedEntry = 2;
				menu.HandleInput(Press(Keys.Enter));
				StoryGameMenuScreen story = Top<StoryGameMenuScreen>(manager);
				IList<MenuEntry> entries = Graphics.Get<IList<MenuEntry>>(story, "MenuEntries");
				// With only gates 1 and 2 completed, those levels are named and the next one shows
				// as ???.
				Assert.Equal(new[] { "Back", "Level 1", "Level 2", "???" }, entries.Take(4).Select(e => e.Text));
				// 31 entries in all, the first being Back.
				Assert.Equal(31, entries.Count);

				story.SelectedEntry = 1;
				story.HandleInput(Press(Keys.Enter));
				// Even a completed level gives the group message when selected.
				Assert.Equal("You need more thought fragments!", Graphics.Get<string>(Top<DisabledMessageScreen>(manager), "m_message"));
				DisabledMessageScreen message = Top<DisabledMessageScreen>(manager);
				message.HandleInput(Press(Keys.Escape));
				Assert.True(message.IsExiting);
				manager.RemoveScreen(message);
				story.SelectedEntry = 3;
				story.HandleInput(Press(Keys.Enter));
				Assert.Equal("You are missing this thought fragment.", Graphics.Get<string>(Top<DisabledMessageScreen>(manager), "m_message"));
				manager.RemoveScreen(Top<DisabledMessageScreen>(manager));

				story.HandleInput(Press(Keys.Escape));
				Assert.True(story.IsExiting);
				Assert.Equal(count, MenuScreen.ActiveMenuCount);
				manager.RemoveScreen(story);
			}
			finally { PlatformerGame.LevelGate01Completed = PlatformerGame.LevelGate02Completed = false; }
		});
	}
}
