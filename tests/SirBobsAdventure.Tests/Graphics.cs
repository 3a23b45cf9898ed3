using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

// One Game and one device serve every test, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// One graphics device for the tests that need textures (run under xvfb-run).
	/// </summary>
	static class Graphics
	{
		static Game m_game;

		/// <summary>
		/// The one Game of the test run, with its device created.
		/// </summary>
		public static Game Game
		{
			get
			{
				lock (typeof(Graphics))
				{
					if (m_game == null)
					{
						m_game = new Game();
						((IGraphicsDeviceManager)new GraphicsDeviceManager(m_game)).CreateDevice();
					}
					return m_game;
				}
			}
		}

		public static GraphicsDevice Device
		{
			get { return Game.GraphicsDevice; }
		}

		public static Texture2D Strip(int width, int height)
		{
			return new Texture2D(Device, width, height);
		}
	}
}
