/*
 * A stop trap placed at a level position with a fuse. The constructor loads its animation, sound
 * and collision bounds at once. Draw and Update both treat the stop as live only while m_StopTime
 * is above zero and at most FuseTime. Once that window passes and no stop is being set, Draw
 * resets m_StopTime to zero and rebuilds the animation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SirBobsAdventure.Main.Traps
{
    class DeployStop : Stop
    {
        public float FuseTime
        {
            set { m_FuseTime = value; }
            get { return m_FuseTime; }
        }
        /// <summary>
        /// Upper bound of the live window that Draw and Update compare m_StopTime against.
        /// </summary>
        private float m_FuseTime = 8.0f;

        private int m_StopTimer;

        public DeployStop(Level level, Vector2 position)
            : base()
        {
            m_TrapLevel = level;
            m_StopPosition = position;
            m_Color = Color.White;

            LoadContent();
        }

        public void LoadContent()
        {
            // Load the stop content:
            m_StopAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/Stop1"),
                0.08f, false);

            // Load the stop sounds:
            m_SetStopSound = m_TrapLevel.Content.Load<SoundEffect>("Sounds/metal_bong10");

            // Calculate bounds within texture size.            
            int width = (int)(m_StopAnimation.FrameWidth * 0.35);
            // With a 100x100 frame: width 35, left 32 so the box is centred, height 70 (taken from
            // frame width), and top 30 so the box sits on the frame's bottom edge.
            int left = (m_StopAnimation.FrameWidth - width) / 2;
            int height = (int)(m_StopAnimation.FrameWidth * 0.7);
            int top = m_StopAnimation.FrameHeight - height;
            LoadContent(width, top, left, height);
        }

        public void UnloadContent()
        {
            m_StopAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/Stop1"),
                0.08f, false);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Drawn while a stop is being set before the timer starts, or while the timer is
            // within the fuse.
            if ((m_IsSettingStop && m_StopTime == 0.0f) ||
                (m_StopTime > 0.0f && m_StopTime <= m_FuseTime))
            {
                base.Draw(gameTime, spriteBatch);
            }
            else
            {
                m_StopTime = 0.0f;
                UnloadContent();
            }

            m_WasSettingStop = m_IsSettingStop;
        }

        public override void Update(GameTime gameTime, Player player)
        {
            if (m_StopTime > 0.0f && m_StopTime <= m_FuseTime)
            {
                // Apply the stop physics:
                ApplyStopPhysics(gameTime);
            }

            base.Update(gameTime, player);
        }

    }
}
