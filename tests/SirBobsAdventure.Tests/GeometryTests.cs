/*
 * Checks the circle-rectangle test, the signed overlap of two rectangles and the bottom centre in
 * floats, using plain numbers and no game.
 */
using Microsoft.Xna.Framework;
using SirBobsAdventure;
using Xunit;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// The collision shapes the player, enemies and tiles are tested with.
	/// </summary>
	public class GeometryTests
	{
		[Fact]
		public void CircleTouchesOnlyRectanglesWithinItsRadius()
		{
			Circle circle = new Circle(new Vector2(10, 0), 5);
			Assert.True(circle.Intersects(new Rectangle(0, -2, 8, 4)));
			// This rectangle ends at x 5, exactly 5 from the centre, and the test needs strictly
			// less than the radius; the one above ends at x 8, only 2 away.
			Assert.False(circle.Intersects(new Rectangle(0, -2, 5, 4)));	// exactly the radius away
			Assert.False(circle.Intersects(new Rectangle(-20, -2, 4, 4)));
			Assert.True(circle.Intersects(new Rectangle(0, -2, 20, 4)));	// the centre inside
		}

		[Fact]
		public void IntersectionDepthPointsFromBTowardA()
		{
			Assert.Equal(new Vector2(-2, -10), new Rectangle(0, 0, 10, 10).GetIntersectionDepth(new Rectangle(8, 0, 10, 10)));
			Assert.Equal(new Vector2(5, -10), new Rectangle(5, 0, 10, 10).GetIntersectionDepth(new Rectangle(0, 0, 10, 10)));
			// Rectangles that only share the edge at x 10 give zero.
			Assert.Equal(Vector2.Zero, new Rectangle(0, 0, 10, 10).GetIntersectionDepth(new Rectangle(10, 0, 10, 10)));
		}

		[Fact]
		public void BottomCenterKeepsTheHalfPixel()
		{
			Assert.Equal(new Vector2(25, 60), new Rectangle(10, 20, 30, 40).GetBottomCenter());
			Assert.Equal(new Vector2(2.5f, 1), new Rectangle(0, 0, 5, 1).GetBottomCenter());
		}
	}
}
