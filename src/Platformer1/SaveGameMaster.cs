/*
 * Holds three save timestamps, one field per numbered slot, as a plain value type with public
 * fields.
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

    public struct SaveGameMaster
    {
        public DateTime SaveTimeSlot1;
        public DateTime SaveTimeSlot2;
        public DateTime SaveTimeSlot3;
    }
}
