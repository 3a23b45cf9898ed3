using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// The map, a level, the store, death and the HUD, played through the real PlatformerGame:
	/// keys go in where SDL puts them (MonoGame's Keyboard key list) and real frames run.
	/// </summary>
	public class PlayJobTests
	{
		#region Helpers

		internal static PlatformerGame Game { get { return Graphics.Game; } }

		internal static Level Level { get { return Graphics.Get<Level>(Game, "level"); } }

		internal static List<Keys> Keys()
		{
			return (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		}

		/// <summary>
		/// Holds the key for one frame, then lets it go for one frame.
		/// </summary>
		internal static void Press(Keys key)
		{
			Hold(key, () => true);
			Graphics.Frames(() => true);
		}

		/// <summary>
		/// Holds the key down while frames run until the condition holds.
		/// </summary>
		internal static void Hold(Keys key, Func<bool> until)
		{
			Keys().Add(key);
			try { Graphics.Frames(until); }
			finally { Keys().Remove(key); }
		}

		/// <summary>
		/// Moves the player so his box is centred on the point.
		/// </summary>
		internal static void Walk(Point to)
		{
			Player player = Level.Player;
			player.Position += new Vector2(to.X, to.Y) - new Vector2(player.BoundingRectangle.Center.X, player.BoundingRectangle.Center.Y);
		}

		/// <summary>
		/// Runs the task runner's queued content loads until the load ends (drawing the loading
		/// screen between each is slow here), then a frame.
		/// </summary>
		internal static void Loaded()
		{
			DateTime end = DateTime.Now.AddMinutes(3);
			while (PlatformerGame.IsLoadingNow && DateTime.Now < end)
			{
				Graphics.RunQueuedWork();
				System.Threading.Thread.Sleep(1);
			}
			Graphics.Frames(() => !Graphics.Get<bool>(Game, "m_IsLoading"));
		}

		/// <summary>
		/// A started game with no menu open (the title's menu is counted while the game starts).
		/// </summary>
		internal static PlatformerGame Started()
		{
			PlatformerGame game = Graphics.Started;
			PlatformerGame.m_isGameStarted = true;
			MenuScreen.ActiveMenuCount = 0;
			return game;
		}

		#endregion

		/// <summary>
		/// New game, walk right into gate 1, level 1 loads; with a key at the exit and Space the
		/// time drains with no points, the gate is completed and Bob is back on the map at that
		/// gate, which now shows closed.
		/// </summary>
		[Fact]
		public void GateLevelExitSpaceAndBackOnTheMapAtTheClosedGate() => Graphics.Run(() =>
		{
			long menus = MenuScreen.ActiveMenuCount;
			try
			{
				Started();
				Graphics.Call(Game, "NewGame");
				Loaded();
				Assert.True(Graphics.Get<bool>(Game, "IsMapActive"));
				Hold(Microsoft.Xna.Framework.Input.Keys.Right, () => PlatformerGame.IsLoadingNow);
				Assert.Equal(1, Level.ReachedLevelGate);
				Loaded();
				Assert.False(Graphics.Get<bool>(Game, "IsMapActive"));
				Assert.Equal(0, Graphics.Get<int>(Game, "levelIndex"));
				Assert.Equal(1, Level.Player.CurrentLevel);

				Level.Player.CollectedKeys = 1;
				Walk(Graphics.Get<Point>(Level, "m_exit"));
				int score = Level.Score;
				Graphics.Frames(() => Level.ReachedExit && Level.TimeRemaining == TimeSpan.Zero);
				Assert.Equal(score, Level.Score);
				Press(Microsoft.Xna.Framework.Input.Keys.Space);
				Loaded();
				Assert.True(PlatformerGame.LevelGate01Completed);
				Assert.True(Graphics.Get<bool>(Game, "IsMapActive"));
				Assert.True(Level.LevelGate01Completed);
				Point gate = Graphics.Get<Point>(Level, "m_levelgate01");
				Assert.Equal(new Vector2(gate.X, gate.Y), Level.Player.Position);
			}
			finally
			{
				PlatformerGame.LevelGate01Completed = false;
				MenuScreen.ActiveMenuCount = menus;
			}
		});

		/// <summary>
		/// The map as LoadMap builds it: the lettered path E through the trees (12, 3 in the
		/// file) is shut until gate 2 is completed; path A (17, 3) still needs gates 1 and 3.
		/// </summary>
		[Fact]
		public void ALetteredPathOpensOnlyWhenAllItsGatesAreCompleted() => Graphics.Run(() =>
		{
			long menus = MenuScreen.ActiveMenuCount;
			try
			{
				Started();
				Graphics.Call(Game, "LoadMap");
				Assert.Equal(TileCollision.Impassable, Level.GetCollision(11, 2));
				PlatformerGame.LevelGate02Completed = true;
				Graphics.Call(Game, "LoadMap");
				Assert.Equal(TileCollision.Passable, Level.GetCollision(11, 2));
				Assert.Equal(TileCollision.Impassable, Level.GetCollision(16, 2));
			}
			finally
			{
				PlatformerGame.LevelGate02Completed = false;
				MenuScreen.ActiveMenuCount = menus;
			}
		});
	}
}
