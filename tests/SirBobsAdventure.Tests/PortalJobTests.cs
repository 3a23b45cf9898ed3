/*
 * Teleports Bob through the portals of built levels and checks where he lands and what the trip
 * switched on. Enter places him at a named portal facing right and runs one frame. NearPortal then
 * checks his X against another portal. level_02 has plain portals, level_05 turns distortion on
 * and off, and level_09 starts a blackout. In levels 10 and 30 the way back through portal Y only
 * works after the checkpoint flag is set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// Portals (plain, distortion, blackout) and the checkpoints of the boss levels.
	/// </summary>
	public class PortalJobTests
	{
		/// <summary>
		/// Bob walks right into the portal; returns where the frame left him.
		/// </summary>
		static Vector2 Enter(Level level, SpriteBatch batch, string portal)
		{
			// Portal points are private fields named m_portal_ followed by the letter.
			Point point = Graphics.Get<Point>(level, "m_portal_" + portal);
			level.Player.LastDirection = 1;
			// The player's position is set 20 pixels below the portal point on the Y axis.
			level.Player.Position = new Vector2(point.X, point.Y + 20);
			GadgetJobTests.Step(level, batch, false);
			return level.Player.Position;
		}

		static void NearPortal(Level level, string portal, Vector2 bob, int ahead = 50)
		{
			Point point = Graphics.Get<Point>(level, "m_portal_" + portal);
			// Only X is checked, to within 10. The default expects Bob 50 to the right of the
			// portal, and ahead 0 means he is still at that portal's X.
			Assert.Equal(point.X + ahead, bob.X, 10f);
		}

		[Fact]
		public void PortalsTeleportWithTheirAreaEffectAndCheckpointsOpenTheWayBack() => Graphics.Run(() =>
		{
			SpriteBatch batch = new SpriteBatch(Graphics.Device);
			Level level = LevelFileTests.Build("level_02.xml", 1, false, 0);
			NearPortal(level, "B", Enter(level, batch, "A"));
			NearPortal(level, "A", Enter(level, batch, "B"));
			Assert.False(level.DistortionOn || level.BlackoutOn);
			level.Dispose();

			level = LevelFileTests.Build("level_05.xml", 4, false, 0);
			NearPortal(level, "B", Enter(level, batch, "A"));
			Assert.True(level.DistortionOn);
			NearPortal(level, "C", Enter(level, batch, "B"));
			Assert.False(level.DistortionOn);
			level.Dispose();

			level = LevelFileTests.Build("level_09.xml", 8, false, 0);
			NearPortal(level, "D", Enter(level, batch, "C"));
			Assert.True(level.BlackoutOn);
			level.Dispose();

			level = LevelFileTests.Build("level_10.xml", 9, false, 0);
			// Before the checkpoint, entering Y leaves Bob where he was.
			NearPortal(level, "Y", Enter(level, batch, "Y"), 0);
			Assert.False(level.Level10_Checkpoint);
			NearPortal(level, "Z", Enter(level, batch, "Z"), 0);
			Assert.True(level.Level10_Checkpoint);
			// Once entering Z has set the checkpoint, Y sends him on to just past Z.
			NearPortal(level, "Z", Enter(level, batch, "Y"));
			level.Dispose();

			level = LevelFileTests.Build("level_30.xml", 29, false, 0);
			NearPortal(level, "Y", Enter(level, batch, "Y"), 0);
			NearPortal(level, "X", Enter(level, batch, "W"));
			Assert.True(level.Level30_Checkpoint);
			NearPortal(level, "X", Enter(level, batch, "Y"));
			level.Dispose();
		});
	}
}
