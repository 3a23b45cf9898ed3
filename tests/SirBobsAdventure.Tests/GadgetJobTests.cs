using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SirBobsAdventure;
using SirBobsAdventure.Main.Traps;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// Gadgets: ammo pickup, selection, setting with Tab and what Level applies for each one.
	/// </summary>
	public class GadgetJobTests
	{
		internal static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));

		static readonly string[] Names = { "Brainrecharge", "Phaseshift", "Fan", "Flashlight", "Hoverboard", "Cloud", "Umbrella", "Stop", "Ladder", "Bomb" };

		/// <summary>
		/// One frame as Update and Draw run it; with tab, the key is held: what GetInput sets
		/// for the selected gadget of every trap, and the placement Update then makes.
		/// </summary>
		internal static void Step(Level level, SpriteBatch batch, bool tab)
		{
			level.Update(Frame);
			foreach (Trap trap in Graphics.Get<List<Trap>>(level, "m_traps"))
				if (tab)
				{
					typeof(Trap).GetField("m_IsSetting" + Names[trap.SelectTrap - 1], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(trap, true);
					typeof(Trap).GetMethod("GetTrapLocation", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(trap, new object[] { level.Player.Position, level.Player.LastDirection, 0f, 0, 0 });
				}
			level.Draw(Frame, batch);
		}

		internal static void SetGadget(Level level, SpriteBatch batch, int gadget)
		{
			foreach (Trap trap in Graphics.Get<List<Trap>>(level, "m_traps"))
				trap.SelectTrap = gadget;
			Step(level, batch, true);
			Step(level, batch, true);
			Step(level, batch, false);
		}

		/// <summary>
		/// The key held for exactly one update of the real game (a slow frame would run several),
		/// then a frame without it.
		/// </summary>
		static void Tap(Keys key)
		{
			PlayJobTests.Keys().Add(key);
			try { Graphics.Call(PlayJobTests.Game, "Update", Frame); }
			finally { PlayJobTests.Keys().Remove(key); }
			Graphics.Frames(() => true);
		}

		/// <summary>
		/// In the real game, Z and C step every trap's selection with wrap-around and the HUD
		/// selector follows; the first ammo of a gadget starts its discovered notice, and X shows
		/// its card.
		/// </summary>
		[Fact]
		public void ZAndCSelectWithWrapAndTheFirstAmmoShowsItsNotice() => Graphics.Run(() => LivesJobTests.Restoring(() =>
		{
			LivesJobTests.Playing("level_04.xml", 3, 4, 4);
			Level level = PlayJobTests.Level;
			PlatformerGame game = PlayJobTests.Game;
			Assert.Equal(1, level.Trap.SelectTrap);
			Tap(Keys.Z);
			Assert.All(Graphics.Get<List<Trap>>(level, "m_traps"), trap => Assert.Equal(10, trap.SelectTrap));
			Assert.Equal(10, Graphics.Get<int>(game, "m_previousItemSel"));
			Tap(Keys.C);
			Tap(Keys.C);
			Assert.Equal(2, level.Trap.SelectTrap);
			Assert.Equal(2, Graphics.Get<int>(game, "m_previousItemSel"));

			bool discovered = Graphics.Get<bool>(game, "m_phaseshiftDiscovered");
			LivesJobTests.Set("m_phaseshiftDiscovered", false);
			try
			{
				level.Player.PhaseshiftAmmo = 1;
				Graphics.Frames(() => true);
				Assert.True(Graphics.Get<bool>(game, "m_phaseshiftDiscovered"));
				Assert.True(Graphics.Get<TimeSpan>(game, "m_discoveredPhaseshiftTimer") > TimeSpan.FromSeconds(4.9));
				PlayJobTests.Hold(Keys.X, () => Graphics.Get<bool>(game, "m_displayTrapInfo"));
			}
			finally { LivesJobTests.Set("m_phaseshiftDiscovered", discovered); }
		}));

		[Fact]
		public void PickedUpFanIsSetAheadOfBobAndLiftsHim() => Graphics.Run(() =>
		{
			SpriteBatch batch = new SpriteBatch(Graphics.Device);
			Level level = LevelFileTests.Build("level_04.xml", 3, false, 0);
			Gem ammo = Graphics.Get<List<Gem>>(level, "m_gems").Single(gem => gem.IsPowerUp == (int)Gem.GemType.FanAmmo);
			level.Player.Position = ammo.Position + new Vector2(-30, 16);
			Step(level, batch, false);
			Assert.Equal(3, level.Player.FanAmmo);

			level.Player.LastDirection = 1;
			Vector2 bob = level.Player.Position;
			SetGadget(level, batch, 3);
			Assert.Equal(2, level.Player.FanAmmo);
			Assert.True(level.IsFanInUse && level.Trap.FanTime > 0);
			Assert.Equal(bob.X + 100, level.Trap.FanBoundingRectangle.Center.X, 1f);

			level.Player.Position = new Vector2(level.Trap.FanBoundingRectangle.Center.X, level.Trap.FanBoundingRectangle.Bottom);
			float before = level.Player.Position.Y;
			for (int i = 0; i < 20; i++)
				Step(level, batch, false);
			Assert.True(level.Player.Position.Y < before - 20, "the fan did not lift Bob");
			level.Dispose();
		});

		/// <summary>
		/// All ten gadgets in one level, each set in turn: each spends one charge and Level
		/// applies its effect (sanity, phasing, fan, light, board, cloud, umbrella, a stopped
		/// enemy, ladder, an exploded enemy), with every other trap type reading the same input.
		/// </summary>
		[Fact]
		public void EveryGadgetInOneLevelSpendsOneChargeAndApplies() => Graphics.Run(() =>
		{
			SpriteBatch batch = new SpriteBatch(Graphics.Device);
			Level level = LevelFileTests.Build("level_04.xml", 3, false, 0);
			foreach (string trap in new[] { "Brainrecharge", "Phaseshift", "Flashlight", "Hoverboard", "Cloud", "Umbrella", "Stop", "Ladder", "TimeBomb" })
				Graphics.Call(level, "LoadTrapTile", 5, 13, trap);
			foreach (string name in Names)
				typeof(Player).GetProperty(name + "Ammo").SetValue(level.Player, 5);
			Enemy enemy = level.Enemies.First();
			level.SanityLevel = 3;
			Func<bool>[] applied =
			{
				() => level.SanityLevel == 1, () => level.PlayerHasPhaseshift, () => level.IsFanInUse,
				() => level.PlayerHasFlashlight, () => level.PlayerHasHoverboard, () => level.IsCloudInUse,
				() => level.PlayerHasUmbrella, () => enemy.IsAsleep, () => level.IsLadderInUse, () => level.IsBombInUse,
			};
			for (int gadget = 1; gadget <= 10; gadget++)
			{
				if (gadget == 8)
				{
					level.Player.Position = enemy.Position - new Vector2(100, 0);
					level.Player.LastDirection = 1;
				}
				SetGadget(level, batch, gadget);
				Assert.Equal(4, (int)typeof(Player).GetProperty(Names[gadget - 1] + "Ammo").GetValue(level.Player));
				Assert.True(applied[gadget - 1](), Names[gadget - 1] + " was not applied");
			}
			for (int i = 0; i < 300 && enemy.IsAlive; i++)
				Step(level, batch, false);
			Assert.False(enemy.IsAlive, "the bomb did not kill the enemy under it");
			level.Dispose();
		});

		/// <summary>
		/// A bomb breaks the event block it goes off on, and Bob falls through that block while
		/// another block still stands.
		/// </summary>
		[Fact]
		public void BombBreaksTheBlockItGoesOffOn() => Graphics.Run(() =>
		{
			SpriteBatch batch = new SpriteBatch(Graphics.Device);
			Level level = LevelFileTests.Build("level_04.xml", 3, false, 0);
			Graphics.Call(level, "LoadTrapTile", 5, 13, "TimeBomb");
			foreach (int x in new[] { 2, 14 })
				level.Tiles[x, 9] = (Tile)Graphics.Call(level, "LoadEventBlockTile", x, 9, "Destructible");
			Rectangle block = level.GetBounds(2, 9);
			level.Player.Shield();
			level.Player.Position = new Vector2(block.Center.X, block.Top);
			for (int i = 0; i < 10; i++)
				Step(level, batch, false);
			Assert.Equal(block.Top, level.Player.Position.Y, 1f);

			level.Player.BombAmmo = 1;
			SetGadget(level, batch, 10);
			BossJobTests.Explode(Graphics.Get<List<Trap>>(level, "m_traps").OfType<TimeBomb>().Single(), level.m_eventBlocks[0].Position);
			for (int i = 0; i < 20; i++)
				Step(level, batch, false);
			Assert.True(!level.m_eventBlocks[0].IsAlive && level.m_eventBlocks[1].IsAlive);
			Assert.True(level.Player.Position.Y > block.Bottom, "Bob did not fall through the broken block");
			level.Dispose();
		});
	}
}
