/*
 * Numbered tile effects: normal, spikes, ice and two directional kinds.
 */
namespace SirBobsAdventure
{
    public enum TileEffect
    {
        Normal = 0,
        Spikes = 1,
        Ice = 2,
        DirectionalLeft = 3,
        DirectionalRight = 4,
    };
}
