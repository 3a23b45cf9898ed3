using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SirBobsAdventure.Main;
using SirBobsAdventure.Main.Traps;

namespace SirBobsAdventure.Main.Traps
{
    /// <summary>
    /// Abstract parent of the phaseshift traps.
    /// </summary>
    abstract class Phaseshift : Trap
    {
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // DeployPhaseshift sets m_WasSettingPhaseshift only after calling this method, so here
            // it still holds the previous frame's value.
            if ( m_WasSettingPhaseshift && m_PhaseshiftTime == 0)
            { 
                // The check stops charges from going below zero.
                if(m_TrapLevel.Player.PhaseshiftAmmo > 0)
                   m_TrapLevel.Player.PhaseshiftAmmo -= 1;
            }
           
            base.Draw(gameTime, spriteBatch);
        }
    }

    /// <summary>
    /// The deployable version of a phaseshift.
    /// </summary>
    class DeployPhaseshift : Phaseshift
    {
        int m_PhaseshiftTimer;
        float m_FuseTime = 8f;

        /// <summary>
        /// Stores how long the fuse is before the phaseshift is activated in seconds.
        /// </summary>
        public float FuseTime
        {
            get { return m_FuseTime; }
            set { m_FuseTime = value; }
        }

        /// <summary>
        /// Constructs a new phaseshift
        /// </summary>
        /// <param name="level"></param>
        /// <param name="position"></param>
        public DeployPhaseshift(Level level, Vector2 position)
        {
            m_TrapLevel = level;
            m_PhaseshiftPosition = position;
            m_Color = Color.White;
            LoadContent();
        }

        /// <summary>
        /// Loads an instance of the phaseshift.
        /// </summary>
        public void LoadContent()
        {
            m_PhaseshiftAnimation = new Animation(
                m_TrapLevel.Content.Load<Texture2D>("Traps/Phaseshift"), 0.08f, false);

            m_SetPhaseshiftSound = m_TrapLevel.Content.Load<SoundEffect>("Sounds/phaseshift");

            // The collision box is 35% of the frame width, centred, and 70% of the frame width
            // tall, aligned to the frame bottom. For a 64x64 frame: width 22, left 21, height 44,
            // top 20.
            int width = (int)(m_PhaseshiftAnimation.FrameWidth * 0.35);
            int left = (m_PhaseshiftAnimation.FrameWidth - width) / 2;
            int height = (int)(m_PhaseshiftAnimation.FrameWidth * 0.7);
            int top = m_PhaseshiftAnimation.FrameHeight - height;
            LoadContent(width, top, left, height);
        }

        public void UnloadContent()
        {
            m_PhaseshiftAnimation = new Animation(
                m_TrapLevel.Content.Load<Texture2D>("Traps/Phaseshift"), 0.08f, false);
        }

        /// <summary>
        /// Draws the phaseshift.
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The trap is drawn while being set, before its timer starts, and through the fuse
            // window (0, FuseTime]. Any other state resets the timer.
            if ((m_IsSettingPhaseshift && m_PhaseshiftTime == 0) || (m_PhaseshiftTime > 0 && m_PhaseshiftTime <= m_FuseTime))
            {
                base.Draw(gameTime, spriteBatch);
            }
            else
            {
                m_PhaseshiftTime = 0;
                UnloadContent();
            }

            // This must follow base.Draw so that Phaseshift.Draw reads the previous frame's
            // setting state.
            m_WasSettingPhaseshift = m_IsSettingPhaseshift;
        }

        /// <summary>
        /// Updates the phaseshift.
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="player"></param>
        public override void Update(GameTime gameTime, Player player)
        {
            // Physics is applied only while the fuse is running, but base.Update always runs.
            if (m_PhaseshiftTime > 0 && m_PhaseshiftTime <= m_FuseTime)
            {
                ApplyPhaseshiftPhysics(gameTime);
            }

            base.Update(gameTime, player);
        }
    }
}
