/*
 * Holds one map-screen sprite chosen by a name string and draws the matching path texture at its
 * position, with a fixed offset for each texture. The constructor stores the level and position,
 * sets a white tint and the sprite name, then calls LoadContent, which needs the level's content
 * manager. LoadContent loads all four path textures whatever the name is, plus a snowflake
 * animation whose frame size sets the collision box that BoundingRectangle uses.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure
{
    class Middleground
    {
        #region Life cycle. 

        public Middleground(Level level, Vector2 position, string middlegroundSprite)
        {
            this.level = level;
            this.position = position;

            this.Color = Color.White;

            this.MiddlegroundSprite = middlegroundSprite;
            LoadContent();
        }

        #endregion

        #region Nonpublic Fields

        Texture2D lockedpathTexture;
        Texture2D unlockedEasyTexture;
        Texture2D unlockedMediumTexture;
        Texture2D unlockedHardTexture;

        Vector2 origin;

        Animation snowAnimation;
        AnimationPlayer sprite;

        #endregion

        #region Public Fields

        public string MiddlegroundSprite { get; private set; }
        public readonly Color Color;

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

        Rectangle localBounds;

        public Rectangle BoundingRectangle
        {
            get
            {
                // The box is Position moved back by the sprite origin and then offset by the local
                // bounds computed in LoadContent; its size is the size of those local bounds.
                int left = (int)System.Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)System.Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }
            
        #endregion

        #region Public Methods

        public void LoadContent()
        {
            lockedpathTexture =
                this.Level.Content.Load<Texture2D>("Tiles/MapTiles/LockedPath2");
            unlockedEasyTexture =
                this.Level.Content.Load<Texture2D>("Tiles/MapTiles/UnlockedEasy");
            unlockedMediumTexture =
                this.Level.Content.Load<Texture2D>("Tiles/MapTiles/UnlockedMedium");
            unlockedHardTexture =
                this.Level.Content.Load<Texture2D>("Tiles/MapTiles/UnlockedHard");

            // Load animations.
            snowAnimation = new Animation(this.Level.Content.Load<Texture2D>("Atmosphere/SnowFlake1"), 0.08f, true);

            // A single origin, the bottom centre of the locked-path texture, is used for all four
            // textures when drawing.
            origin = new Vector2(lockedpathTexture.Width / 2.0f, lockedpathTexture.Height);

            // Calculate bounds within texture size.            
            int width = (int)(snowAnimation.FrameWidth * 0.35);
            // The box is 35% of the snowflake frame width wide and centred horizontally, and 70%
            // of the frame width tall, aligned to the bottom of the frame; a 64 by 64 frame gives
            // (21, 20, 22, 44).
            int left = (snowAnimation.FrameWidth - width) / 2;
            int height = (int)(snowAnimation.FrameWidth * 0.7);
            int top = snowAnimation.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }


        public void Update(GameTime gameTime)
        {
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Names must match exactly. The locked path is shifted by (-3, 9.5) and each unlocked
            // texture by (5, 20); a name that matches none of these draws nothing.
            if (MiddlegroundSprite == "LockedPath")
                spriteBatch.Draw(lockedpathTexture, Position + new Vector2(-3f, 9.5f), null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (MiddlegroundSprite == "UnlockedEasy")
                spriteBatch.Draw(unlockedEasyTexture, Position + new Vector2(5f, 20f), null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (MiddlegroundSprite == "UnlockedMedium")
                spriteBatch.Draw(unlockedMediumTexture, Position + new Vector2(5f, 20f), null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (MiddlegroundSprite == "UnlockedHard")
                spriteBatch.Draw(unlockedHardTexture, Position + new Vector2(5f, 20f), null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
        }

        #endregion
    }
}
