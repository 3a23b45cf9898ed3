/*
 * Declares a class in the screens namespace with no members.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SirBobsAdventure.Screens
{
    class SaveGameMenuScreen
    {
    }
}
