/*
 * Draws one decoration tile of a level, chosen by the name string it was built with: a chest whose
 * open or closed animation follows the level's unlock flags, a four-layer bridge that shimmers, or
 * a grass, desert or stone filler. The constructor stores the level and position, then calls
 * LoadContent, which loads every texture and both chest animations through the level's content
 * manager whatever the name. Each Draw call first advances the shimmer counters, then picks one
 * branch by exact string match. It draws at Position plus an offset worked out from that texture's
 * size, and a name matching no branch draws nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SirBobsAdventure
{
    /// <summary>
    /// A background decoration drawn in the level.
    /// </summary>
    class Background
    {
        /// <summary>
        /// Compared by exact, case-sensitive match in Draw against "Chest", "BridgeX", "BridgeY",
        /// "GrassFiller", "DesertFiller" and "StoneFiller"; any other value draws nothing. It is
        /// set once, in the constructor.
        /// </summary>
        public string BackgroundSprite { get; private set; }

        // Textures
        #region Textures
        Texture2D hutTexture;
        //Grass
        Texture2D bridgeX1Texture; Texture2D bridgeX2Texture;
        Texture2D bridgeX3Texture; Texture2D bridgeX4Texture;
        Texture2D bridgeY1Texture; Texture2D bridgeY2Texture;
        Texture2D bridgeY3Texture; Texture2D bridgeY4Texture;
        Texture2D grassfillerTexture;

        //Desert
        Texture2D desertfillerTexture;

        //Stone
        Texture2D stonefillerTexture;
        #endregion

        // Vectors
        #region Vectors
        Vector2 origin;
        AnimationPlayer sprite;
        #endregion

        // Animations
        #region Animations
        Animation chestclosedAnimation;
        Animation chestopenAnimation;
        #endregion

        // Colours
        #region Colours
        public readonly Color Color;

        /// <summary>
        /// Shimmer state for the four stacked layers of a bridge. Values are on a 0–100 scale that
        /// Draw keeps in range and uses as the alpha, so a layer's alpha is never above 100
        /// of 255. The staggered starting values put the layers out of phase, and each instance
        /// keeps its own copy.
        /// </summary>
        float bridgeX1Alpha = 0;
        float bridgeX2Alpha = 50; float bridgeX3Alpha = 100; float bridgeX4Alpha = 50;
        float bridgeY1Alpha = 0; 
        float bridgeY2Alpha = 50; float bridgeY3Alpha = 100; float bridgeY4Alpha = 50;
        /// <summary>
        /// Per-layer step added to the matching alpha on each Draw call; its sign flips whenever
        /// that alpha sits at or beyond 0 or 100. Layer 4 starts negative, so from their shared
        /// start of 50, layers 2 and 4 move in opposite directions (52 and 48 after the first
        /// Draw).
        /// </summary>
        float bridgeX1Adjust = 2;
        float bridgeX2Adjust = 2; float bridgeX3Adjust = 2; float bridgeX4Adjust = -2;
        float bridgeY1Adjust = 2;
        float bridgeY2Adjust = 2; float bridgeY3Adjust = 2; float bridgeY4Adjust = -2;
        #endregion

        // Other
        #region Other
        Level level;
        /// <summary>
        /// Read on every Draw, so a value set through Position moves the sprite from the next frame
        /// on.
        /// </summary>
        Vector2 position;
        #endregion

        /// <summary>
        /// Gets the level that the object lives in.
        /// </summary>
        public Level Level
        {
            get { return level; }
        }

        /// <summary>
        /// Get and set the position of this object.
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// Gets the bounding circle of this object.
        /// </summary>
        public Circle BoundingCircle
        {
            get
            {
                // A new circle on each read, centred on Position rather than on the offset point
                // the sprite is drawn at, with a radius of one third of Tile.Width.
                return new Circle(Position, Tile.Width / 3f);
            }
        }

        /// <summary>
        /// Constructs a new background object.
        /// </summary>
        public Background(Level level, Vector2 position, string backgroundSprite)
        {
            // Kept for Draw, which reads the level's player and chest flags, and for LoadContent,
            // which uses its content manager.
            this.level = level;
            this.position = position;
            this.Color = Color.White;

            this.BackgroundSprite = backgroundSprite;

            // Runs inside the constructor, so Level.Content must already be usable here, and every
            // instance has its textures and origin before its first Draw.
            LoadContent();
        }

        /// <summary>
        /// Loads a particular background sprite sheet and sets up the sprite rectangles.
        /// </summary>
        public void LoadContent()
        {
            //Loading the background sprite

            // Grass textures
            hutTexture = Level.Content.Load<Texture2D>("Tiles/Hut4");
            bridgeX1Texture = Level.Content.Load<Texture2D>("Tiles/MapTiles/Bridge/BridgeX1");
            bridgeX2Texture = Level.Content.Load<Texture2D>("Tiles/MapTiles/Bridge/BridgeX2");
            bridgeX3Texture = Level.Content.Load<Texture2D>("Tiles/MapTiles/Bridge/BridgeX3");
            bridgeX4Texture = Level.Content.Load<Texture2D>("Tiles/MapTiles/Bridge/BridgeX4");
            bridgeY1Texture = Level.Content.Load<Texture2D>("Tiles/MapTiles/Bridge/BridgeY1");
            bridgeY2Texture = Level.Content.Load<Texture2D>("Tiles/MapTiles/Bridge/BridgeY2");
            bridgeY3Texture = Level.Content.Load<Texture2D>("Tiles/MapTiles/Bridge/BridgeY3");
            bridgeY4Texture = Level.Content.Load<Texture2D>("Tiles/MapTiles/Bridge/BridgeY4");
            grassfillerTexture = Level.Content.Load<Texture2D>("Tiles/MapTiles/Surface/NewMapGrassA0");

            // Desert textures
            desertfillerTexture = Level.Content.Load<Texture2D>("Tiles/MapTiles/MediumArea/MediumSurface0");

            // Stone textures
            stonefillerTexture = Level.Content.Load<Texture2D>("Tiles/MapTiles/HardArea/HardSurface0");

            // Chest contents
            chestclosedAnimation = new Animation(Level.Content.Load<Texture2D>("Powerups/ChestClosed1"), 0.5f, true);
            chestopenAnimation = new Animation(Level.Content.Load<Texture2D>("Powerups/ChestOpen1"), 0.5f, true);

            // Bottom centre of the hut texture, used as the draw origin for the bridge and filler
            // textures as well, so their placement depends on this texture's size; a 64×48 hut
            // gives (32, 48), which is subtracted from each draw position.
            origin = new Vector2(hutTexture.Width / 2f, hutTexture.Height);
        }

        /// <summary>
        /// Draws a Background sprite on screen.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The flip comes before the step, so a value that reached a bound on the last call
            // turns around now. For X1, starting at 0 with step 2: the first call flips the step
            // to -2 and reaches -2, which the clamp returns to 0; the second flips it back to +2
            // and gives 2; 49 more calls reach 100, where it turns back. The rate is one step per
            // Draw call, not per unit of elapsed time.
            if (bridgeX1Alpha >= 100 || bridgeX1Alpha <= 0) bridgeX1Adjust *= -1;
            if (bridgeX2Alpha >= 100 || bridgeX2Alpha <= 0) bridgeX2Adjust *= -1;
            if (bridgeX3Alpha >= 100 || bridgeX3Alpha <= 0) bridgeX3Adjust *= -1;
            if (bridgeX4Alpha >= 100 || bridgeX4Alpha <= 0) bridgeX4Adjust *= -1;
            if (bridgeY1Alpha >= 100 || bridgeY1Alpha <= 0) bridgeY1Adjust *= -1;
            if (bridgeY2Alpha >= 100 || bridgeY2Alpha <= 0) bridgeY2Adjust *= -1;
            if (bridgeY3Alpha >= 100 || bridgeY3Alpha <= 0) bridgeY3Adjust *= -1;
            if (bridgeY4Alpha >= 100 || bridgeY4Alpha <= 0) bridgeY4Adjust *= -1;
            
            bridgeX1Alpha += bridgeX1Adjust;
            bridgeX2Alpha += bridgeX2Adjust;
            bridgeX3Alpha += bridgeX3Adjust;
            bridgeX4Alpha += bridgeX4Adjust;
            bridgeY1Alpha += bridgeY1Adjust;
            bridgeY2Alpha += bridgeY2Adjust;
            bridgeY3Alpha += bridgeY3Adjust;
            bridgeY4Alpha += bridgeY4Adjust;
            
            // The clamp keeps each value within 0–100 so the alphas below stay in range. With
            // even starting values and steps of 2, it only takes effect when a layer's first step
            // goes outward from a bound.
            bridgeX1Alpha = MathHelper.Clamp(bridgeX1Alpha, 0, 100);
            bridgeX2Alpha = MathHelper.Clamp(bridgeX2Alpha, 0, 100);
            bridgeX3Alpha = MathHelper.Clamp(bridgeX3Alpha, 0, 100);
            bridgeX4Alpha = MathHelper.Clamp(bridgeX4Alpha, 0, 100);
            bridgeY1Alpha = MathHelper.Clamp(bridgeY1Alpha, 0, 100);
            bridgeY2Alpha = MathHelper.Clamp(bridgeY2Alpha, 0, 100);
            bridgeY3Alpha = MathHelper.Clamp(bridgeY3Alpha, 0, 100);
            bridgeY4Alpha = MathHelper.Clamp(bridgeY4Alpha, 0, 100);

            // First the automatically-drawn tiles
            // Chest
            if (BackgroundSprite == "Chest")
            {
                // The player's current level decides which unlock flag selects open or closed;
                // only 201, 202 and 203 are handled, and a chest on any other level is not drawn.
                if (Level.Player.CurrentLevel == 201)
                {
                    if(!Level.Chest01Unlocked)
                    {
                        // The animation is handed to the player before every draw, so the choice
                        // follows the flag's value on each frame.
                        sprite.PlayAnimation(chestclosedAnimation);
                        sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
                    }
                    else if(Level.Chest01Unlocked)
                    {
                        sprite.PlayAnimation(chestopenAnimation);
                        sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
                    }
                }
                else if (Level.Player.CurrentLevel == 202)
                {
                    if (!Level.Chest02Unlocked)
                    {
                        sprite.PlayAnimation(chestclosedAnimation);
                        sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
                    }
                    else if (Level.Chest02Unlocked)
                    {
                        sprite.PlayAnimation(chestopenAnimation);
                        sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
                    }
                }
                else if (Level.Player.CurrentLevel == 203)
                {
                    if (!Level.Chest03Unlocked)
                    {
                        sprite.PlayAnimation(chestclosedAnimation);
                        sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
                    }
                    else if (Level.Chest03Unlocked)
                    {
                        sprite.PlayAnimation(chestopenAnimation);
                        sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
                    }
                }
            }
            // Grass
            else if (BackgroundSprite == "BridgeX")
            {
                // The offset from Position is scaled from the first layer's size; a 40×10 texture
                // gives (68, 50). All four layers share this offset and the origin, so they draw
                // at the same spot.
                Vector2 totalAdjustment = new Vector2(bridgeX1Texture.Width * 1.7f, bridgeX1Texture.Height * 5);
                // Scaling Color.White by alpha/255 fades all four colour channels together; at the
                // upper bound of 100 the factor is about 0.39.
                spriteBatch.Draw(bridgeX1Texture, Position + totalAdjustment, null, Color.White * (bridgeX1Alpha / 255f), 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(bridgeX2Texture, Position + totalAdjustment, null, Color.White * (bridgeX2Alpha / 255f), 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(bridgeX3Texture, Position + totalAdjustment, null, Color.White * (bridgeX3Alpha / 255f), 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(bridgeX4Texture, Position + totalAdjustment, null, Color.White * (bridgeX4Alpha / 255f), 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            }
            else if (BackgroundSprite == "BridgeY")
            {
                // Same layout as BridgeX, using the Y textures and their own counters.
                Vector2 totalAdjustment = new Vector2(bridgeY1Texture.Width * 1.7f, bridgeY1Texture.Height * 5);
                spriteBatch.Draw(bridgeY1Texture, Position + totalAdjustment, null, Color.White * (bridgeY1Alpha / 255f), 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(bridgeY2Texture, Position + totalAdjustment, null, Color.White * (bridgeY2Alpha / 255f), 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(bridgeY3Texture, Position + totalAdjustment, null, Color.White * (bridgeY3Alpha / 255f), 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(bridgeY4Texture, Position + totalAdjustment, null, Color.White * (bridgeY4Alpha / 255f), 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            }
            else if (BackgroundSprite == "GrassFiller")
            {
                // The filler offset adds 2 to x and takes 2.5 from y compared with the bridge
                // formula; a 32×16 texture gives (56.4, 77.5).
                Vector2 totalAdjustment = new Vector2((grassfillerTexture.Width * 1.7f) + 2, (grassfillerTexture.Height * 5) - 2.5f);
                // Drawn with the instance's Color field, set to white in the constructor, so
                // fillers get a full tint and do not shimmer.
                spriteBatch.Draw(grassfillerTexture, Position + totalAdjustment, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            }

            // Desert
            else if (BackgroundSprite == "DesertFiller")
            {
                // Same offset rule as the grass filler, taken from this texture's size.
                Vector2 totalAdjustment = new Vector2((desertfillerTexture.Width * 1.7f) + 2, (desertfillerTexture.Height * 5) - 2.5f);
                spriteBatch.Draw(desertfillerTexture, Position + totalAdjustment, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            }

            // Stone
            else if (BackgroundSprite == "StoneFiller")
            {
                // Same offset rule as the grass filler, taken from this texture's size.
                Vector2 totalAdjustment = new Vector2((stonefillerTexture.Width * 1.7f) + 2, (stonefillerTexture.Height * 5) - 2.5f);
                spriteBatch.Draw(stonefillerTexture, Position + totalAdjustment, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            }
        }
    }
}
