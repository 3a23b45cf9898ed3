#region File Description
//-----------------------------------------------------------------------------
// Program.cs
//
// This class runs the game.
//-----------------------------------------------------------------------------
#endregion

namespace SirBobsAdventure
{
	#region Entry Point
	/// <summary>
	/// The main class
	/// </summary>
	static class Program
	{
		#region Methods
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main(string[] args)
		{
			// Create and run the game.
			using (PlatformerGame game = new PlatformerGame())
			{
				// Run blocks until the game exits. The using block then disposes the game, even
				// when Run throws.
				game.Run();
			}	// using
		}	// static void Main(string[] args)
		#endregion	// Methods
	}	// class Program
	#endregion	// Entry Point
}	// namespace SirBobsAdventure
