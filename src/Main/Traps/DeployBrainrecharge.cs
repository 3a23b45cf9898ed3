#region File Information
//-----------------------------------------------------------------------------
// DeployBrainrecharge.cs
//
//-----------------------------------------------------------------------------
#endregion

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SirBobsAdventure.Main.Traps
{
    /// <summary>
    /// A brain recharge the player can deploy.
    /// </summary>
    class DeployBrainrecharge : Brainrecharge
    {
        /// <summary>
        /// Determines the fuse time
        /// </summary>
        public float FuseTime
        {
            get { return m_FuseTime; }
            set { m_FuseTime = value; }
        }
        /// <summary>
        /// Upper bound of the brain recharge's active time. Once m_BrainrechargeTime passes it,
        /// Draw resets the time to zero.
        /// </summary>
        private float m_FuseTime = 1.0f;

        int m_BrainrechargeTimer;

        /// <summary>
        /// Constructs a new brain recharge.
        /// </summary>
        /// <param name="level">The level the brain recharge will occur in.</param>
        /// <param name="position">The world position the brain recharge is deployed at.</param>
        public DeployBrainrecharge(Level level, Vector2 position)
        {
            m_TrapLevel = level;

            m_BrainrechargePosition = position;

            // Make sure all uses of this animation are consistent
            m_Color = Color.White;

            // Must come after m_TrapLevel is assigned, because LoadContent loads the texture and
            // sound through its Content manager.
            LoadContent();
        }

        /// <summary>
        /// Load the animation and collison rectangle for this brain recharge.
        /// </summary>
        public void LoadContent()
        {
            m_BrainrechargeAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/Brainrecharge1"), 0.08f, false);

            m_SetBrainrechargeSound = m_TrapLevel.Content.Load<SoundEffect>("Sounds/braintank");

            // Calculate bounds within texture size.
            int width = (int)(m_BrainrechargeAnimation.FrameWidth * 0.35);

            // Centres the box horizontally and rests it on the bottom edge of the frame. With a
            // 100 by 100 frame: width 35, left (100 - 35) / 2 = 32, height 70, top 30.
            int left = (m_BrainrechargeAnimation.FrameWidth - width) / 2;
            int height = (int)(m_BrainrechargeAnimation.FrameWidth * 0.7);
            int top = m_BrainrechargeAnimation.FrameHeight - height;
            LoadContent(width, top, left, height);
        }

        public void UnloadContent()
        {
            m_BrainrechargeAnimation = new Animation(m_TrapLevel.Content.Load<Texture2D>("Traps/Brainrecharge1"), 0.08f, false);

        }

        /// <summary>
        /// Draws the brain recharge.
        /// </summary>
        /// <param name="gameTime">Time passed since the last call to Draw.</param>
        /// <param name="spriteBatch">The SpriteBatch used for drawing.</param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Drawn on the first setting frame while the time is still zero, or while the time is
            // above zero and at most the fuse time. Otherwise the time is reset and the animation
            // replaced.
            if ((m_IsSettingBrainrecharge && m_BrainrechargeTime == 0.0f) || (m_BrainrechargeTime > 0.0f && m_BrainrechargeTime <= m_FuseTime))
            {
                base.Draw(gameTime, spriteBatch);
            }
            else
            {
                m_BrainrechargeTime = 0.0f;
                UnloadContent();
            }

            // Written after base.Draw, so the charge check in Brainrecharge.Draw sees this value
            // only on the next frame.
            m_WasSettingBrainrecharge = m_IsSettingBrainrecharge;
        }

        /// <summary>
        /// Represents the brain recharge's primary update block
        /// </summary>
        /// <param name="gameTime">The current game time</param>
        /// <param name="player">The current player</param>
        public override void Update(GameTime gameTime, Player player)
        {
            if (m_BrainrechargeTime > 0.0f && m_BrainrechargeTime <= m_FuseTime)
            {
            }
            base.Update(gameTime, player);
        }
    }
}
