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
		/// At the exit the remaining time drains into the score, a whole point per second, and
		/// the last slice adds only the seconds that were left.
		/// </summary>
		[Fact]
		public void TimeLeftAtTheExitDrainsIntoTheScore() => Graphics.Run(() =>
		{
			Level level = LevelFileTests.Build("level_01.xml", 0, false, 0);
			GameTime frame = new GameTime(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1 / 60.0));
			level.TimeRemaining = TimeSpan.FromSeconds(13.5);
			Graphics.Call(level, "OnExitReached");
			level.Update(frame);
			Assert.Equal(10, level.Score);
			level.Update(frame);
			Assert.Equal(13, level.Score);
			Assert.Equal(TimeSpan.Zero, level.TimeRemaining);
			level.Dispose();
		});
	}
}
