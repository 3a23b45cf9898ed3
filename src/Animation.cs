/*
 * Holds a strip of animation frames packed side by side in one texture, with how long each frame
 * shows and whether playback repeats. Frame sizes and the frame count are all derived from the
 * texture's dimensions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure
{
    /// <summary>
    /// Animation represents a set of frames which can be played back within a game
    /// </summary>
    class Animation
    {
        private Texture2D texture;
        private float frameTime;
        private bool isLooping;

        public Texture2D Texture
        {
            get { return this.texture; }
        }

        public float FrameTime
        {
            get { return this.frameTime; }
        }

        public bool IsLooping
        {
            get { return this.isLooping; }
        }

        public int FrameCount
        {
            // Texture width divided by FrameWidth, which is the texture height, so frames are
            // treated as square: a 480 by 48 strip gives 10 frames, and leftover columns are
            // dropped by integer division.
            get { return this.Texture.Width / this.FrameWidth; }
        }

        public int FrameWidth
        {
            get { return this.Texture.Height; }
        }

        public int FrameHeight
        {
            get { return this.Texture.Height; }
        }

        /// <summary>
        /// Constructs a new animation.
        /// </summary>
        public Animation(Texture2D texture, float frameTime, bool isLooping)
        {
            this.texture = texture;
            this.frameTime = frameTime;
            this.isLooping = isLooping;
        }
    }
}
