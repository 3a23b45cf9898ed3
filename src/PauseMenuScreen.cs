#region File Description
//-----------------------------------------------------------------------------
// PauseMenuScreen.cs
//
// The pause menu, a popup over the game: its title "Paused" is how MenuScreen
// knows it.
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
#endregion	// Using Statements

namespace SirBobsAdventure
{
    /// <summary>
    /// Pauses the level while it is open (ActiveMenuCount is then not 0).
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        #region Initialization
        public PauseMenuScreen()
            : base("Paused")
        {
            IsPopup = true;

            MenuEntry resumeGameMenuEntry = new MenuEntry("Resume");
            MenuEntry saveGameMenuEntry = new MenuEntry("Save Game");
            MenuEntry storyMenuEntry = new MenuEntry("Story Progress");
            MenuEntry helpMenuEntry = new MenuEntry("Help");
            MenuEntry quitGameMenuEntry = new MenuEntry("Quit to Main Menu");

            resumeGameMenuEntry.Selected += OnCancel;
            saveGameMenuEntry.Selected += SaveGameMenuEntrySelected;
            storyMenuEntry.Selected += StoryMenuEntrySelected;
            helpMenuEntry.Selected += HelpMenuEntrySelected;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(saveGameMenuEntry);
            MenuEntries.Add(storyMenuEntry);
            MenuEntries.Add(helpMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }
        #endregion	// Initialization

        #region Handle Input
        void SaveGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            MenuScreen.SaveGameActive = 1;
        }

        void StoryMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new StoryGameMenuScreen(), e.PlayerIndex);
        }

        void HelpMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new MainHelpMenu(), e.PlayerIndex);
        }

        /// <summary>
        /// Closes the pause menu and brings back the background and the main menu.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
            ScreenManager.AddScreen(new BackgroundScreen(), null);
            ScreenManager.AddScreen(new MainMenuScreen(), null);
        }
        #endregion	// Handle Input
    }	// class PauseMenuScreen
}	// namespace SirBobsAdventure
