namespace SirBobsAdventure
{
    /// <summary>
    /// Controls the direction the player is facing.
    /// </summary>
    enum FaceDirection
    {
        /// <summary>
        /// The values -1 and 1 can be used directly as a horizontal sign.
        /// </summary>
        Left = -1,
        Right = 1,
    }
}
