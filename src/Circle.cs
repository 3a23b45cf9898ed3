#region File Description
//-----------------------------------------------------------------------------
// Circle.cs
//
//-----------------------------------------------------------------------------
#endregion

#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion	// Using Statements
namespace SirBobsAdventure
{
	/// <summary>
	/// A circle, computed in a way so that circles and rectangles
	/// can be collided together.
	/// </summary>
	struct Circle
	{
		#region Fields
		/// <summary>
		/// The center of the circle
		/// </summary>
		public Vector2 Center;

		/// <summary>
		/// Radius of the circle.
		/// </summary>
		public float Radius;
		#endregion	// Fields

		#region Methods
		/// <summary>
		/// Constructs a circle object.
		/// </summary>
		/// <param name="position">The center of the circle.</param>
		/// <param name="radius">The radius of the circle..</param>
		public Circle(Vector2 position, float radius)
		{
			this.Center = position;
			this.Radius = radius;
		}	// public Circle(Vector2 position, float radius)


		/// <summary>
		/// Determines whether a circle intersects a rectangle 
		/// </summary>
		/// <param name="rectangle">A rectangle to test.</param>
		/// <returns>True if the circle touches the rectangle.</returns>
		public bool Intersects(Rectangle rectangle)
		{
			// Clamping the centre into the rectangle gives the rectangle's nearest point to it.
			// The edges are included, and the point is the centre itself when the centre lies
			// inside.
			Vector2 v = new Vector2(
				MathHelper.Clamp(this.Center.X, rectangle.Left, rectangle.Right),
				MathHelper.Clamp(this.Center.Y, rectangle.Top, rectangle.Bottom));

			Vector2 direction = this.Center - v;
			// Squared lengths are compared, so no square root is needed. With centre (10, 0),
			// radius 5 and a rectangle spanning x 0 to 8 and y -2 to 2, the nearest point is (8,
			// 0) and the distance squared is 4, less than 25.
			float distanceSquared = direction.LengthSquared();

			// A distance exactly equal to the radius does not count as touching. A centre inside
			// the rectangle is at distance zero, so it touches.
			return
				(distanceSquared < this.Radius * this.Radius);
		}	// public bool Intersects(Rectangle rectangle)
		#endregion	// Methods
	}
}	// SirBobsAdventure
