#region File Description
//-----------------------------------------------------------------------------
// MainMenuScreen.cs
//
// The main menu: its title is empty, which is how MenuScreen knows it.
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
#endregion	// Using Statements

namespace SirBobsAdventure
{
    /// <summary>
    /// The first menu, over the background screen. New Game and Load Game leave the
    /// menus so that play shows; PlatformerGame does the rest from the flags they set.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        #region Initialization
        public MainMenuScreen()
            : base("")
        {
            MenuEntry newGameMenuEntry = new MenuEntry("New Game");
            MenuEntry loadGameMenuEntry = new MenuEntry("Load Game");
            MenuEntry storyMenuEntry = new MenuEntry("Story Progress");
            MenuEntry helpMenuEntry = new MenuEntry("Help");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");

            newGameMenuEntry.Selected += NewGameMenuEntrySelected;
            loadGameMenuEntry.Selected += LoadGameMenuEntrySelected;
            storyMenuEntry.Selected += StoryMenuEntrySelected;
            helpMenuEntry.Selected += HelpMenuEntrySelected;
            exitMenuEntry.Selected += ExitMenuEntrySelected;

            MenuEntries.Add(newGameMenuEntry);
            MenuEntries.Add(loadGameMenuEntry);
            MenuEntries.Add(storyMenuEntry);
            MenuEntries.Add(helpMenuEntry);
            MenuEntries.Add(exitMenuEntry);
        }
        #endregion	// Initialization

        #region Handle Input
        void NewGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            MenuScreen.NewGameActive = 1;
            LeaveMenus(e.PlayerIndex);
        }

        void LoadGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            MenuScreen.LoadGameActive = 1;
            LeaveMenus(e.PlayerIndex);
        }

        void StoryMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new StoryGameMenuScreen(), e.PlayerIndex);
        }

        void HelpMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new MainHelpMenu(), e.PlayerIndex);
        }

        void ExitMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        /// <summary>
        /// Cancelling the main menu ends the game, as Exit does.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ScreenManager.Game.Exit();
        }

        /// <summary>
        /// The background and this menu exit. base.OnCancel takes this menu's count
        /// away, so ActiveMenuCount is 0 and the level runs.
        /// </summary>
        void LeaveMenus(PlayerIndex playerIndex)
        {
            foreach (GameScreen screen in ScreenManager.GetScreens())
                if (screen is BackgroundScreen)
                    screen.ExitScreen();

            base.OnCancel(playerIndex);
        }
        #endregion	// Handle Input
    }	// class MainMenuScreen
}	// namespace SirBobsAdventure
