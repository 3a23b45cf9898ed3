/*
 * Checks that sanity 5 bends the music, the film filter and the screen tilt, and which blackout
 * effect gets drawn. The test swaps the game's private level, levelIndex, IsMapActive and both
 * light effects for a built level 1 and counting copies, then runs real frames. The copies count
 * each Apply, which shows whether blackout draws through Darken, or through Lighten once the
 * flashlight gadget is in use. The finally puts every swapped field and the started flag back.
 */
using System;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// Sanity bends the music, the film filter and the tilt; blackout draws through Darken, or
	/// Lighten while Bob holds a flashlight.
	/// </summary>
	public class SanityJobTests
	{
		/// <summary>
		/// The game's own effect, counting the passes SpriteBatch applies.
		/// </summary>
		class SeenEffect : Effect
		{
			/// <summary>
			/// Incremented by OnApply each time an effect pass is applied.
			/// </summary>
			public int Applied;
			public SeenEffect(Effect effect) : base(effect) { }
			protected override void OnApply() { Applied++; }
		}

		static void Set(object target, string name, object value)
		{
			// Writes a private instance field by reflection.
			target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
		}

		[Fact]
		public void SanityBendsMusicFilterAndTiltAndBlackoutDarkensUnlessBobHasALight() => Graphics.Run(() =>
		{
			PlatformerGame game = Graphics.Started;
			// kept and names are parallel arrays: kept[i] holds the game's own value for names[i]
			// and is restored in the finally.
			object[] kept = { Graphics.Get<Level>(game, "level"), Graphics.Get<int>(game, "levelIndex"), Graphics.Get<bool>(game, "IsMapActive"), Graphics.Get<Effect>(game, "lightenEffect"), Graphics.Get<Effect>(game, "darkenEffect") };
			string[] names = { "level", "levelIndex", "IsMapActive", "lightenEffect", "darkenEffect" };
			bool started = PlatformerGame.m_isGameStarted;
			PlatformerGame.m_isGameStarted = true;
			Level level = LevelFileTests.Build("level_01.xml", 0, false, 0);
			SeenEffect lighten = new SeenEffect((Effect)kept[3]), darken = new SeenEffect((Effect)kept[4]);
			object[] used = { level, 0, false, lighten, darken };
			for (int i = 0; i < names.Length; i++)
				Set(game, names[i], used[i]);
			try
			{
				// The zoom before sanity is raised, so the tilt can be shown to grow.
				float zoom = Graphics.Get<float>(game, "tiltZoomAdjust");
				level.SanityLevel = 5;
				int frames = 0;
				// frames keeps counting across all three waits, so the later waits stop at 5 and
				// 7, two evaluations after the one before.
				Graphics.Frames(() => ++frames >= 3);
				Assert.Equal(-0.8f, Graphics.Get<SoundEffectInstance>(game, "level01_musicInstance").Pitch);
				Assert.True(Graphics.Get<Effect>(game, "grayscaleEffect").Parameters["GrayFactorFX"].GetValueSingle() > 0, "no film filter");
				Assert.True(Graphics.Get<float>(game, "tiltZoomAdjust") > zoom && Graphics.Get<float>(game, "mirrorA_Angle") > 0, "no tilt");
				// Before the blackout, neither light effect has been applied once.
				Assert.Equal(0, lighten.Applied + darken.Applied);

				// After this teleport, the test expects blackout drawing.
				level.Player.TeleportPlayer(level.Player.Position.X, level.Player.Position.Y, 2);
				Graphics.Frames(() => ++frames >= 5);
				Assert.True(darken.Applied > 0 && lighten.Applied == 0, "blackout without a light is not dark");

				Graphics.Call(level, "LoadTrapTile", 5, 13, "Flashlight");
				level.Player.FlashlightAmmo = 1;
				// Bob has the flashlight tile, one charge and gadget slot 4 selected before the
				// next frames.
				GadgetJobTests.SetGadget(level, new SpriteBatch(Graphics.Device), 4);
				Graphics.Frames(() => ++frames >= 7);
				Assert.True(level.BlackoutOn && lighten.Applied > 0, "the flashlight does not light the blackout");
			}
			finally
			{
				for (int i = 0; i < names.Length; i++)
					Set(game, names[i], kept[i]);
				PlatformerGame.m_isGameStarted = started;
				level.Dispose();
			}
		});

		/// <summary>
		/// Insanity (sanity 5) drops a horde of enemies in; once sanity falls back, all of it goes.
		/// </summary>
		[Fact]
		public void InsanityHordeLeavesWhenSanityFallsBack() => Graphics.Run(() =>
		{
			// Bob gets a shield, and the level is run for up to 20000 updates until its enemy
			// count changes.
			Level level = LevelFileTests.Build("level_01.xml", 0, false, 0);
			int enemies = level.Enemies.Count;
			level.Player.Shield();
			level.SanityLevel = 5;
			for (int i = 0; i < 20000 && level.Enemies.Count == enemies; i++)
				level.Update(GadgetJobTests.Frame);
			Assert.True(level.Enemies.Count > enemies, "no horde came");
			// Three updates at sanity 1 must remove every added enemy and zero the horde counter.
			level.SanityLevel = 1;
			for (int i = 0; i < 3; i++)
				level.Update(GadgetJobTests.Frame);
			Assert.Equal(enemies, level.Enemies.Count);
			Assert.Equal(0, Graphics.Get<int>(level, "m_enemyHordeCount"));
			level.Dispose();
		});
	}
}
