/*
 * Draws one foreground element of a level, picked by the ForegroundSprite string given to the
 * constructor. The element is a drifting cloud layer, a tile overlay, a spinning direction marker
 * or one of nine gate pieces, and any other string draws a rock tile. The constructor stores the
 * level and position, then calls LoadContent, which loads every texture and all five cloud
 * animations whatever the string is. LoadContent also derives a shared draw origin and a collision
 * box. Update moves clouds and counts down the stone overlay's hold timer, and Draw reads that
 * timer to fade a second stone layer in and out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace SirBobsAdventure
{
    /// <summary>
    /// Every branch in Update and Draw is an exact, case-sensitive string comparison, so an
    /// unrecognised name gets no movement and is drawn as the rock tile.
    /// </summary>
    class Foreground
    {
        #region Declarations
        /// <summary>
        /// Besides being the fallback image, the rock tile's size sets the origin used by every
        /// gate and overlay draw.
        /// </summary>
        Texture2D rockTexture;

        /// <summary>
        /// Each gate piece is drawn at Position with the rock-derived origin, not one computed from
        /// the piece's own size.
        /// </summary>
        Texture2D gate1_TopLeftTexture;
        Texture2D gate1_TopMiddleTexture;
        Texture2D gate1_TopRightTexture;
        Texture2D gate1_LeftTexture;
        Texture2D gate1_MiddleTexture;
        Texture2D gate1_RightTexture;
        Texture2D gate1_BottomLeftTexture;
        Texture2D gate1_BottomMiddleTexture;
        Texture2D gate1_BottomRightTexture;

        /// <summary>
        /// Overlays are drawn shifted by (-10, -10) from Position.
        /// </summary>
        Texture2D grassOverlayTexture;
        Texture2D desertOverlayTexture;
        Texture2D stoneAOverlayTexture;
        Texture2D stoneBOverlayTexture;
        Texture2D directionalOverlayTexture;
        /// <summary>
        /// Bottom centre of the rock tile, so a 64x48 rock gives (32, 48) and Position marks the
        /// tile's bottom middle.
        /// </summary>
        Vector2 origin;

        /*Cloud effect in main map declarations*/
        AnimationPlayer sprite;
        /// <summary>
        /// One animation per cloud phase, each built with a 0.5 frame time; Draw plays the one
        /// whose phase name matches ForegroundSprite.
        /// </summary>
        private Animation phase1cloudAnimation;
        private Animation phase2cloudAnimation;
        private Animation phase3cloudAnimation;
        private Animation phase4cloudAnimation;
        private Animation phase5cloudAnimation;

        /// <summary>
        /// Set to white in the constructor and used as the tint for every draw except the fading
        /// stone layer.
        /// </summary>
        public readonly Color Color;
        /// <summary>
        /// Hold time before the stone B layer fades in: Draw sets it to 4 seconds, and Update
        /// counts it down and pins it at zero.
        /// </summary>
        TimeSpan switchTimer;
        /// <summary>
        /// Opacity of the stone B layer on a 0 to 255 scale, stepped by 10 per Draw call.
        /// </summary>
        float stoneAlpha = 0;
        /// <summary>
        /// True while the stone B layer is holding or fading in, false while it fades out.
        /// </summary>
        bool switchAlpha = false;
        #endregion

        #region Properties
        public string ForegroundSprite { get; private set; }
        public Level Level { get { return level; } }

        public Vector2 Position { get { return position; } set { position = value; } }

        public Rectangle BoundingRectangle
        {
            get
            {
                // Rounds before casting so that 100.6 minus an origin X of 20 gives 81, not 80,
                // before localBounds.X is added.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }
        #endregion

        #region Private variables
        Level level;
        Vector2 position;
        Rectangle localBounds;
        #endregion

        public Foreground(Level level, Vector2 position, string foregroundSprite)
        {
            this.level = level;
            this.position = position;
            Color = Color.White;
            ForegroundSprite = foregroundSprite;

            // Loading happens during construction, so Level.Content must already be usable when a
            // Foreground is created.
            LoadContent();
        }

        public void LoadContent()
        {
            rockTexture = Level.Content.Load<Texture2D>("Tiles/RockA0");
            gate1_TopLeftTexture = Level.Content.Load<Texture2D>("Foreground Objects/Gate1_TopLeft");
            gate1_TopMiddleTexture = Level.Content.Load<Texture2D>("Foreground Objects/Gate1_TopMiddle");
            gate1_TopRightTexture = Level.Content.Load<Texture2D>("Foreground Objects/Gate1_TopRight");
            gate1_LeftTexture = Level.Content.Load<Texture2D>("Foreground Objects/Gate1_Left");
            gate1_MiddleTexture = Level.Content.Load<Texture2D>("Foreground Objects/Gate1_Middle");
            gate1_RightTexture = Level.Content.Load<Texture2D>("Foreground Objects/Gate1_Right");
            gate1_BottomLeftTexture = Level.Content.Load<Texture2D>("Foreground Objects/Gate1_BottomLeft");
            gate1_BottomMiddleTexture = Level.Content.Load<Texture2D>("Foreground Objects/Gate1_BottomMiddle");
            gate1_BottomRightTexture = Level.Content.Load<Texture2D>("Foreground Objects/Gate1_BottomRight");

            grassOverlayTexture = Level.Content.Load<Texture2D>("Tiles/GrassAOverlay");
            desertOverlayTexture = Level.Content.Load<Texture2D>("Tiles/DesertAOverlay");
            stoneAOverlayTexture = Level.Content.Load<Texture2D>("Tiles/StoneAOverlay");
            stoneBOverlayTexture = Level.Content.Load<Texture2D>("Tiles/StoneBOverlay");
            directionalOverlayTexture = Level.Content.Load<Texture2D>("Tiles/DirectionalOverlay");

            /*Cloud Anmiation*/
            phase1cloudAnimation = new Animation(Level.Content.Load<Texture2D>("Tiles/MapTiles/Clouds/NewMapCloudPhase1"), 0.5f, false);
            phase2cloudAnimation = new Animation(Level.Content.Load<Texture2D>("Tiles/MapTiles/Clouds/NewMapCloudPhase2"), 0.5f, false);
            phase3cloudAnimation = new Animation(Level.Content.Load<Texture2D>("Tiles/MapTiles/Clouds/NewMapCloudPhase3"), 0.5f, false);
            phase4cloudAnimation = new Animation(Level.Content.Load<Texture2D>("Tiles/MapTiles/Clouds/NewMapCloudPhase4"), 0.5f, false);
            phase5cloudAnimation = new Animation(Level.Content.Load<Texture2D>("Tiles/MapTiles/Clouds/NewMapCloudPhase5"), 0.5f, false);

            // Uses float division so an odd width keeps its half pixel.
            origin = new Vector2(rockTexture.Width / 2.0f, rockTexture.Height);


            // The box is 35% of the frame width, centred, and its height is 70% of the frame
            // width, anchored to the frame bottom. For a 200x160 frame that is width 70, left 65,
            // height 140 and top 20.
            int width = (int)(phase1cloudAnimation.FrameWidth * 0.35);
            int left = (phase1cloudAnimation.FrameWidth - width) / 2;
            int height = (int)(phase1cloudAnimation.FrameWidth * 0.7);
            int top = phase1cloudAnimation.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
        }


        /// <summary>
        /// Cloud speeds are fixed steps per call, not scaled by elapsed time, so their drift speed
        /// follows the update rate.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (ForegroundSprite == "MapCloudPhase1")
            {
                // Phases 1 to 5 move 0.4, 0.6, 0.8, 1.0 and 1.5 units per call, so higher phases
                // drift faster.
                Vector2 velocity = new Vector2(0.4f, 0.0f);
                position += velocity;
                // Wraps to exactly 0 and drops any overshoot, so a phase 5 cloud at 12799 steps to
                // 12800.5 and restarts at 0.
                if (position.X >= 12800)
                    position.X = 0;
            }

            if (ForegroundSprite == "MapCloudPhase2")
            {
                Vector2 velocity = new Vector2(0.6f, 0.0f);
                position += velocity;
                if (position.X >= 12800)
                    position.X = 0;
            }
            if (ForegroundSprite == "MapCloudPhase3")
            {
                Vector2 velocity = new Vector2(0.8f, 0.0f);
                position += velocity;
                if (position.X >= 12800)
                    position.X = 0;
            }
            if (ForegroundSprite == "MapCloudPhase4")
            {
                Vector2 velocity = new Vector2(1.0f, 0.0f);
                position += velocity;
                if (position.X >= 12800)
                    position.X = 0;
            }
            if (ForegroundSprite == "MapCloudPhase5")
            {
                Vector2 velocity = new Vector2(1.5f, 0.0f);
                position += velocity;
                if (position.X >= 12800)
                    position.X = 0;
            }

            // The decrement can leave the timer briefly negative, but the next call snaps it to
            // exactly zero, which Draw's equality test needs before the fade-in can start.
            if (ForegroundSprite == "StoneOverlay")
            {
                if (switchTimer > TimeSpan.Zero)
                    switchTimer -= gameTime.ElapsedGameTime;
                else
                    switchTimer = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// The chain runs at most one branch per call, and the order of the string tests matters
        /// only for the final rock fallback.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (ForegroundSprite == "MapCloudPhase1")
            {
                // PlayAnimation is called on every draw with the same animation, so the sprite
                // player is asked each frame which clip to show.
                sprite.PlayAnimation(phase1cloudAnimation);
                sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
            }
            else if (ForegroundSprite == "MapCloudPhase2")
            {
                sprite.PlayAnimation(phase2cloudAnimation);
                sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
            }
            else if (ForegroundSprite == "MapCloudPhase3")
            {
                sprite.PlayAnimation(phase3cloudAnimation);
                sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
            }
            else if (ForegroundSprite == "MapCloudPhase4")
            {
                sprite.PlayAnimation(phase4cloudAnimation);
                sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
            }
            else if (ForegroundSprite == "MapCloudPhase5")
            {
                sprite.PlayAnimation(phase5cloudAnimation);
                sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
            }
            else if (ForegroundSprite == "GrassOverlay")
                spriteBatch.Draw(grassOverlayTexture, Position + new Vector2(-10, -10), null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (ForegroundSprite == "DesertOverlay")
                spriteBatch.Draw(desertOverlayTexture, Position + new Vector2(-10, -10), null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (ForegroundSprite == "StoneOverlay")
            {
                // Stone A is always drawn fully opaque, and stone B is layered over it with the
                // varying alpha.
                spriteBatch.Draw(stoneAOverlayTexture, Position + new Vector2(-10, -10), null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);

                // Starting from alpha 0 with switchAlpha false, the first Draw starts a 4 second
                // hold. Alpha stays at 0 until Update brings the timer to zero, then rises 10 per
                // call, so 26 calls reach 255 after clamping. It then falls 10 per call back to 0,
                // and the hold starts again.
                if (stoneAlpha <= 0 && !switchAlpha)
                {
                    switchAlpha = true;
                    switchTimer = TimeSpan.FromSeconds(4.0);
                }
                else if (stoneAlpha >= 255)
                    switchAlpha = false;

                // Reaching 255 flips switchAlpha in the block above, so the same call already
                // subtracts 10.
                if (switchAlpha && switchTimer == TimeSpan.Zero)
                    stoneAlpha += 10.0f;
                else if (!switchAlpha)
                    stoneAlpha -= 10.0f;

                // Clamping keeps the value within 0..255, the alpha range the draw below
                // scales the colour by.
                stoneAlpha = MathHelper.Clamp(stoneAlpha, 0, 255);
                // Multiplying white by the 0 to 1 fraction scales all four channels, giving a
                // premultiplied translucent tint that ignores the Color field.
                spriteBatch.Draw(stoneBOverlayTexture, Position + new Vector2(-10, -10), null, Color.White * (stoneAlpha / 255f), 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            }
            else if (ForegroundSprite == "DirectionalRight")
            {
                // The angle grows without bound at 5 radians per second of total game time.
                // Rotating about the texture centre makes the marker spin in place, shifted by
                // (-2, -20).
                float rotation = (float)gameTime.TotalGameTime.TotalSeconds * 5.0f;
                spriteBatch.Draw(directionalOverlayTexture, Position + new Vector2(-2, -20), null, Color, rotation, new Vector2(directionalOverlayTexture.Width / 2, directionalOverlayTexture.Height / 2), 1.0f, SpriteEffects.None, 0.0f);
            }
            else if (ForegroundSprite == "DirectionalLeft")
            {
                // The same spin as DirectionalRight but in the opposite direction.
                float rotation2 = (float)gameTime.TotalGameTime.TotalSeconds * -5.0f;
                spriteBatch.Draw(directionalOverlayTexture, Position + new Vector2(-2, -20), null, Color, rotation2, new Vector2(directionalOverlayTexture.Width / 2, directionalOverlayTexture.Height / 2), 1.0f, SpriteEffects.None, 0.0f);
            }
            else if (ForegroundSprite == "Gate1_TopLeft")
                spriteBatch.Draw(gate1_TopLeftTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (ForegroundSprite == "Gate1_TopMiddle")
                spriteBatch.Draw(gate1_TopMiddleTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (ForegroundSprite == "Gate1_TopRight")
                spriteBatch.Draw(gate1_TopRightTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (ForegroundSprite == "Gate1_Left")
                spriteBatch.Draw(gate1_LeftTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (ForegroundSprite == "Gate1_Middle")
                spriteBatch.Draw(gate1_MiddleTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (ForegroundSprite == "Gate1_Right")
                spriteBatch.Draw(gate1_RightTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (ForegroundSprite == "Gate1_BottomLeft")
                spriteBatch.Draw(gate1_BottomLeftTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (ForegroundSprite == "Gate1_BottomMiddle")
                spriteBatch.Draw(gate1_BottomMiddleTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (ForegroundSprite == "Gate1_BottomRight")
                spriteBatch.Draw(gate1_BottomRightTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else
                spriteBatch.Draw(rockTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
        }
    }
}
