/*
 * Represents a block in the level with a type string, a position and an alive flag, and draws it
 * only when its type is "Destructible". The constructor stores the level and position before
 * calling LoadContent, which loads textures through the level's content manager, so the level must
 * already be set. OnKilled clears the alive flag; after that, Draw still makes the draw call but
 * with a transparent tint. BoundingRectangle is a fixed 128 by 96 box placed around Position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure
{
    class EventBlock
    {
        #region Life cycle. 

        public EventBlock(Level level, Vector2 position, string eventBlockType)
        {
            IsAlive = true;

            this.level = level;
            this.position = position;

            this.m_eventBlockType = eventBlockType;

            LoadContent();
        }

        #endregion

        #region Nonpublic Data Members

        const int m_eventBlockWidth = 128;
        const int m_eventBlockHeight = 96;
        Texture2D destructibleTexture0;
        Texture2D destructibleTexture1;
        Vector2 origin;

        #endregion

        #region Public Data Members

        private string m_eventBlockType { get; set; }
        public bool IsAlive { get; private set; }
            
        readonly Level level;
        public Level Level
        {
            get { return level; }
        }

        Vector2 position;
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public string EventBlockType
        {
            get { return m_eventBlockType; }
            set { m_eventBlockType = value; }
        }


        public Rectangle BoundingRectangle
        {
            get
            {
                // The box spans 64 pixels on each side of Position horizontally and runs from 72
                // above it to 24 below it; for Position (200, 300) the result is (136, 228, 128,
                // 96).
                int left = (int)Math.Round(Position.X);
                int top = (int)Math.Round(Position.Y);
                return new Rectangle(
                    left - 64,
                    top - 72,
                    m_eventBlockWidth,
                    m_eventBlockHeight);
            }
        }

        #endregion

        #region Public Methods

        public void LoadContent()
        {
            destructibleTexture0 =
                this.Level.Content.Load<Texture2D>("Tiles/BlockJ0");
            destructibleTexture1 =
                this.Level.Content.Load<Texture2D>("Tiles/BlockJ1");
            // The origin is the bottom centre of the first texture, so Draw places that point at
            // Position.
            origin = new Vector2(destructibleTexture0.Width / 2.0f, destructibleTexture0.Height);
        }


        public void Update(GameTime gameTime)
        {
            if (!IsAlive)
            {
            }
        }

        public void OnKilled(Player killedBy)
        {
            IsAlive = false;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Any other type string draws nothing.
            if (m_eventBlockType == "Destructible")
            {
                if (IsAlive)
                    spriteBatch.Draw(destructibleTexture0, Position, null, Color.White, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
                else
                    spriteBatch.Draw(destructibleTexture0, Position, null, Color.Transparent, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            }
        }

        #endregion
    }
}
