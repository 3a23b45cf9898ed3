using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure
{
    /// <summary>
    /// A background layer made of two textures tiled side by side, offset by the camera position
    /// times the scroll rate.
    /// </summary>
    class Layer
    {
        public Texture2D[] Textures
        {
            get { return textures; }
            private set { textures = value; }
        }
        private Texture2D[] textures;

        /// <summary>
        /// Scroll rate of the layer, as a fraction where 1.0f means the
        /// layer is in the same coordinate space as the player, 0.0f
        /// means a motionless background, and values less than 1.0f
        /// mean parallax scrolling. The rest of the game does not have
        /// support for layers in motion.
        /// </summary>
        public float ScrollRate
        {
            get { return scrollRate; }
            private set { scrollRate = value; }
        }
        private float scrollRate;

        public Layer(Microsoft.Xna.Framework.Content.ContentManager content,
                     string basePath, float scrollRate)
        {
            // Always exactly two textures, loaded as basePath_0 and basePath_1.
            Textures = new Texture2D[2];

            for (int i = 0; i < 2; ++i)
                Textures[i] = content.Load<Texture2D>(basePath + "_" + i);

            ScrollRate = scrollRate;
        }

        /// <summary>
        /// Draw the layer in the appropriate position.
        /// </summary>
        /// <param name="spriteBatch">Used to draw the layer.</param>
        /// <param name="cameraPosition">Position of the Camera.</param>
        public void Draw(SpriteBatch spriteBatch, float cameraPosition, float cameraPositionY)
        {
            // Assumes each texture in the layer is the same width.
            int width = Textures[0].Width;

            // Calculate the position where the two background textures should be
            // drawn this frame. The position equals the position of the camera * the
            // scroll rate, which is how far away from the front of the game the
            // texture is. A scroll rate of 1.0 means the texture is at the front-
            // most point, not scrolling at all. Lower scroll rates use a technique
            // known as parallax scrolling. The eye perceives the texture as being
            // further away, like a mountain in the background.
            float x = cameraPosition * ScrollRate;
            // There is no vertical wrapping, so only one row of textures is drawn at this offset.
            float y = -cameraPositionY * ScrollRate;


            // The two background textures are drawn next to each other, ensuring
            // that the edge of one texture is always visible.
            int currentTexture = (int)Math.Floor(x / width);
            // Example: width 800, x 1000 gives currentTexture 1 and nextTexture 2. The first draw
            // lands at (1.25 - 1) * -800 = -200, and Textures[0] follows at 600.
            int nextTexture = currentTexture + 1;

            // Calculate the position to draw the first texture. x / width scales the
            // coordinates to be between 0 and 1, which is useful when drawing
            // textures that are different width than the screen. x / width - floor(x
            // / width) returns only the remainder, which ranges from 0 to 1. This
            // remainder is then scaled to be between -width and 0.
            x = (x / width - currentTexture) * -width;

            // Draw the two background textures. Loops through the textures in the
            // layer by using the mod % operator, which wraps around to 0 when it
            // reaches the end of the Textures array.
            spriteBatch.Draw(Textures[currentTexture % Textures.Length],
                             new Vector2(x, y), Color.White);
            // Two side-by-side copies cover the view only if the texture is at least as wide as
            // the viewport.
            spriteBatch.Draw(Textures[nextTexture % Textures.Length],
                             new Vector2(x + width, y), Color.White);
        }
    }
}
