#region File Description
//-----------------------------------------------------------------------------
// MainHelpMenu.cs
//
//-----------------------------------------------------------------------------
#endregion

#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion	// Using Statements
namespace SirBobsAdventure
{
	/// <summary>
	/// This is the help hub. Each entry pushes its own help screen, and Back closes this menu
	/// through the same OnCancel path as the cancel input.
	/// </summary>
	class MainHelpMenu : MenuScreen
	{
		#region Fields
		ContentManager content;
		Texture2D bgdefaultTexture;
		#endregion	// Fields

		#region Constructor
		public MainHelpMenu() : base("Help Menu")
		{
			IsPopup = true;

			MenuEntry controlsMenuEntry = new MenuEntry("Controls");
			MenuEntry basicInfoMenuEntry = new MenuEntry("Basic Info");
			MenuEntry hudInfoMenuEntry = new MenuEntry("HUD Info");
			MenuEntry howToPlayMenuEntry = new MenuEntry("How to Play");
			MenuEntry backMenuEntry = new MenuEntry("back");

			// Each handler builds a new screen on every selection, so no help screen instance is
			// reused.
			controlsMenuEntry.Selected +=
				ControlsMenuEntrySelected;
			basicInfoMenuEntry.Selected +=
				BasicInfoMenuEntrySelected;
			hudInfoMenuEntry.Selected +=
				HUDInfoMenuEntrySelected;
			howToPlayMenuEntry.Selected +=
				HowToPlayMenuEntrySelected;
			// OnCancel is attached directly, so choosing Back behaves exactly like cancelling.
			backMenuEntry.Selected += OnCancel;

			MenuEntries.Add(controlsMenuEntry);
			MenuEntries.Add(basicInfoMenuEntry);
			MenuEntries.Add(hudInfoMenuEntry);
			MenuEntries.Add(howToPlayMenuEntry);
			MenuEntries.Add(backMenuEntry);
		}	// public MainHelpMenu() : base("Help Menu")
		#endregion	// Constructor

		#region Methods
		public override void LoadContent()
		{
			// The content manager is created only once and kept, so later calls reuse it. Its root
			// is the Content folder.
			if (content == null)
				content = new ContentManager(
					ScreenManager.Game.Services, "Content");

			this.bgdefaultTexture =
				content.Load<Texture2D>(@"Backgrounds/Vortex1");
		}	// public override void LoadContent()

		/// <summary>
		/// Event handler for when the Controls menu entry is selected.
		/// </summary>
		private void ControlsMenuEntrySelected(object sender,
			PlayerIndexEventArgs e)
		{
			// The index of the player who made the selection is passed on with the new screen.
			ScreenManager.AddScreen(new ControlsHelpScreen(), e.PlayerIndex);
		}	// private void ControlsMenuEntrySelected(
			// object sender, PlayerIndexEventArgs e)


		/// <summary>
		/// Event handler for when the BasicInfo menu entry is selected.
		/// </summary>
		private void BasicInfoMenuEntrySelected(object sender,
			PlayerIndexEventArgs e)
		{
			ScreenManager.AddScreen(new BasicInfoHelpScreen(), e.PlayerIndex);
		}	// private void BasicInfoMenuEntrySelected(
			// object sender, PlayerIndexEventArgs e)


		/// <summary>
		/// Event handler for when the HUDInfo menu entry is selected.
		/// </summary>
		private void HUDInfoMenuEntrySelected(object sender,
			PlayerIndexEventArgs e)
		{
			ScreenManager.AddScreen(new HUDInfoHelpScreen(), e.PlayerIndex);
		}	// private void HUDInfoMenuEntrySelected(
			// object sender, PlayerIndexEventArgs e)


		/// <summary>
		/// Event handler for when the howToPlay menu entry is selected.
		/// </summary>
		private void HowToPlayMenuEntrySelected(object sender,
			PlayerIndexEventArgs e)
		{
			ScreenManager.AddScreen(new HowToPlayHelpScreen(), e.PlayerIndex);
		}	// private void HowToPlayMenuEntrySelected(
			// object sender, PlayerIndexEventArgs e)
		

		/// <summary>
		/// Draw the screen.
		/// </summary>
		public override void Draw(GameTime gameTime)
		{
			// Clear the screen
			this.ScreenManager.GraphicsDevice.Clear(Color.Black);

			SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;
			Viewport viewport = this.ScreenManager.GraphicsDevice.Viewport;
			Rectangle fullscreen = new Rectangle(0, 0,
				viewport.Width, viewport.Height);
			byte fade = TransitionAlpha;
				
			// Draw the background
			spriteBatch.Begin();

			// The texture is stretched over the whole viewport with no tint, whatever its own
			// size.
			spriteBatch.Draw(this.bgdefaultTexture, fullscreen, Color.White);

			spriteBatch.End();

			// The base class draws after the background, so whatever it draws appears on top.
			base.Draw(gameTime);
		}	// public override void Draw(GameTime gameTime)
		#endregion	// Methods
	}	// class MainHelpMenu : MenuScreen
}	// namespace SirBobsAdventure
