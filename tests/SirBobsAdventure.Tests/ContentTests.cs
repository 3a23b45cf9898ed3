using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	public class ContentTests
	{
		/// <summary>
		/// LoadContent, then LoadAllRemainingGraphics on the task runner: every asset they
		/// name must have been built (the levels' own assets are loaded by LevelFileTests).
		/// </summary>
		[Fact]
		public void GameLoadsAllItsGraphics() => Graphics.Run(() =>
		{
			PlatformerGame game = Graphics.Started;
			Assert.NotNull(Graphics.Get<object>(game, "level"));
		});
	}
}
