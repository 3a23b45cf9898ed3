using System;
using Microsoft.Xna.Framework;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// A level from the real file, run through Level.Update.
	/// </summary>
	public class LevelJobTests
	{
		/// <summary>
		/// Sanity rises one step when 45 seconds of play have run out, and the count starts again.
		/// </summary>
		[Fact]
		public void SanityRisesEveryFortyFiveSecondsOfPlay() => Graphics.Run(() =>
		{
			Level level = LevelFileTests.Build("level_01.xml", 0, false, 0);
			GameTime frame = new GameTime(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1 / 60.0));
			int sanity = level.SanityLevel;
			Assert.Equal(TimeSpan.FromSeconds(45), level.SanityTimer);
			level.SanityTimer = TimeSpan.FromSeconds(0.01);
			level.Update(frame);
			Assert.Equal(sanity + 1, level.SanityLevel);
			Assert.Equal(TimeSpan.FromSeconds(45), level.SanityTimer);
			level.Dispose();
		});
	}
}
