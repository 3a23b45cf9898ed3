using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// New Game, the pause menu, Save Game and Load Game on the real game, through the
	/// main and pause menus' own entries and the real storage folder.
	/// </summary>
	public class SaveLoadJobTests
	{
		static readonly string Storage = Path.Combine(Path.GetTempPath(), "sirbob-saveload-" + Environment.ProcessId);

		static string SaveFile
		{
			get { return Path.Combine(Storage, "The Brain of Bob", "savegame.sav"); }
		}

		/// <summary>
		/// Selects an entry of the menu on top as a player does, then runs frames until the
		/// task runner has loaded the map.
		/// </summary>
		static void SelectAndLoad(ScreenManager manager, int entry)
		{
			MenuScreen menu = (MenuScreen)manager.GetScreens().Last();
			menu.SelectedEntry = entry;
			menu.HandleInput(MenuJobTests.Press(Keys.Enter));
			Assert.Equal(0, MenuScreen.ActiveMenuCount);
			Graphics.Frames(() => MenuScreen.LoadGameActive == 0 && MenuScreen.NewGameActive == 0 && !PlatformerGame.IsLoadingNow);
			Assert.True(PlatformerGame.m_isGameStarted && Graphics.Get<bool>(Graphics.Game, "IsMapActive"));
		}

		/// <summary>
		/// Back to the main menu through the pause menu's Quit to Main Menu.
		/// </summary>
		static void Quit(ScreenManager manager)
		{
			PauseMenuScreen pause = new PauseMenuScreen();
			manager.AddScreen(pause, null);
			pause.SelectedEntry = 4;
			pause.HandleInput(MenuJobTests.Press(Keys.Enter));
			Assert.True(pause.IsExiting);
			Assert.Equal(1, MenuScreen.ActiveMenuCount);
			Assert.IsType<BackgroundScreen>(manager.GetScreens()[^2]);
			Assert.IsType<MainMenuScreen>(manager.GetScreens()[^1]);
		}

		[Fact]
		public void NewGameResetsProgressAndLeavesNoMenuCounted() => MenuJobTests.AtTitle(manager =>
		{
			PlatformerGame game = Graphics.Game;
			game.livesIndex = 1;
			PlatformerGame.LevelGate30Completed = PlatformerGame.StoreGate03Completed = true;
			SelectAndLoad(manager, 0);
			Assert.Equal(4, game.livesIndex);
			Assert.Equal(0, Graphics.Get<int>(game, "scoreIndex") + Graphics.Get<int>(game, "moneyIndex"));
			Assert.False(PlatformerGame.LevelGate30Completed || PlatformerGame.StoreGate03Completed);
			Quit(manager);
		});

		[Fact]
		public void LoadWithoutSaveStartsNewGameThenPauseSavesQuitsAndLoadRestores() => MenuJobTests.AtTitle(manager =>
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Storage);
			PlatformerGame game = Graphics.Game;
			Assert.False(File.Exists(SaveFile));
			game.livesIndex = 1;
			PlatformerGame.LevelGate05Completed = true;
			SelectAndLoad(manager, 1);
			Assert.Equal(4, game.livesIndex);
			Assert.False(PlatformerGame.LevelGate05Completed);

			// Escape in play adds the pause menu as PlatformerGame.HandleInput does.
			manager.AddScreen(new PauseMenuScreen(), null);
			PauseMenuScreen pause = (PauseMenuScreen)manager.GetScreens().Last();
			PlatformerGame.LevelGate05Completed = PlatformerGame.StoreGate02Completed = true;
			game.livesIndex = 2;
			pause.SelectedEntry = 1;
			pause.HandleInput(MenuJobTests.Press(Keys.Enter));
			Graphics.Frames(() => MenuScreen.SaveGameActive == 0);
			Assert.Contains("<save_LevelGate05Completed>true</save_LevelGate05Completed>", File.ReadAllText(SaveFile));

			pause.HandleInput(MenuJobTests.Press(Keys.Escape));
			Assert.Equal(0, MenuScreen.ActiveMenuCount);
			Quit(manager);

			PlatformerGame.LevelGate05Completed = PlatformerGame.StoreGate02Completed = false;
			game.livesIndex = 4;
			SelectAndLoad(manager, 1);
			Assert.Equal(2, game.livesIndex);
			Assert.True(PlatformerGame.LevelGate05Completed && PlatformerGame.StoreGate02Completed);
			Assert.True(Graphics.Get<Level>(game, "level").LevelGate05Completed);
			PlatformerGame.LevelGate05Completed = PlatformerGame.StoreGate02Completed = false;
			Quit(manager);
		});
	}
}
