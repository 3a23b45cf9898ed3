/*
 * Loads each shipped level, each store and the map through the game's Level constructor and checks
 * what each file must hold: a start, an exit, and a key or a boss. On the map it checks where the
 * player stands after each gate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// Every level file, built by the program's own Level as LoadMap and LoadNextLevel build it.
	/// </summary>
	public class LevelFileTests
	{
		/// <summary>
		/// Builds a level with no gate completed, as in a started game (only then are the tiles read).
		/// </summary>
		internal static Level Build(string file, int levelIndex, bool isMap, int previousLevel)
		{
			string path = Path.Combine(StorageContainer.TitleLocation, "Content/Levels", file);
			// The static flag is shared with the running game, so its value is put back in finally
			// even if the constructor throws.
			bool started = PlatformerGame.m_isGameStarted;
			PlatformerGame.m_isGameStarted = true;
			try
			{
				return new Level(Graphics.Game.Services, path, levelIndex, isMap, 4,
					false, false, false,
					false, false, false, false, false, false, false, false, false, false,
					false, false, false, false, false, false, false, false, false, false,
					false, false, false, false, false, false, false, false, false, false,
					false, previousLevel, 0, false, false, false);
			}
			finally { PlatformerGame.m_isGameStarted = started; }
		}

		static bool HasExit(Level level)
		{
			// (-1, -1) is the exit field's value when the file placed no exit.
			return Graphics.Get<Point>(level, "m_exit") != new Point(-1, -1);
		}

		static bool HasKey(Level level)
		{
			return Graphics.Get<List<Gem>>(level, "m_gems").Any(gem => gem.IsPowerUp == (int)Gem.GemType.Key);
		}

		static bool HasBoss(Level level)
		{
			// The suffix match counts every boss type, such as EasyBoss.
			return level.Enemies.Any(enemy => enemy.EnemyType.EndsWith("Boss"));
		}

		[Fact]
		public void EveryLevelHasAStartAnExitAndAKeyOrABoss() => Graphics.Run(() =>
		{
			for (int number = 1; number <= 30; number++)
			{
				Level level = Build(string.Format("level_{0:00}.xml", number), number - 1, false, 0);
				Assert.NotNull(level.Player);
				Assert.True(HasExit(level), "no exit in level " + number);
				// Levels 10, 20 and 30 must hold a boss and every other level a key; the file name
				// is zero-padded, as in level_05.xml.
				Assert.True(number % 10 == 0 ? HasBoss(level) : HasKey(level), "no key or boss in level " + number);
				level.Dispose();
			}
			for (int number = 1; number <= 3; number++)
			{
				// Stores take indexes 200 to 202 for Store_01 to Store_03.
				Level store = Build(string.Format("Store_{0:00}.xml", number), 199 + number, false, 0);
				Assert.True(store.Player != null && HasExit(store) && HasKey(store), "store " + number);
				store.Dispose();
			}
		});

		/// <summary>
		/// The gates come before the start, so the player returns to the gate he left.
		/// </summary>
		[Fact]
		public void MapPutsTheReturningPlayerAtTheGateHeLeft() => Graphics.Run(() =>
		{
			Level fresh = Build("NewMap_03.xml", -1, true, 0);
			// With previous level 0, the map has no exit.
			Assert.False(HasExit(fresh));
			foreach (int gate in new[] { 1, 17, 30, 201, 203 })
			{
				Level map = Build("NewMap_03.xml", -1, true, gate);
				// Gates above 200 are stores, so gate 203 reads m_storegate_03 and gate 17 reads
				// m_levelgate17.
				Point point = Graphics.Get<Point>(map, gate > 200 ? "m_storegate_0" + (gate - 200) : string.Format("m_levelgate{0:00}", gate));
				Assert.NotEqual(fresh.Player.Position, map.Player.Position);
				Assert.Equal(new Vector2(point.X, point.Y), map.Player.Position);
				map.Dispose();
			}
			fresh.Dispose();
		});
	}
}
