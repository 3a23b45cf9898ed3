using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// Death, lives, leaving a level, the store chest, the credits and the HUD, in the real game with a level
	/// built from the real files in place of the one it runs.
	/// </summary>
	public class LivesJobTests
	{
		#region Helpers

		static PlatformerGame Game { get { return PlayJobTests.Game; } }

		static Level Level { get { return PlayJobTests.Level; } }

		internal static void Set(string name, object value)
		{
			typeof(PlatformerGame).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(Game, value);
		}

		/// <summary>
		/// The game playing the stage as LoadNextLevel leaves it: entered from a gate of the map.
		/// </summary>
		internal static void Playing(string file, int levelIndex, int previousLevel, int lives)
		{
			PlayJobTests.Started();
			Level old = Level;
			Set("level", LevelFileTests.Build(file, levelIndex, false, previousLevel));
			old.Dispose();
			Set("IsMapActive", false);
			Set("levelIndex", levelIndex);
			Game.PreviousLevel = previousLevel;
			Game.livesIndex = lives;
			Graphics.Frames(() => true);
		}

		/// <summary>
		/// Runs the test body, then puts back the shared state it may change.
		/// </summary>
		internal static void Restoring(Action body)
		{
			long menus = MenuScreen.ActiveMenuCount;
			// X in play also passes the title, whose menus would then take the keys of later tests.
			bool start = PlatformerGame.HasPlayerPressedStart;
			try { body(); }
			finally
			{
				PlatformerGame.HasPlayerPressedStart = start;
				PlatformerGame.LevelGate01Completed = false;
				PlatformerGame.StoreGate01Completed = false;
				Set("m_ShowHUD", true);
				Set("m_LeaveLevel", false);
				MenuScreen.ActiveMenuCount = menus;
			}
		}

		#endregion

		/// <summary>
		/// Killed with lives left, Space takes one and respawns Bob at the start with the full
		/// time; running out of time without the exit does the same.
		/// </summary>
		[Fact]
		public void DeathAndTimeOutEachCostALifeAndReplayTheLevel() => Graphics.Run(() => Restoring(() =>
		{
			Playing("level_01.xml", 0, 1, 4);
			Vector2 start = Graphics.Get<Vector2>(Level, "m_start");
			Level.Player.Position += new Vector2(200, 0);
			Graphics.Call(Level, "OnPlayerKilled", new object[] { null });
			Level.TimeRemaining = TimeSpan.FromMinutes(3);
			PlayJobTests.Press(Keys.Space);
			Assert.Equal(3, Game.livesIndex);
			Assert.True(Level.Player.IsAlive);
			// Space also jumps, so only the column is compared.
			Assert.True(Math.Abs(start.X - Level.Player.Position.X) < 20, "respawned at " + Level.Player.Position);
			Assert.True(Level.TimeRemaining > TimeSpan.FromMinutes(14.9));

			Level.TimeRemaining = TimeSpan.Zero;
			PlayJobTests.Press(Keys.Space);
			Assert.Equal(2, Game.livesIndex);
			Assert.True(Level.TimeRemaining > TimeSpan.FromMinutes(14.9));
			Assert.False(PlatformerGame.IsLoadingNow);
		}));

		/// <summary>
		/// Killed on the last life, Space wipes every gate and brings the map back with 4 lives.
		/// </summary>
		[Fact]
		public void TheLastLifeLostWipesTheGatesAndReturnsToTheMapWithFourLives() => Graphics.Run(() => Restoring(() =>
		{
			Playing("level_02.xml", 1, 2, 0);
			PlatformerGame.LevelGate01Completed = true;
			Graphics.Call(Level, "OnPlayerKilled", new object[] { null });
			PlayJobTests.Press(Keys.Space);
			PlayJobTests.Loaded();
			Assert.False(PlatformerGame.LevelGate01Completed);
			Assert.Equal(4, Game.livesIndex);
			Assert.True(Graphics.Get<bool>(Game, "IsMapActive"));
			Assert.Equal(Graphics.Get<Vector2>(Level, "m_start"), Level.Player.Position);
		}));

		/// <summary>
		/// M opens the leave prompt and Escape shuts it; M and Space leave for the map, and with
		/// 5 lives that costs one (the prompt's picture for 5 lives or more).
		/// </summary>
		[Fact]
		public void LeavePromptEscapeCancelsAndSpaceLeavesForTheMapAtACostFromFiveLives() => Graphics.Run(() => Restoring(() =>
		{
			Playing("level_01.xml", 0, 1, 5);
			PlayJobTests.Press(Keys.M);
			Assert.True(Graphics.Get<bool>(Game, "m_LeaveLevel"));
			PlayJobTests.Press(Keys.Escape);
			Assert.False(Graphics.Get<bool>(Game, "m_LeaveLevel"));
			// Escape also pauses, as it does anywhere in a level: close that menu again.
			ScreenManager screens = Graphics.Get<ScreenManager>(Game, "screenManager");
			foreach (GameScreen pause in screens.GetScreens().OfType<PauseMenuScreen>())
				screens.RemoveScreen(pause);
			MenuScreen.ActiveMenuCount = 0;

			PlayJobTests.Press(Keys.M);
			PlayJobTests.Press(Keys.Space);
			Assert.Equal(4, Game.livesIndex);
			PlayJobTests.Loaded();
			Assert.True(Graphics.Get<bool>(Game, "IsMapActive"));
			Assert.False(PlatformerGame.LevelGate01Completed);
		}));

		/// <summary>
		/// Touching the store chest with 149 money leaves it shut; with 150 it opens for all of
		/// it and gives a giant heart; the exit with the key then completes the store's gate.
		/// </summary>
		[Fact]
		public void TheStoreChestFor150MoneyGivesAGiantHeartAndCompletesTheStoreGate() => Graphics.Run(() => Restoring(() =>
		{
			Playing("Store_01.xml", 200, 201, 4);
			int health = Level.Player.MaxHealth;
			Level.Money = 149;
			PlayJobTests.Hold(Keys.Right, () => Level.ChestFailedTimer > TimeSpan.Zero);
			Assert.False(Level.Chest01Unlocked);
			Assert.Equal(149, Level.Money);

			Level.Player.Position -= new Vector2(100, 0);
			Level.Money = 150;
			PlayJobTests.Hold(Keys.Right, () => Level.Chest01Unlocked);
			Assert.Equal(0, Level.Money);
			Assert.Equal(health + 1, Level.Player.MaxHealth);

			Level.Player.CollectedKeys = 1;
			PlayJobTests.Walk(Graphics.Get<Point>(Level, "m_exit"));
			Graphics.Frames(() => Level.ReachedExit && Level.TimeRemaining == TimeSpan.Zero);
			PlayJobTests.Press(Keys.Space);
			PlayJobTests.Loaded();
			Assert.True(PlatformerGame.StoreGate01Completed);
			Assert.True(Graphics.Get<bool>(Game, "IsMapActive"));
		}));

		/// <summary>
		/// The exit of level 30 completes gate 30 and plays the credits; once the picture has
		/// scrolled by and the music has faded, the map loads.
		/// </summary>
		[Fact]
		public void TheExitOfLevelThirtyPlaysTheCreditsThenTheMap() => Graphics.Run(() => Restoring(() =>
		{
			try
			{
				Playing("level_30.xml", 29, 30, 4);
				Level.Player.CollectedKeys = 1;
				PlayJobTests.Walk(Graphics.Get<Point>(Level, "m_exit"));
				Graphics.Frames(() => Level.ReachedExit && Level.TimeRemaining == TimeSpan.Zero);
				PlayJobTests.Press(Keys.Space);
				Assert.True(PlatformerGame.LevelGate30Completed && Graphics.Get<bool>(Game, "m_playCredits"));
				Assert.False(PlatformerGame.IsLoadingNow);

				Set("m_creditsTimer", 18f);
				Set("m_creditsScroll_01", -10000f);
				Graphics.Frames(() => PlatformerGame.IsLoadingNow);
				Assert.False(Graphics.Get<bool>(Game, "m_playCredits"));
				PlayJobTests.Loaded();
				Assert.True(Graphics.Get<bool>(Game, "IsMapActive"));
			}
			finally { PlatformerGame.LevelGate30Completed = false; }
		}));

		/// <summary>
		/// H hides the HUD and shows it again; while it shows, 100 coins become a life.
		/// </summary>
		[Fact]
		public void HKeyTogglesTheHudAndAHundredCoinsBecomeALife() => Graphics.Run(() => Restoring(() =>
		{
			Playing("level_01.xml", 0, 1, 4);
			PlayJobTests.Press(Keys.H);
			Assert.False(Graphics.Get<bool>(Game, "m_ShowHUD"));
			PlayJobTests.Press(Keys.H);
			Assert.True(Graphics.Get<bool>(Game, "m_ShowHUD"));
			Level.Score = 100;
			Graphics.Frames(() => true);
			Assert.Equal(0, Level.Score);
			Assert.Equal(5, Game.livesIndex);
		}));
	}
}
