using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;

namespace SirBobsAdventure
{
    /// <summary>
    /// Base class for screens that contain a menu of options. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// </summary>
    internal abstract class MenuScreen : GameScreen
    {
        // Variables

        String menuTitle;
        List<MenuEntry> menuEntries = new List<MenuEntry>();
        /// <summary>
        /// Input wrapping keeps this within 0 to Count - 1 on a non-empty list.
        /// </summary>
        int m_selectedEntry = 0;
        /// <summary>
        /// This is created in LoadContent only when null, and HandleInput may replace it.
        /// </summary>
        ContentManager content;
        
        // Sound effects. Public because MainMenuScreen accesses these.
        public SoundEffect menuEnterSound;
        /// <summary>
        /// It may be null before LoadContent runs, so HandleInput checks it before playing.
        /// </summary>
        public SoundEffect menuSelectSound;

        // Count how many times this MenuScreen class is instantiated.
        static long mlActiveMenuCount;


        /// <summary>
        /// Track if the "New Game" menu is refreshing itself so we do not
        /// accidentally instantiate the other menu.
        /// </summary>
        static long m_NewGameActive;

        /// <summary>
        /// Track if the "Save Game" menu is refreshing itself so we do not
        /// accidentally instantiate the other menu.
        /// </summary>
        static long m_SaveGameActive;
        /// <summary>
        /// Track if the "Load Game" menu is refreshing itself so we do not
        /// accidentally instantiate the other menu.
        /// </summary>
        static long m_LoadGameActive;

        /// <summary>
        /// Track if the main menu is refreshing itself so we do not
        /// accidentally instantiate another menu.
        /// </summary>
        static bool m_MainMenuUp;





        // =================================================
        // Getters / Setters
        // =================================================

        /// <summary>
        /// Gets or sets the index of the selected menu entry.
        /// </summary>
        public int SelectedEntry
        {
            get 
            { 
                return m_selectedEntry;
            }
            set 
            {
                // The value is not clamped. OnSelectEntry indexes the list with it, so it must
                // stay within 0 to Count - 1.
                m_selectedEntry = value;
            }
        }

        /// <summary>
        /// Track how many times this MenuScreen class is instantiated.
        /// </summary>
        public static long ActiveMenuCount
        {
            get
            {
                return mlActiveMenuCount;
            }
            set
            {
                // One count is shared by every menu screen. The constructor increments it, and
                // OnCancel and the refresh in Update decrement it.
                mlActiveMenuCount = value;
            }
        }
        
        /// <summary>
        /// Track if the "New Game" menu is refreshing itself so we do not
        /// accidentally instantiate the other menu.
        /// </summary>
        public static long NewGameActive
        {
            get
            {
                return m_NewGameActive;
            }
            set
            {
                m_NewGameActive = value;
            }
        }

        /// <summary>
        /// Track if the "Save Game" menu is refreshing itself so we do not
        /// accidentally instantiate the other menu.
        /// </summary>
        public static long SaveGameActive
        {
            get
            {
                return m_SaveGameActive;
            }
            set
            {
                m_SaveGameActive = value;
            }
        }

        /// <summary>
        /// Track if the "Load Game" menu is refreshing itself so we do not
        /// accidentally instantiate the other menu.
        /// </summary>
        public static long LoadGameActive
        {
            get
            {
                return m_LoadGameActive;
            }
            set
            {
                m_LoadGameActive = value;
            }
        }

        
        /// <summary>
        /// Track if the main menu is refreshing itself so we do not
        /// accidentally instantiate another menu.
        /// </summary>
        public static bool MainMenuUp
        {
            get
            {
                return m_MainMenuUp;
            }
            set
            {
                // Update overwrites this every frame from the title, so a value set here lasts
                // only until the next Update.
                m_MainMenuUp = value;
            }
        }

        /// <summary>
        /// Gets the list of menu entries, so derived classes can add
        /// or change the menu contents.
        /// </summary>
        protected IList<MenuEntry> MenuEntries
        {
            get 
            { 
                // The live list is returned, so changes appear in the next Update and Draw.
                return menuEntries; 
            }
        }




        /// <summary>
        /// Constructor.
        /// </summary>
        public MenuScreen( string menuTitle )
        {
            // An empty title marks the main menu and "Paused" marks the pause menu. Update relies
            // on both values.
            this.menuTitle = menuTitle;

            // These half-second transitions drive TransitionPosition and TransitionAlpha, which
            // Draw uses for the slide and the fade.
            TransitionOnTime = TimeSpan.FromSeconds( 0.5 );
            TransitionOffTime = TimeSpan.FromSeconds( 0.5 );

            // Increment the number of instances
            mlActiveMenuCount++;
        }





        /// <summary>
        /// Load graphics content for the screen.
        /// </summary>
        public override void LoadContent()
        {
            // Only instantiate if needed
            if ( content == null )
                content = new ContentManager( ScreenManager.Game.Services, "Content" );

            // Create our sound effects
            menuEnterSound = content.Load<SoundEffect>( "Sounds/menu_enter1" );
            menuSelectSound = content.Load<SoundEffect>( "Sounds/menu_select1" );
        }





        /// <summary>
        /// Responds to user input, changing the selected entry and accepting
        /// or cancelling the menu.
        /// </summary>
        public override void HandleInput( InputState input )
        {
            // Only process user input if the main menu is visible (not the splash
            // screens) and the user has pressed Start to continue the game.
            if ( PlatformerGame.WasSplashScreenPlayed == true &&
                PlatformerGame.HasPlayerPressedStart == true )
            {
                // Move to the previous menu entry?
                if ( input.IsMenuUp( ControllingPlayer ) )
                {
                    // The index goes to -1 before the wrap check below moves it to Count - 1.
                    // Moving down from the last entry wraps to 0 the same way.
                    m_selectedEntry--;

                    //See if we need to instantiate another sound effects object
                    if ( menuSelectSound == null && menuEntries.Count > 1 )
                    {
                        // The sound is reloaded only if it is missing and there is more than one
                        // entry to move between. The content field is replaced by a new manager.
                        content = new ContentManager( ScreenManager.Game.Services, "Content" );

                        // Create our sound effects
                        menuSelectSound = content.Load<SoundEffect>( "Sounds/menu_select1" );
                    }

                    // Play the sound effect
                    if ( menuSelectSound != null )
                        menuSelectSound.Play();

                    //Wrap at the bottom of the menu
                    if ( m_selectedEntry < 0 )
                        m_selectedEntry = menuEntries.Count - 1;
                }

                // Move to the next menu entry?
                if ( input.IsMenuDown( ControllingPlayer ) )
                {
                    //Set selected menu entry
                    m_selectedEntry++;

                    //See if we need to instantiate another sound effects object
                    if ( menuSelectSound == null && menuEntries.Count > 1 )
                    {
                        content = new ContentManager( ScreenManager.Game.Services, "Content" );

                        // Create our sound effects
                        menuSelectSound = content.Load<SoundEffect>( "Sounds/menu_select1" );
                    }

                    // Play the sound effect
                    if ( menuSelectSound != null )
                        menuSelectSound.Play();

                    //Wrap at the top of the menu
                    if ( m_selectedEntry >= menuEntries.Count )
                        m_selectedEntry = 0;
                }

                // Accept or cancel the menu?
                PlayerIndex playerIndex;

                // Accepted
                if ( input.IsMenuSelect( ControllingPlayer, out playerIndex ) )
                {
                    //See if we need to instantiate another sound effects object
                    if ( menuEnterSound == null )
                    {
                        content = new ContentManager( ScreenManager.Game.Services, "Content" );

                        // Create our sound effects
                        menuEnterSound = content.Load<SoundEffect>( "Sounds/menu_enter1" );
                    }

                    // Play the sound effect
                    if ( menuEnterSound != null )
                        menuEnterSound.Play();

                    // The base handler ignores this index and reads m_selectedEntry itself.
                    // Overrides receive the same value through the parameter.
                    OnSelectEntry( m_selectedEntry, playerIndex );
                }
                // Cancelled
                else if ( input.IsMenuCancel( ControllingPlayer, out playerIndex ) )
                {
                    // Play the menu enter sound effect
                    if ( menuEnterSound != null )
                        menuEnterSound.Play();

                    // Cancel reuses the enter sound but never reloads it, so it stays silent until
                    // LoadContent or a select has loaded it.
                    OnCancel( playerIndex );
                }
            }
        }




        /// <summary>
        /// Handler for when the user has chosen a menu entry.
        /// </summary>
        protected virtual void OnSelectEntry( int entryIndex, PlayerIndex playerIndex )
        {
            // Call the OnSelectEntry() method of the currently active menu entry.
            menuEntries[m_selectedEntry].OnSelectEntry( playerIndex );
        }





        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected virtual void OnCancel( PlayerIndex playerIndex )
        {
            // Decrement the number of instances
            mlActiveMenuCount--;

            // This pairs with the increment in the constructor. An override that skips the base
            // call leaves the count high.
            ExitScreen();
        }




        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected void OnCancel( object sender, PlayerIndexEventArgs e )
        {
            // This lets a MenuEntry event close the screen through the same counting path.
            OnCancel( e.PlayerIndex );
        }




        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update( GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen )
        {
            // Determine if main menu is visible
            if ( menuTitle == "" )
                m_MainMenuUp = true;
            else
                m_MainMenuUp = false;

            // Refresh the current menu if Microsoft Guide trial mode 
            // is NOT active & the menu is NOT currently refreshing.
            if ( Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode == false
                && PlatformerGame.IsMenuRefreshed == false )
            {

                // Get main menu.
                if ( menuTitle == "" )
                {
                    // Add main menu screen and set it as active
                    ScreenManager.AddScreen( new MainMenuScreen(), InputState.globalPlayerIndex );
                }

                else if ( menuTitle == "Paused" )
                {
                    // This block runs only while IsMenuRefreshed is false and then sets it true,
                    // so each menu rebuilds at most once. The pause menu exits itself before
                    // adding its replacement. The main menu branch leaves this screen open.
                    ExitScreen();

                    // Add pause menu screen and set it as active
                    ScreenManager.AddScreen( new PauseMenuScreen(), InputState.globalPlayerIndex );
                }

                // Decrement the number of instances to offset
                // the increment of the screen added above.
                ActiveMenuCount--;

                // Tell the menu it is refreshing
                PlatformerGame.IsMenuRefreshed = true;
            }


            // This method is used when the screen is added.
            base.Update( gameTime, otherScreenHasFocus, coveredByOtherScreen );


            // Update each nested MenuEntry object.
            for ( int i = 0; i < menuEntries.Count; i++ )
            {
                // Is this screen active and in focus?
                bool isSelected = IsActive && ( i == m_selectedEntry );

                // Call other MenuEntries' Update() method (that were added to GameScreen)
                menuEntries[i].Update( this, isSelected, gameTime );
            }
        }




        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw( GameTime gameTime )
        {
            // Draw each menu entry in turn
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;


            // Starting position
            Vector2 position = new Vector2( 100, 150 );        

            //
            // Use some math to make the menu text slide from left to the center of the screen
            //
            float transitionOffset = ( float )Math.Pow( TransitionPosition, 2 );

            // Slide the text in from the left while transitioning on, to the right otherwise
            if ( ScreenState == SirBobsAdventure.ScreenState.TransitionOn )
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;
            //
            // End of math
            //


            // Only draw the menu if the splash screen(s) has/have finished playing
            // as well as the user has pressed the Start button to play the game.
            if ( PlatformerGame.WasSplashScreenPlayed == true &&
                PlatformerGame.HasPlayerPressedStart == true )
            {
                // Nothing is drawn until the splash screens have played and Start has been
                // pressed. HandleInput uses the same check, so hidden menus also ignore input.
                spriteBatch.Begin();


                //
                // Iterate through each menu entry and draw it
                //
                for ( int i = 0; i < menuEntries.Count; i++ )
                {
                    MenuEntry menuEntry = menuEntries[i];

                    // An inactive screen highlights no entry, even though the index is kept.
                    bool isSelected = IsActive && ( i == m_selectedEntry );

                    // More than ten entries switches to pages: indexes 0-9, 10-19 and 20-30 each
                    // start again at (100, 150) and step 43 pixels down. Only the page holding the
                    // selected entry is drawn. With 14 selected, entries 10-19 are drawn, and
                    // entry 13 sits at Y = 150 + 3 * 43 = 279.
                    if ( menuEntries.Count > 10 )
                    {
                        // The page resets replace the whole position, including the slide offset
                        // applied to X above.
                        if ( i == 0 )
                            position = new Vector2( 100, 150 );
                        else if ( i > 0 && i < 10 )
                            position.Y += 43;
                        else if ( i == 10 )
                            position = new Vector2( 100, 150 );
                        else if ( i > 10 && i < 20 )
                            position.Y += 43;
                        else if ( i == 20 )
                            position = new Vector2( 100, 150 );
                        else if ( i > 20 && i <= 30 )
                            position.Y += 43;


                        // The other entries still advance the position but are skipped when
                        // drawing, so the page resets keep their Y correct.
                        if ( m_selectedEntry >= 0 && m_selectedEntry < 10 )
                        {
                            if ( i >= 0 && i < 10 )
                                menuEntry.Draw( this, position, isSelected, gameTime );
                        }
                        else if ( m_selectedEntry >= 10 && m_selectedEntry < 20 )
                        {
                            if ( i >= 10 && i < 20 )
                                menuEntry.Draw( this, position, isSelected, gameTime );
                        }
                        else if ( m_selectedEntry >= 20 && m_selectedEntry <= 30 )
                        {
                            if ( i >= 20 && i <= 30 )
                                menuEntry.Draw( this, position, isSelected, gameTime );
                        }
                    }
                    else
                    {
                        // Add height of menu entry
                        position.Y += menuEntry.GetHeight( this );

                        // Draw menu entry text
                        menuEntry.Draw( this, position, isSelected, gameTime );
                    }       // Ends if-else
                }
                // End of iteration


                // The "Menu Title"
                Vector2 titlePosition = new Vector2( 426, 80 );
                // Half the measured size as the origin centres the scaled title on (426, 80).
                Vector2 titleOrigin = font.MeasureString( menuTitle ) / 2;
                // The alpha follows TransitionAlpha, so the title fades with the screen.
                Color titleColor = new Color( 255, 0, 0 ) * ( TransitionAlpha / 255f );
                float titleScale = 1.25f;

                // The offset is TransitionPosition squared. At 0.5 it is 0.25, so the title draws
                // 25 pixels higher at Y = 55. While transitioning on, the entries draw 64 pixels
                // further left.
                titlePosition.Y -= transitionOffset * 100;

                // Draw the menu title
                spriteBatch.DrawString( font, menuTitle, titlePosition, titleColor, 0,
                                        titleOrigin, titleScale, SpriteEffects.None, 0 );


                // End sits inside the same check as Begin, so the two always pair.
                spriteBatch.End();
            }
        }
    }
}
