/*
 * Holds one save record as a value type with public fields: a health value, five per-world integer
 * arrays and three timestamps.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Platformer1
{
    public struct SaveGameData
    {
        public int health;
        /// <summary>
        /// Copying the struct copies only the array references, so copies share these world arrays.
        /// </summary>
        public int[] World0;
        public int[] World1;
        public int[] World2;
        public int[] World3;
        public int[] World4;
        public DateTime SaveTime;
        public DateTime SaveTime1;
        public DateTime SaveTime2;
    }
}
