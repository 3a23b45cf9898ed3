/*
 * Builds the first boss level from its file and drives it step by step with the gadget helpers. It
 * checks the boss's flight, its health and attacks after bomb hits, and the exit that opens once
 * it dies; a second test adds another boss late.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SirBobsAdventure;
using SirBobsAdventure.Main.Traps;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// Boss levels: the boss flies its waypoints, bombs hurt it, it fires once hurt, and its
	/// death opens the exit (the credits after gate 30 are in LivesJobTests).
	/// </summary>
	public class BossJobTests
	{
		/// <summary>
		/// Sets the bomb's private position on the Trap base and runs its clock 0.1 s past the fuse
		/// with the explosion timer at zero, so the test need not wait out the fuse.
		/// </summary>
		internal static void Explode(TimeBomb bomb, Vector2 position)
		{
			typeof(Trap).GetField("m_BombPosition", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bomb, position);
			bomb.ExplosionTime = 0;
			bomb.BombTime = bomb.FuseTime + 0.1f;
		}

		[Fact]
		public void EasyBossFliesFiresWhenBombedAndItsDeathOpensTheExit() => Graphics.Run(() =>
		{
			SpriteBatch batch = new SpriteBatch(Graphics.Device);
			Level level = LevelFileTests.Build("level_10.xml", 9, false, 0);
			Enemy boss = level.Enemies.Single(enemy => enemy.EnemyType == "EasyBoss");
			TimeBomb bomb = Graphics.Get<List<Trap>>(level, "m_traps").OfType<TimeBomb>().Single();
			Point exit = Graphics.Get<Point>(level, "m_exit");
			Vector2 waypoint = new Vector2(level.WayPoint_A.X, level.WayPoint_A.Y);
			float distance = Vector2.Distance(boss.Position, waypoint);
			level.Player.Shield();
			// Bob stands 20 pixels below the exit while the boss lives, so a reached exit here
			// would mean it opened too early.
			level.Player.Position = new Vector2(exit.X, exit.Y + 20);
			for (int i = 0; i < 10; i++)
				GadgetJobTests.Step(level, batch, false);
			Assert.True(Vector2.Distance(boss.Position, waypoint) < distance, "the boss did not fly to waypoint A");
			Assert.False(level.ReachedExit || level.Enemies.Any(enemy => enemy.EnemyType == "BossAttack"));

			level.Player.BombAmmo = 2;
			// Gadget 10 is the bomb, the last of the ten names GadgetJobTests selects by.
			GadgetJobTests.SetGadget(level, batch, 10);
			Explode(bomb, boss.Position);
			GadgetJobTests.Step(level, batch, false);
			Assert.Equal(9, level.EasyBossHealth);
			GadgetJobTests.Step(level, batch, false);
			Assert.Contains(level.Enemies, enemy => enemy.EnemyType == "BossAttack");

			// With one health left, the next blast is the killing one.
			level.EasyBossHealth = 1;
			for (int i = 0; i < 100; i++)
				GadgetJobTests.Step(level, batch, false);
			Explode(bomb, boss.Position);
			GadgetJobTests.Step(level, batch, false);
			Assert.True(level.IsBossDead && !boss.IsAlive);
			// Bob is put back by the exit, since more than 100 steps have passed since he was
			// placed.
			level.Player.Position = new Vector2(exit.X, exit.Y + 20);
			GadgetJobTests.Step(level, batch, false);
			Assert.True(level.ReachedExit, "the boss's death did not open the exit");
			level.Dispose();
		});

		/// <summary>
		/// A level with two bosses: the second dies after the first one's death timer has run
		/// below 2 s, and still explodes.
		/// </summary>
		[Fact]
		public void SecondBossDyingLateStillExplodes() => Graphics.Run(() =>
		{
			SpriteBatch batch = new SpriteBatch(Graphics.Device);
			Level level = LevelFileTests.Build("level_10.xml", 9, false, 0);
			Graphics.Call(level, "LoadEnemyTile", 3, 3, "EasyBoss", false, false, false);
			Enemy first = level.Enemies.First(enemy => enemy.EnemyType == "EasyBoss");
			Enemy second = level.Enemies.Last(enemy => enemy.EnemyType == "EasyBoss");
			level.Player.Shield();
			first.OnBossDeath(null);
			// 150 steps of 1/60 s are 2.5 s, which must take the first boss's death timer under 2
			// s before the second boss dies.
			for (int i = 0; i < 150; i++)
				GadgetJobTests.Step(level, batch, false);
			Assert.True(level.BossDeathTimer < TimeSpan.FromSeconds(2));
			second.OnBossDeath(null);
			GadgetJobTests.Step(level, batch, false);
			Assert.NotNull(Graphics.Get<SpriteExploder>(second, "exploder"));
			level.Dispose();
		});
	}
}
