using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure
{
    /// <summary>
    /// Controls playback of an Animation.
    /// </summary>
    struct AnimationPlayer
    {
        private Animation m_Animation;
        private int m_FrameIndex;
        private float m_Time;

        /// <summary>
        /// The bottom centre of a frame.
        /// </summary>
        public Vector2 Origin
        {
            get { return new Vector2(m_Animation.FrameWidth / 2.0f, m_Animation.FrameHeight); }
        }

        /// <summary>
        /// Begins or continues playback of an animation.
        /// </summary>
        public void PlayAnimation(Animation animation)
        {
            // If this animation is already running, do not restart it.
            if (m_Animation == animation)
                return;

            m_Animation = animation;
            m_FrameIndex = 0;
            m_Time = 0.0f;
        }

        /// <summary>
        /// Advances the time position and draws the current frame of the animation.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects)
        {
            Draw(gameTime, spriteBatch, position, spriteEffects, Color.White);
        }

        /// <summary>
        /// Advances the time position and draws the current frame of the animation with a tint.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, Color color)
        {
            if (m_Animation == null)
                throw new NotSupportedException("No animation is currently playing.");

            // Process passing time.
            m_Time += (float)gameTime.ElapsedGameTime.TotalSeconds;
            while (m_Time > m_Animation.FrameTime)
            {
                m_Time -= m_Animation.FrameTime;

                // Advance the frame index; looping or clamping as appropriate.
                if (m_Animation.IsLooping)
                    m_FrameIndex = (m_FrameIndex + 1) % m_Animation.FrameCount;
                else
                    m_FrameIndex = Math.Min(m_FrameIndex + 1, m_Animation.FrameCount - 1);
            }

            // Calculate the source rectangle of the current frame.
            Rectangle source = new Rectangle(m_FrameIndex * m_Animation.Texture.Height, 0, m_Animation.Texture.Height, m_Animation.Texture.Height);

            spriteBatch.Draw(m_Animation.Texture, position, source, color, 0.0f, Origin, 1.0f, spriteEffects, 0.0f);
        }
    }
}
