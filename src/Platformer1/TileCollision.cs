/*
 * Lists the collision kinds a tile can have; with no explicit values they are numbered 0 to 3 in
 * declaration order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Platformer1
{
    enum TileCollision
    {
        Passable,
        Impassable,
        Platform,
        MovePath
    };
}
