/*
 * Names the two horizontal facing directions, with the signed values -1 for left and 1 for right.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Platformer1
{
    enum FaceDirection
    {
        Left = -1,
        Right = 1,
    }
}
