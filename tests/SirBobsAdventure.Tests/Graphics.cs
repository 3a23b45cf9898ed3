using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SirBobsAdventure.Tests
{
	/// <summary>
	/// One graphics device for the tests that need textures (run under xvfb-run).
	/// </summary>
	static class Graphics
	{
		static GraphicsDevice m_device;

		public static GraphicsDevice Device
		{
			get
			{
				if (m_device == null)
				{
					Game game = new Game();
					GraphicsDeviceManager manager = new GraphicsDeviceManager(game);
					((IGraphicsDeviceManager)manager).CreateDevice();
					m_device = game.GraphicsDevice;
				}
				return m_device;
			}
		}

		public static Texture2D Strip(int width, int height)
		{
			return new Texture2D(Device, width, height);
		}
	}
}
