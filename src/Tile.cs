#region File Description
//-----------------------------------------------------------------------------
// Tile.cs
//
// Represents a single map tile.
//-----------------------------------------------------------------------------
#endregion

#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion	// Using Statements
namespace SirBobsAdventure
{
	/// <summary>
	/// Represents a single tile in the game.
	/// </summary>
	struct Tile
	{
		#region Constants
		//
		// Constants
		//

		public const int Width = 64;
		public const int Height = 48;
		/// <summary>
		/// Size holds Width and Height as a Vector2 (64, 48), so changing either constant also
		/// changes Size.
		/// </summary>
		public static readonly Vector2 Size =
			new Vector2(Width, Height);
		#endregion	// Constants

		
		#region Fields

		//
		// Fields
		//
		public Texture2D		Texture;
		public TileCollision	Collision;
		public TileEffect		Effect;
		/// <summary>
		/// PositionX and PositionY are stored exactly as passed in; the struct does not check them
		/// against Width or Height.
		/// </summary>
		public int				PositionX;
		public int				PositionY;
		#endregion	// Fields


		#region Methods
		/// <summary>
		/// Constructs a new tile.
		/// </summary>
		public Tile(Texture2D texture, TileCollision collision, int x, int y)
		{
			Texture = texture;
			Collision = collision;
			// This constructor always sets Effect to TileEffect.Normal; use the overload below for
			// any other effect.
			Effect = TileEffect.Normal;
			PositionX = x;
			PositionY = y;
		}


		/// <summary>
		/// Same as the constructor above except that the caller picks Effect; both assign all five
		/// fields.
		/// </summary>
		public Tile(Texture2D texture, TileCollision collision, int x, int y,
			TileEffect effect)
		{
			this.Texture = texture;
			this.Collision = collision;
			this.Effect = effect;
			this.PositionX = x;
			this.PositionY = y;
		}
		#endregion	// Methods
	}
}	// namespace SirBobsAdventure
