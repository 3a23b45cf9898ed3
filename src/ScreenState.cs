using SirBobsAdventure.Main;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace SirBobsAdventure
{
    /// <summary>
    /// Enum describing the screen transition state.
    /// </summary>
    public enum ScreenState
    {
        /// <summary>
        /// No explicit numbers are given, so reordering these changes their integer values.
        /// </summary>
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }
}
