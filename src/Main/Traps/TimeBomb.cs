#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace SirBobsAdventure.Main.Traps
{
    /// <summary>
    /// Represents a time bomb. Time bombs are automatically set with a selected timer 
    /// when the player picks up a time bomb power-up
    /// </summary>
    class TimeBomb : Bomb
    {
        private int m_BombTimer;
        /// <summary>
        /// Fuse length in seconds. The enemy-hit jump in Update uses a literal 3.21, so changing
        /// FuseTime does not move that mark.
        /// </summary>
        private float m_FuseTime = 3.21F;
        public float FuseTime
        {
            get { return m_FuseTime; }
            set { m_FuseTime = value; }
        }

        /// <summary>
        /// Constructs a new time bomb.
        /// </summary>
        /// <param name="level">The level</param>
        /// <param name="position">The position of the bomb - should always be X and Y of the tile the player would have been on when he/she picked the time bomb up</param>
        public TimeBomb(Level level, Vector2 position)
        {
            m_TrapLevel = level;
            m_BombPosition = position;
            // The explosion animation is shown for up to 1.5 s after the fuse ends.
            m_MaxExplosionTime = 1.5f; //The max time the bomb would explode (which is this animation)

            m_Color = Color.White;
            LoadContent();
        }

        /// <summary>
        /// Loads the assets for the bomb.
        /// </summary>
        public void LoadContent()
        {
            m_BombAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/TimeBomb"), 0.08f, false);
            m_ExplosionAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/TimeBombExplosion"), 0.08f, false);

            m_SetBombSound = m_TrapLevel.Content.Load<SoundEffect>("Sounds/SetTimeBomb");
            m_ExplosionSound = m_TrapLevel.Content.Load<SoundEffect>("Sounds/TimeBombExplosion");

            // All sizes come from FrameWidth, so a 64 px frame gives width 22, x 21 and height 44,
            // with y = FrameHeight - 44 so the box sits on the sprite's bottom edge.
            int bbwidth = (int)(m_BombAnimation.FrameWidth * 0.35);
            int bbheight;//bbheight the same, this is just to make if so that the player's bounding box is on the player's actual feet
            int bbx = (m_BombAnimation.FrameWidth - bbwidth) / 2;
            bbheight = (int)(m_BombAnimation.FrameWidth * 0.7);
            int bby = (m_BombAnimation.FrameHeight) - bbheight;//bby is the same, this is just to make if so that the player's bounding box is on the player's actual feet

            // The arguments are passed in the order width, y, x, height.
            LoadContent(bbwidth, bby, bbx, bbheight);
        }

        /// <summary>
        /// Unloads the content for the Time Bomb.
        /// </summary>
        public void UnloadContent()
        {
            m_BombAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/TimeBomb"), 0.08f, false);
            Animation explosionAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/TimeBombExplosion"), 0.08f, false);
        }



        /// <summary>
        /// Draws the time bomb and its explosions
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Phases: the bomb sprite shows while it is being set (time 0) or while the fuse
            // burns. The explosion follows until it has run 1.5 s, and anything else resets to
            // idle.
            if ((m_IsSettingBomb && m_BombTime == 0) || (m_BombTime > 0 && m_BombTime <= m_FuseTime))
            {
                base.Draw(gameTime, spriteBatch);
            }
            else if (m_BombTime > m_FuseTime && m_ExplosionTime <= m_MaxExplosionTime)
            {
                // The sound plays only on the first explosion frame, because the explosion time is
                // advanced straight after.
                if (m_ExplosionTime == 0)
                    m_ExplosionSound.Play();

                m_ExplosionTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                m_Sprite.PlayAnimation(m_ExplosionAnimation);
                m_Sprite.Draw(gameTime, spriteBatch, m_BombPosition, SpriteEffects.None);
            }
            else
            {
                // Clearing both timers returns the bomb to idle.
                m_BombTime = 0;
                m_ExplosionTime = 0;

                UnloadContent();
            }

            // Stored after drawing, so the next frame sees this frame's setting state.
            m_WasSettingBomb = m_IsSettingBomb;
        }

        /// <summary>
        /// Updates the time bomb, and detonates the bomb if the enemy is nearby.
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="player"></param>
        public override void Update(GameTime gameTime, Player player)
        {
            // Physics applies only while the fuse is burning.
            if (m_BombTime > 0 && m_BombTime <= m_FuseTime)
            {
                ApplyBombPhysics(gameTime);
            }

            // An enemy hit moves the timer to the end of the fuse, whatever state the bomb is in,
            // including a bomb at zero. The explosion is drawn once the time exceeds FuseTime. A
            // bomb already at or past 3.21 is left unchanged.
            if (m_TrapLevel.IsBombHittingEnemy && m_BombTime < 3.21F)
                m_BombTime = 3.21F;

            // Runs after the enemy-hit jump, so the base update sees the new time.
            base.Update(gameTime, player);
        }
    }
}
