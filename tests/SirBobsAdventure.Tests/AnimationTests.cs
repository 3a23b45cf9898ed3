using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	public class AnimationTests
	{
		[Fact]
		public void FramesAreSquareAndLeftoverWidthIsDropped()
		{
			Animation animation = new Animation(Graphics.Strip(490, 48), 0.1f, true);
			Assert.Equal(48, animation.FrameWidth);
			Assert.Equal(10, animation.FrameCount);
		}
	}
}
