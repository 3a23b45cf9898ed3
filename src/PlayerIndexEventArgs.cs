using System;
using Microsoft.Xna.Framework;

namespace SirBobsAdventure
{
    /// <summary>
    /// Carries the controller index of the player who raised an event. The index is fixed at
    /// construction.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the event arguments for players
        /// </summary>
        public PlayerIndex PlayerIndex
        {
            get
            {
                return playerIndex;
            }
        }
        PlayerIndex playerIndex;

        /// <summary>
        /// Sets the event arguments for the player index.
        /// </summary>
        /// <param name="playerIndex"></param>
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }
    }
}
