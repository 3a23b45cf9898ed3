using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure
{
    /// <summary>
    /// A structure that contains the data to draw and manipulate a sprite piece
    /// that makes up a fragment of the original image.
    /// </summary>
    public struct SpritePiece
    {
        // The position of the sprite relative to the screen:
        public Vector2 Position;

        // The velocity that the sprite will flying in the air:
        public Vector2 Velocity;

        // The source rectangle of the original sprite from which this
        // sprite piece came from:
        public Rectangle SourceRectangle;

        // Rotation:
        public float RotationRate;
        /// <summary>
        /// Angle is in degrees and wrapped to below 360. Draw converts it to radians.
        /// </summary>
        public float Angle;

        // Age:
        public float Age; // The current age of the piece
        /// <summary>
        /// Both ages are in seconds. An Age of -1 marks a dead piece that is neither moved nor
        /// drawn.
        /// </summary>
        public float MaxAge; // The age at which this piece should die.
    }

    /// <summary>
    /// Explodes a sprite into tiny peices.
    /// </summary>
    public class SpriteExploder
    {
        // The piecs that make up the "sprite".
        List<SpritePiece> pieces;
        /// <summary>
        /// Pieces are never removed. Dead ones stay in the list with Age -1, so the count and
        /// indices stay fixed.
        /// </summary>
        public List<SpritePiece> Pieces
        {
            get { return pieces; }
        }

        // The position of the sprite before it was exploded into pieces:
        Vector2 position;

        // The origin after the sprite has exploded:
        Vector2 origin;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="position"></param>
        /// <param name="spriteWidth"></param>
        /// <param name="spriteHeight"></param>
        /// <param name="pieceWidth"></param>
        /// <param name="pieceHeight"></param>
        public SpriteExploder(Vector2 position, int spriteWidth, int spriteHeight, int pieceWidth, int pieceHeight)
        {
            // The random number generator
            Random R = new Random();

            // Setup the position, and origin of the sprite once the sprite has exploded into pieces:
            this.position = position;
            // Draw uses this as every piece's origin, measured from the piece's own top-left. Each
            // piece is therefore drawn shifted up and left by half the sprite size and spins
            // around that point.
            origin = new Vector2((float)spriteWidth * 0.5f, (float)spriteHeight * 0.5f);

            // Initialize the array of pieces:
            pieces = new List<SpritePiece>();

            // Breakup the sprite into lots of tiny chunks:
            for (int x = 0; x < spriteWidth; x += pieceWidth)
            {
                // Steps must be positive, because a zero step never advances. If the sprite size
                // is not a multiple of the piece size, the last row and column reach past the
                // sprite's edge.
                for (int y = 0; y < spriteHeight; y += pieceHeight)
                {
                    SpritePiece piece = new SpritePiece();

                    // Upon exploding, the pieces will be position where they once were in the sprite:
                    piece.Position = position + new Vector2((float)x, (float)y);

                    // Calculate a magnitude of veleocity that is based on how far away it was spawned
                    // from the center of the sprite:
                    float dX = (float)x - (float)spriteWidth * 0.5f;
                    float dY = (float)y - (float)spriteHeight * 0.5f;
                    // Points from the sprite centre to the piece's top-left corner.
                    piece.Velocity = new Vector2(dX, dY);

                    // Do not allow for a velocity of zero, otherwise the piece could never move out
                    // of its possition.  If the x and y velocity is 0, then upon the explosion, the
                    // x and y components of velocity will be zero:
                    if (piece.Velocity == Vector2.Zero)
                        piece.Velocity.X += 0.1f;

                    // Now multiply the velocity of the piece by a magnitude based on how far it started
                    // from the center of the sprite, so that it has a greater velocity when the sprite
                    // explodes, which will give is a little bit of three-dimensional realism.
                    float length = piece.Velocity.Length() * 3;
                    piece.Velocity.Normalize();
                    // Speed is 100 plus three times the distance from the centre. Example: the
                    // piece at (0,0) of a 32x32 sprite is about 22.6 away, so it moves at about
                    // 167.9 units per second.
                    piece.Velocity = piece.Velocity * (100.0f + length);

                    // Set the source rectangle for this piece because each piece is actually derived from
                    // the original sprite, with a new sprite rectangle:
                    piece.SourceRectangle = new Rectangle(x, y, pieceWidth, pieceHeight);

					// Setup aging values:
                    piece.Age = 0.0f;
                    piece.MaxAge = 25.0f;

                    // Rotate times:
                    piece.Angle = 0.0f;
                    // 0 to 45 degrees per second.
                    piece.RotationRate = 45f * (float)R.NextDouble();

                    // Add the piece:
                    pieces.Add(piece);
                }
            }
        }

        /// <summary>
        /// Updates the engine.
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Add the velocity of each piece to its current 
            // position to move it along it's heading:
            for (int i = 0; i < pieces.Count; i++)
            {
                // SpritePiece is a struct, so this is a copy. It must be written back to the list
                // at the end of the loop.
                SpritePiece piece = pieces[i];

                // An exact comparison works because dead pieces are only ever assigned -1.
                if (pieces[i].Age == -1)
                    continue;

                // Age the piece:
                piece.Age += elapsedTime;

                // A piece freezes where it is once it reaches MaxAge.
                if (piece.Age >= piece.MaxAge)
                    piece.Age = -1;
                else
                {
                    // Rotate all of the pieces over time:
                    piece.Angle = (piece.Angle + (piece.RotationRate * elapsedTime)) % 360f;

                    // Move all of the pieces along their respective headings:
                    piece.Position += piece.Velocity * elapsedTime;
                }

                // Save the piece back to the array:
                pieces[i] = piece;
            }
        }

        /// <summary>
        /// Draws the exploding sprite.
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        /// <param name="spriteTexture"></param>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Texture2D spriteTexture)
        {
            // Draw each piece:
            foreach (SpritePiece piece in pieces)
            {
                // Skips dead pieces. Live ages start at 0 and only grow.
                if (0 > piece.Age)
                    continue;

                // spriteTexture must match the width and height the exploder was built with, since
                // the source rectangles index into it.
                spriteBatch.Draw(spriteTexture,      // Texture
                                 piece.Position,     // Position
                                 piece.SourceRectangle, // Source Rectange
                                 Color.White,        // Color tint
                                 MathHelper.ToRadians(piece.Angle), // Rotation
                                 origin,                            // Origin
                                 1.0f,                              // Scale
                                 SpriteEffects.None,                // Effect
                                 0.0f);
            }
        }
    }
}
