/*
 * Declares an empty screen class that has only a parameterless constructor and holds no state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;

namespace SirBobsAdventure.Screens
{
    class LoadGameMenuScreen
    {
        public LoadGameMenuScreen()
        {
        }


    }
}
