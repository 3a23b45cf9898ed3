/*
 * Represents one collectible placed in a level: a plain gem, a money coin, or one of many
 * power-ups, all chosen by the integer id in IsPowerUp. The constructor uses that id to set the
 * point or money value and the tint, then loads every texture and sound through the level's
 * content manager. Update bobs the item along a sine wave and toggles a two-second brain pulse
 * flag. OnCollected sends the id to the matching Player method and plays sounds, and Draw uses the
 * same id to pick what to render. LoadContent must run before Update or Draw, because both read
 * coinTexture.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace SirBobsAdventure
{
    /// <summary>
    /// A gem's kind, point and money values and tint are fixed at construction; afterwards only
    /// IsItemActive, the bounce offset and the pulse state change.
    /// </summary>
    class Gem
    {
        /// <summary>
        /// The IsPowerUp ids that OnCollected and Draw compare.
        /// </summary>
        public enum GemType
        {
            /// <summary>
            /// Money is the only kind that sets MoneyValue instead of PointValue; both Money and
            /// Gem are drawn with the coin texture and play the collected sound.
            /// </summary>
            Money = -1,
            Gem = 0,
            Invincibility = 1,
            ClockStop = 2,
            Speed = 3,
            SlowMotion = 4,
            GroundStick = 5,
            SuperJump = 6,
            NormalHeart = 7,
            GiantHeart = 8,
            Shield = 9,
            BombAmmo = 10,
            Key = 11,
            ExtraLife = 12,
            /// <summary>
            /// Brain is the only kind drawn through the animation player instead of a static
            /// texture.
            /// </summary>
            Brain = 13,
            BrainrechargeAmmo = 14,
            PhaseshiftAmmo = 15,
            FanAmmo = 16,
            FlashlightAmmo = 17,
            HoverboardAmmo = 18,
            CloudAmmo = 19,
            UmbrellaAmmo = 20,
            StopAmmo = 21,
            LadderAmmo = 22,
        }

        /// <summary>
        /// Flips every two seconds in Update; Draw reads it to choose between the pulse and idle
        /// brain animations.
        /// </summary>
        private bool m_brainPulseOn = false;
        private Animation brainidleAnimation;
        private Animation brainpulseAnimation;
        /// <summary>
        /// Plays the brain animations for id 13; Draw calls PlayAnimation on it every frame
        /// whatever the id.
        /// </summary>
        AnimationPlayer sprite;
        Texture2D coinTexture;
        Texture2D atomTexture;
        Texture2D clockTexture;
        Texture2D coffeeTexture;
        Texture2D hourglassTexture;
        Texture2D magnetTexture;
        Texture2D springTexture;
        Texture2D heartTexture;
        Texture2D giantheartTexture;
        Texture2D shieldTexture;
        Texture2D brainrechargeammoTexture;
        Texture2D phaseshiftammoTexture;
        Texture2D fanammoTexture;
        Texture2D flashlightammoTexture;
        Texture2D hoverboardammoTexture;
        Texture2D cloudammoTexture;
        Texture2D umbrellaammoTexture;
        Texture2D stopammoTexture;
        Texture2D ladderammoTexture;
        Texture2D bombammoTexture;
        Texture2D keyTexture;
        Texture2D extralifeTexture;
        /// <summary>
        /// Centre of the coin texture, used as the draw origin for every static texture, so the
        /// other textures are placed by the coin's size rather than their own.
        /// </summary>
        Vector2 origin;
        SoundEffect collectedSound;
        SoundEffect openSound;

        /// <summary>
        /// Compared directly against the raw values -1 and 0 through 22 in the constructor,
        /// OnCollected and Draw; it is only set in the constructor.
        /// </summary>
        public int IsPowerUp
        {
            get;
            private set;
        }

        /// <summary>
        /// 1 for a plain gem, 5 for every other id except -1 (including ids outside the enum), and
        /// 0 for money.
        /// </summary>
        public readonly int PointValue;
        public readonly Color Color;
        /// <summary>
        /// Counts down by elapsed game time and is reset to two seconds whenever it reaches zero;
        /// see Update.
        /// </summary>
        private TimeSpan m_pulseTimer = new TimeSpan();
        public readonly int MoneyValue;

        /// <summary>
        /// When false, Draw renders nothing, but OnCollected does not check this flag.
        /// </summary>
        public bool IsItemActive
        {
            get;
            set;
        }

        /// <summary>
        /// Fixed spawn point; Position adds the vertical bounce to it.
        /// </summary>
        Vector2 basePosition;
        /// <summary>
        /// Equals sin(3 × seconds − 0.75 × X) × 0.18 × coin height, so with a 32-pixel coin it
        /// swings ±5.76 pixels, and gems 4/3 pixel apart in X are one radian out of phase.
        /// </summary>
        float bounce;

        public Level Level
        {
            get { return level; }
        }
        Level level;
        /// <summary>
        /// Gets the current position of this gem in world space.
        /// </summary>
        public Vector2 Position
        {
            get
            {
                // Only Y moves, so X stays at the spawn point and the wave phase used in Update
                // stays constant for each gem.
                return basePosition + new Vector2(0, bounce);
            }
        }

        /// <summary>
        /// Gets a circle which bounds this gem in world space.
        /// </summary>
        public Circle BoundingCircle
        {
            get
            {
                // The radius is a third of a tile width; with 40-pixel tiles, for example, a gem
                // is collected within about 13.3 pixels of its bobbing centre.
                return new Circle(Position, Tile.Width / 3.0f);
            }
        }

        public Gem(Level level, Vector2 position, bool isItemActive, int isPowerUp)
        {
            this.level = level;
            basePosition = position;
            IsItemActive = isItemActive;
            IsPowerUp = isPowerUp;

            // Ids 0 and -1 get their own values; every other id, known or not, falls through to
            // the power-up branch.
            if (IsPowerUp == 0)
            {
                PointValue = 1;
                Color = Color.Yellow;
            }
            else if (IsPowerUp == -1)
            {
                MoneyValue = 1;
                Color = Color.White;
            }
            else
            {
                PointValue = 5;
                Color = Color.White;
            }

            // The flag starts false, so the brain shows its idle animation for the first two
            // seconds.
            m_pulseTimer = TimeSpan.FromSeconds(2);

            // Loading here means Update and Draw can read coinTexture as soon as the gem exists.
            LoadContent();
        }

        /// <summary>
        /// Loads the gem texture and collected sound.
        /// </summary>
        public void LoadContent()
        {
            // Every gem loads every asset whatever its id; the ContentManager returns its cached
            // copy when an asset name is loaded again, so gems in one level share these textures.
            brainidleAnimation = new Animation(Level.Content.Load<Texture2D>("Powerups/BrainIdle"), 0.1f, false);
            brainpulseAnimation = new Animation(Level.Content.Load<Texture2D>("Powerups/BrainPulse"), 0.1f, false);

            coinTexture = Level.Content.Load<Texture2D>("Sprites/NewGem");
            atomTexture = Level.Content.Load<Texture2D>("Powerups/Atom1");
            clockTexture = Level.Content.Load<Texture2D>("Powerups/Clock1");
            coffeeTexture = Level.Content.Load<Texture2D>("Powerups/Coffee1");
            hourglassTexture = Level.Content.Load<Texture2D>("Powerups/Hourglass1");
            magnetTexture = Level.Content.Load<Texture2D>("Powerups/Magnet1");
            springTexture = Level.Content.Load<Texture2D>("Powerups/Spring1");
            heartTexture = Level.Content.Load<Texture2D>("Powerups/Heart1");
            giantheartTexture = Level.Content.Load<Texture2D>("Powerups/GiantHeart1");
            shieldTexture = Level.Content.Load<Texture2D>("Powerups/Shield2");
            brainrechargeammoTexture = Level.Content.Load<Texture2D>("Powerups/BrainrechargeAmmo");
            phaseshiftammoTexture = Level.Content.Load<Texture2D>("Powerups/PhaseshiftAmmo");
            fanammoTexture = Level.Content.Load<Texture2D>("Powerups/FanAmmo");
            flashlightammoTexture = Level.Content.Load<Texture2D>("Powerups/FlashlightAmmo");
            hoverboardammoTexture = Level.Content.Load<Texture2D>("Powerups/HoverboardAmmo");
            cloudammoTexture = Level.Content.Load<Texture2D>("Powerups/CloudAmmo");
            umbrellaammoTexture = Level.Content.Load<Texture2D>("Powerups/UmbrellaAmmo");
            stopammoTexture = Level.Content.Load<Texture2D>("Powerups/StopAmmo");
            ladderammoTexture = Level.Content.Load<Texture2D>("Powerups/LadderAmmo");
            bombammoTexture = Level.Content.Load<Texture2D>("Powerups/BombAmmo1");
            keyTexture = Level.Content.Load<Texture2D>("Powerups/Key1");
            extralifeTexture = Level.Content.Load<Texture2D>("Powerups/ExtraLife1");
            // The origin comes from the coin texture, so it must be loaded before this line.
            origin = new Vector2(coinTexture.Width / 2.0f, coinTexture.Height / 2.0f);
            collectedSound = Level.Content.Load<SoundEffect>("Sounds/Coins2");
            openSound = Level.Content.Load<SoundEffect>("Sounds/Open");
        }

        /// <summary>
        /// Bounces up and down in the air to entice players to collect them.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Bounce along a sine curve over time.
            // Include the X coordinate so that neighboring gems bounce in a nice wave pattern.            
            double t = gameTime.TotalGameTime.TotalSeconds * 3.0f + Position.X * -0.75f;
            // Bounce along a sine curve over time.
            bounce = (float)Math.Sin(t) * 0.18f * coinTexture.Height;
            // The timer is reset to exactly two seconds, so any overshoot below zero is dropped;
            // at 60 frames per second the flag flips about every 120 frames.
            m_pulseTimer -= gameTime.ElapsedGameTime;
            if (m_pulseTimer <= TimeSpan.Zero)
            {
                m_pulseTimer = TimeSpan.FromSeconds(2);

                // Toggles the flag, giving alternating two-second idle and pulse phases.
                if (m_brainPulseOn) m_brainPulseOn = false;
                else if (!m_brainPulseOn) m_brainPulseOn = true;
            }
        }

        /// <summary>
        /// Called when this gem has been collected by a player and removed from the level.
        /// </summary>
        /// <param name="collectedBy">
        /// The player who collected this gem and receives its power-up.
        /// </param>
        public void OnCollected(Player collectedBy)
        {
            // Only the plain gem and money play the coin sound; power-ups play no sound in this
            // method.
            if (IsPowerUp == 0 || IsPowerUp == -1)
                collectedSound.Play();

            // Each id from 1 to 22 maps to exactly one Player method; -1, 0 and unlisted ids grant
            // nothing here.
            if (IsPowerUp == 1)
                collectedBy.Atom();
            else if (IsPowerUp == 2)
                collectedBy.Clock();
            else if (IsPowerUp == 3)
                collectedBy.Coffee();
            else if (IsPowerUp == 4)
                collectedBy.Hourglass();
            else if (IsPowerUp == 5)
                collectedBy.Magnet();
            else if (IsPowerUp == 6)
                collectedBy.Spring();
            else if (IsPowerUp == 7)
                collectedBy.Heart();
            else if (IsPowerUp == 8)
                collectedBy.GiantHeart();
            else if (IsPowerUp == 9)
                collectedBy.Shield();
            else if (IsPowerUp == 10)
                collectedBy.BombAmmoBox();
            else if (IsPowerUp == 11)
                collectedBy.Key();
            else if (IsPowerUp == 12)
                collectedBy.ExtraLife();
            else if (IsPowerUp == 13)
                collectedBy.Brain();
            else if (IsPowerUp == 14)
                collectedBy.BrainrechargeAmmoBox();
            else if (IsPowerUp == 15)
                collectedBy.PhaseshiftAmmoBox();
            else if (IsPowerUp == 16)
                collectedBy.FanAmmoBox();
            else if (IsPowerUp == 17)
                collectedBy.FlashlightAmmoBox();
            else if (IsPowerUp == 18)
                collectedBy.HoverboardAmmoBox();
            else if (IsPowerUp == 19)
                collectedBy.CloudAmmoBox();
            else if (IsPowerUp == 20)
                collectedBy.UmbrellaAmmoBox();
            else if (IsPowerUp == 21)
                collectedBy.StopAmmoBox();
            else if (IsPowerUp == 22)
                collectedBy.LadderAmmoBox();

            // This check runs after Key() and reads the level's Player rather than collectedBy; if
            // that player then holds at least one key, the open sound plays.
            if (level.Player.CollectedKeys > 0 && IsPowerUp == 11)
                openSound.Play();
        }

        /// <summary>
        /// Draws a gem in the appropriate color.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (m_brainPulseOn)
                sprite.PlayAnimation(brainpulseAnimation);
            else if (!m_brainPulseOn)
                sprite.PlayAnimation(brainidleAnimation);

            // The brain animation is chosen above every frame, before this active check, even
            // though only id 13 draws it, offset by (+8, +48) from Position. Inactive items draw
            // nothing, and the final else draws the coin texture for 0, -1 and any unlisted id.
            if (!IsItemActive) { }
            else if (IsPowerUp == 1)
                spriteBatch.Draw(atomTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 2)
                spriteBatch.Draw(clockTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 3)
                spriteBatch.Draw(coffeeTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 4)
                spriteBatch.Draw(hourglassTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 5)
                spriteBatch.Draw(magnetTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 6)
                spriteBatch.Draw(springTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 7)
                spriteBatch.Draw(heartTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 8)
                spriteBatch.Draw(giantheartTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 9)
                spriteBatch.Draw(shieldTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 10)
                spriteBatch.Draw(bombammoTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 11)
                spriteBatch.Draw(keyTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 12)
                spriteBatch.Draw(extralifeTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 13)
                sprite.Draw(gameTime, spriteBatch, new Vector2(Position.X + 8, Position.Y + 48), SpriteEffects.None, Color);
            else if (IsPowerUp == 14)
                spriteBatch.Draw(brainrechargeammoTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 15)
                spriteBatch.Draw(phaseshiftammoTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 16)
                spriteBatch.Draw(fanammoTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 17)
                spriteBatch.Draw(flashlightammoTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 18)
                spriteBatch.Draw(hoverboardammoTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 19)
                spriteBatch.Draw(cloudammoTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 20)
                spriteBatch.Draw(umbrellaammoTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 21)
                spriteBatch.Draw(stopammoTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else if (IsPowerUp == 22)
                spriteBatch.Draw(ladderammoTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
            else
                spriteBatch.Draw(coinTexture, Position, null, Color, 0.0f, origin, 1.0f, SpriteEffects.None, 0.0f);
        }
    }
}
