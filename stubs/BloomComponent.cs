#region File Description
//-----------------------------------------------------------------------------
// BloomComponent.cs
//
// Stand-in for the bloom post-process component. Its shaders cannot be built on
// these machines (see the README, Content), so it adds nothing to the picture:
// it draws nothing and leaves the back buffer as the game drew it.
//-----------------------------------------------------------------------------
#endregion

using Microsoft.Xna.Framework;

namespace SirBobsAdventure
{
	/// <summary>
	/// The bloom component: a drawable component that draws nothing.
	/// </summary>
	public class BloomComponent : DrawableGameComponent
	{
		public BloomComponent(Game game) : base(game) { }
	}	// class BloomComponent
}
