/*
 * Runs a platformer on the XNA framework. While IsGamePaused is true, menus are updated and drawn;
 * otherwise a Level is played. Update first waits for a signed-in pad to press Start. It then
 * either feeds gameplay input to the Level, or turns menu input into menuselection, which
 * HandleMenus acts on by comparing curMenu with each menu instance. Progress lives in five static
 * per-world record arrays: LoadNextLevel turns them into a world/level file, and save slots
 * serialize them as XML. Storage callbacks only set static flags, which Update's countdown timers
 * later turn into menu changes or a level load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace Platformer1
{
    /// <summary>
    /// Only one instance drives the game. Most menu, save and trial state is held in fields shared
    /// by Update, HandleMenus, HandleInputGame and the static storage callbacks, so the order in
    /// which these set and clear flags matters.
    /// </summary>
    public class PlatformerGame : Microsoft.Xna.Framework.Game
    {
        

        const int TargetFrameRate = 60;
        /// <summary>
        /// The constructor requests these back buffer sizes, giving a 1280x720 (16:9) render target
        /// on which all menu item offsets are measured from the title-safe centre.
        /// </summary>
        const int BackBufferWidth = 1280;
        const int BackBufferHeight = 720;
        const Buttons ContinueButton = Buttons.A;

        // Resources for drawing.
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Arming flags for stick navigation: a move happens only while the flag is true, and it is
        /// cleared after the move. HandleInputMenu re-arms it when the stick direction is released,
        /// so each push of the stick moves the highlight once.
        /// </summary>
        bool menuUp = false;
        bool menuDown = false;
        menu pauseMenu;
        menu mainMenu;
        /// <summary>
        /// The menu that is updated and drawn whenever the game is paused. HandleMenus decides what
        /// a selection means by comparing this reference with each menu field. Because LoadAllMenus
        /// replaces every menu object, curMenu must be reassigned after each rebuild, or it keeps
        /// pointing at an old instance.
        /// </summary>
        menu curMenu;
        menu levelselect;
        menu helpmenu;
        menu savemenu;
        menu vibrationmenu;
        menu controllerracemenu;
        menu loadmenu;
        menu splashscreen;
        menu minigamesel;
        menu options;
        menu credits;
        /// <summary>
        /// True while a level was started from the level-select menu. LoadNextLevel then uses
        /// tempworldin/templevelin as set by that menu instead of deriving them from progress, and
        /// finishing or dying returns to levelselect rather than advancing.
        /// </summary>
        public bool selectingLevel = false;
        bool vibration = false;
        int menuselection;
        Texture2D savemenuBackground;
        Texture2D mainBackground;
        Texture2D pauseBackground;
        Texture2D levelselectBackground;
        Texture2D helpBackground;
        Texture2D vibrationmenuBackground;
        Texture2D controllerraceBackground;
        Texture2D creditsBackground;
        Texture2D loadmenuBackground;
        Texture2D splashBackground;
        Texture2D minigameselBackground; 
        Texture2D optionsBackground;
        Texture2D healthIcon;
        Song curgamesong;
        Song nextgamesong;
        /// <summary>
        /// Set when the final level's closing text is dismissed. It stops the pause menu from
        /// marking the main menu as resumable, and New Game clears it.
        /// </summary>
        bool thegameisbeat;


        /// <summary>
        /// Starting health for each new Level. New Game resets it to 3, the all-beans bonus in
        /// DrawHud raises it by one, and loading a slot replaces it with the saved value.
        /// </summary>
        private static int MaxHealth = 3;

        /// <summary>
        /// Labels for vibration mode l: index 0 drives only the left motor, 1 only the right, and 2
        /// both.
        /// </summary>
        private static string[] Motor = new string[] {"A!","B!","XTREME!"};
        /// <summary>
        /// Labels for race length p. Index 0 to 3 matches the 5, 10, 15 and 30 second values that
        /// HandleMenus and Update write into aTimer.
        /// </summary>
        private static string[] Racelength = new string[] { "5 Seconds", "10 Seconds", "15 Seconds","30 Seconds"};
        /// <summary>
        /// True while the splash screen waits for a player to press Start. Update only scans for
        /// sign-in while it is set, and menu move sounds stay silent while it is set.
        /// </summary>
        public static bool issplash = true;
        private static string[] musicsel = new string[] { "On", "Off" };
        private static string[] soundeffsel = new string[] { "On", "Off" };
        /// <summary>
        /// se and mu are on/off indexes into soundeffsel and musicsel, where 0 means on and 1 means
        /// off. They are static, so LoadAllMenus can rebuild the options labels and LoadNextLevel
        /// and Draw can reapply volumes from them.
        /// </summary>
        static int se = 0;
        static int mu = 0;
        /// <summary>
        /// Tells the options menu where Back leads. It is true when options was opened from the
        /// main menu. The pause menu sets it false and it is set back to true on leaving.
        /// </summary>
        public bool ToMain = true;
        /// <summary>
        /// Set by LoadGameCallBack after a slot's records are read. Update then calls LoadNextLevel
        /// once cTimer has run out, so the level load happens on the game loop instead of inside
        /// the storage callback.
        /// </summary>
        public static bool wait = false;
        /// <summary>
        /// Countdowns in seconds, decremented only on paused updates. cTimer gates the delayed
        /// level load after a slot is read. dTimer gates filling in the slot labels. eTimer delays
        /// several menu switches and is parked at a very large value when idle. fTimer delays D-pad
        /// moves, and gtimer delays leaving the splash screen.
        /// </summary>
        float cTimer = 0.1f;
        float dTimer = 0.05f;
        float eTimer = 50000.1f;
        float fTimer = 5f;
        float gtimer = 0.1f;
        /// <summary>
        /// Display labels for the level-select counters wo (0 to 4) and le (0 to 6). The wrap
        /// points in HandleMenus match these lengths.
        /// </summary>
        private static string[] worldsel = new string[] { "0","1","2","3","4" };
        private static string[] levelsel = new string[] { "0", "1", "2", "3", "4", "5", "6"};
        /// <summary>
        /// Marks which save slot the next SaveGame or LoadGame call should touch. The callbacks
        /// clear each flag they act on, so a slot is handled once per request.
        /// </summary>
        public static bool slot1=false, slot2=false, slot3=false;
        /// <summary>
        /// Each world's record array has LevelsPerWorld + 1 entries, which is 7 with indexes 0 to
        /// 6. Index LevelsPerWorld being non-zero marks the whole world as done in LoadNextLevel.
        /// </summary>
        int LevelsPerWorld = 6;
        public bool Istrial = true;

        Animation celebrateAnimation;
        Animation runAnimation;

        public static StorageDevice StorageDevice = null;

        // Global content.
        SpriteFont hudFont;
        SpriteFont levelTitleFont;

        Texture2D winOverlay;
        Texture2D loseOverlay;
        Texture2D diedOverlay;

        int tempworldin = 0;
        int templevelin = 0;

        /// <summary>
        /// Per-world completion records indexed by level. 0 means not finished, 1 means the exit
        /// was reached with beans left, and 2 means the exit was reached with all beans collected.
        /// These arrays are what save slots store and what LoadNextLevel reads to find the next
        /// level.
        /// </summary>
        public static int[] LevelRecordW0;
        public static int[] LevelRecordW1;
        public static int[] LevelRecordW2;
        public static int[] LevelRecordW3;
        public static int[] LevelRecordW4;

        public int NumChalLevel = 0;
        /// <summary>
        /// Counts levels finished with every bean collected since the last health bonus. DrawHud
        /// raises MaxHealth when it reaches 4 and then resets it.
        /// </summary>
        int NumAllGemsCol = 0;

        /// <summary>
        /// Number of consecutive missing level files seen by LoadNextLevel. It is reset to 0 only
        /// by a successful load.
        /// </summary>
        int LevelTryCount = 0;
        // Meta-level game state.

        Level level;
        /// <summary>
        /// Selects between the two main modes in Update and Draw. True means curMenu is active,
        /// false means the Level is updated and drawn.
        /// </summary>
        public bool IsGamePaused = true;
        /// <summary>
        /// Previous-frame button states. HandleInputGame compares them with the current state so
        /// that an action fires on the press, not on every frame the button is held.
        /// </summary>
        bool wasContinuePressed;
        bool waspausePressed;
        bool wasEnterPressed;
        bool wasStopPressed;
        /// <summary>
        /// One-shot guards for the health bonus in DrawHud, which runs every frame. LoadNextLevel
        /// clears both, so each finished level can add to NumAllGemsCol or MaxHealth at most once.
        /// </summary>
        bool AddtoAllGemsCol = false;
        bool AddtoMaxHealth = false;
        bool IntroText = false;
        public string filename;
        /// <summary>
        /// Massager strength, 1 to 5. The motors get k / 5, for example k = 3 gives 0.6.
        /// </summary>
        public int k = 5;
        public bool LoadRequested = false;
        /// <summary>
        /// Massager mode index into Motor: 0 left, 1 right, 2 both.
        /// </summary>
        public int l = 0;

        
        /// <summary>
        /// Motor strengths last sent to GamePad.SetVibration for the massager, each in 0 to 1 as
        /// speed / 5.
        /// </summary>
        float leftmotorspd = 0;
        float rightmotorspd = 0;
        float speed;
        Song menumusic;
        Song gamemusic0;
        Song gamemusic1;
        Song gamemusic2;
        Song gamemusic3;
        Song gamemusic4;
        /// <summary>
        /// Set by LoadTimesCallBack to show whether each slot file exists. Update uses them to
        /// label the save and load menu items with a time or "No Save Data".
        /// </summary>
        public static bool timeslot1 = false;
        public static bool timeslot2 = false;
        public static bool timeslot3 = false;
        /// <summary>
        /// Steps of the slot-label hand-off. The callback sets waitbefore; when eTimer runs out,
        /// Update turns it into waittimemenu, and when dTimer runs out the labels are filled in.
        /// toload or tosave then picks which menu to open.
        /// </summary>
        public static bool waittimemenu = false;
        public static bool waitbefore = false;
        public static bool toload = false;
        public static bool tosave = false;
        /// <summary>
        /// Set when the marketplace is shown from the BUY item. Once eTimer expires, Update
        /// rechecks trial mode and rebuilds the menus so the trial-only items change.
        /// </summary>
        public static bool buyrequested = false;

        public DateTime savetime1;
        public DateTime savetime2;
        public DateTime savetime3;

       /// <summary>
       /// Seconds left in the controller race. When it passes zero with israce set, Update stops
       /// all pads and restarts the countdown for the chosen length.
       /// </summary>
       float aTimer;
       bool israce=false;
       public bool Bpressed = false;
       public bool goback = false;
       /// <summary>
       /// Race length index into Racelength, 0 to 3. Selecting the length item advances it and
       /// wraps from 3 to 0.
       /// </summary>
       public int p;
        


        //Sounds
        public SoundEffect SaveCompleted;
        public SoundEffect changeoption;
        public SoundEffect selectoption;


        /// <summary>
        /// Set by ReloadCurrentLevel so LoadNextLevel skips the intro text when restarting level 0.
        /// LoadNextLevel clears it after a successful load.
        /// </summary>
        bool IsReload = false;

        public List<string> lines = new List<string>();
        /// <summary>
        /// When true at the time LoadAllMenus runs, the main menu gets a leading "Resume Game"
        /// item. Every later main-menu index then shifts by one, and HandleMenus has a separate
        /// branch for that layout.
        /// </summary>
        public bool frompausemenu = false;
        /// <summary>
        /// Level-select cursor: world wo (0 to 4) and level le (0 to 6). LoadAllMenus reads them to
        /// rebuild the labels.
        /// </summary>
        public int wo = 0;
        public int le = 0;



        // Save states.
        public bool GameTimesLoad = false;
        public bool GameSaveRequested = false;
        public bool GameLoadRequested = false;
        /// <summary>
        /// Slot contents read by the storage callbacks. data is the record written by SaveGame; it
        /// is assigned from a slot only when that slot is loaded.
        /// </summary>
        public static SaveGameData dataslot1;
        public static SaveGameData dataslot2;
        public static SaveGameData dataslot3;
        public static SaveGameData data;
        public static SaveGameMaster timesave;

        /// <summary>
        /// Remembers that the load menu was opened from the pause menu, so its Back item returns
        /// there instead of to the main menu.
        /// </summary>
        bool pausetoload = false;
        /// <summary>
        /// Set when B leaves the massager or race menus. After eTimer runs out, Update returns to
        /// the bonus-features menu.
        /// </summary>
        bool massagertominigame = false;

        // controller gamer signing in variables
        bool dpadup = false;
        bool dpaddown = false;

        static private PlayerIndex index;
        /// <summary>
        /// Set when the load menu is opened from the pause menu, so B there returns to the pause
        /// menu.
        /// </summary>
        bool pauseBbutton = false;
        /// <summary>
        /// Set after sign-in. When gtimer (0.5 s) runs out, Update builds the menus and moves from
        /// the splash screen to the main menu.
        /// </summary>
        bool splashscrn = false;
        /// <summary>
        /// Set when Load is chosen from the resumable main menu in trial mode. The frompausemenu
        /// branch then skips its own LoadAllMenus call.
        /// </summary>
        bool dontreload = false;
        bool Endtrial = false;
        /// <summary>
        /// Becomes true once the pause menu has been used. Back paths then set frompausemenu before
        /// rebuilding, so the main menu keeps its "Resume Game" item.
        /// </summary>
        bool PutResIn = false;
        bool pausedonce = false;

        /// <summary>
        /// The pad that pressed Start on the splash screen. Gameplay input, menus,
        /// pause-on-disconnect and the massager all read this pad only.
        /// </summary>
        PlayerIndex controllingPlayer;
        SignedInGamer gamer;
        IAsyncResult result;
        /// <summary>
        /// Guest profiles cannot use the save and load choices; those branches check isGuest.
        /// </summary>
        bool isGuest = false;
        bool wasskippressed = false;


        /// <summary>
        /// Sets up the graphics device manager at 1280x720 and the gamer services component, which
        /// the Guide and SignedInGamer calls elsewhere need.
        /// </summary>
        public PlatformerGame()
        {
            
            Istrial = Guide.IsTrialMode;
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = BackBufferWidth;
            graphics.PreferredBackBufferHeight = BackBufferHeight;

            Components.Add(new GamerServicesComponent(this));
            Content.RootDirectory = "Content";

            // One tick is 100 ns, so 166666 ticks is about 16.67 ms, roughly 60 updates per
            // second. The timer countdowns rely on this step size.
            TargetElapsedTime = TimeSpan.FromTicks(166666);
            
            
            


        }


        /// <summary>
        /// Prepares empty progress, builds every menu, starts on the splash screen, and loads the
        /// fonts, overlays, sounds and songs that the rest of the class uses.
        /// </summary>
        protected override void LoadContent()
        {

            // Seven entries per world (indexes 0 to 6), all starting at 0, meaning nothing has
            // been finished.
            LevelRecordW0 = new int[LevelsPerWorld + 1];
            LevelRecordW1 = new int[LevelsPerWorld + 1];
            LevelRecordW2 = new int[LevelsPerWorld + 1];
            LevelRecordW3 = new int[LevelsPerWorld + 1];
            LevelRecordW4 = new int[LevelsPerWorld + 1];
            //setting each value of the array to 0
            for (int i = 0; i < (LevelsPerWorld + 1); i++)
            {
                LevelRecordW0[i] = 0;
                LevelRecordW1[i] = 0;
                LevelRecordW2[i] = 0;
                LevelRecordW3[i] = 0;
                LevelRecordW4[i] = 0;
            }

                // The menus must exist before the first Update, because the paused branch calls
                // curMenu.update and Draw calls curMenu.Draw.
                LoadAllMenus();
                curMenu = splashscreen;

            // Create sprite batch and load fonts.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            hudFont = Content.Load<SpriteFont>("Fonts/Hud");
            levelTitleFont = Content.Load<SpriteFont>("Fonts/LevelTitleHud");

            // Load Overlays
            winOverlay = Content.Load<Texture2D>("Overlays/you_win");
            loseOverlay = Content.Load<Texture2D>("Overlays/you_died");
            diedOverlay = Content.Load<Texture2D>("Overlays/you_died");
            healthIcon = Content.Load<Texture2D>("Overlays/HealthIcon");

            //Load Sounds
            SaveCompleted = Content.Load<SoundEffect>("Sounds/PlayerFall");
            changeoption = Content.Load<SoundEffect>("Sounds/sound88n");
            selectoption = Content.Load<SoundEffect>("Sounds/sound87");
            gamemusic0 = Content.Load<Song>("Sounds/World_0");
            gamemusic1 = Content.Load<Song>("Sounds/World_1");
            gamemusic2 = Content.Load<Song>("Sounds/World_2");
            gamemusic3 = Content.Load<Song>("Sounds/World_3");
            gamemusic4 = Content.Load<Song>("Sounds/World_4");
            menumusic = Content.Load<Song>("Sounds/MenuMusic");
            // curgamesong records what MediaPlayer is playing. LoadNextLevel compares it with the
            // next world's song to choose between resuming and restarting playback.
            curgamesong = menumusic;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(menumusic);

        }

        /// <summary>
        /// Each update has three stages. On the splash screen it looks for a signed-in player.
        /// During play it forwards input to the level and pauses on pad loss or an open Guide.
        /// While paused it runs menu input and the timer-driven hand-offs. The paused work is
        /// skipped entirely while the controlling pad is disconnected or the Guide is open.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            #region SIGN ON
            if (issplash)
            {

                // Scans pads One to Four. The first pad holding Start whose profile is signed in
                // to Live becomes controllingPlayer. A pad pressing Start without such a profile
                // opens the sign-in Guide instead.
                for (index = PlayerIndex.One; index <= PlayerIndex.Four; index += 1)
                {
                    GamePadState gamepadState = GamePad.GetState(index);
                    if (gamepadState.Buttons.Start == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        gamer = Gamer.SignedInGamers[index];
                        if (gamer != null && gamer.IsSignedInToLive)
                        {
                            controllingPlayer = index;
                            if (gamer.IsGuest) { isGuest = true; ; }
                            issplash = false;
                            // The splash screen stays for 0.5 s more; the gtimer check further
                            // down then switches to the main menu.
                            gtimer = 0.5f;
                            splashscrn = true;

                            break;
                        }
                        else
                        {
                            Guide.ShowSignIn(1, true);
                        }
                    }
                }
            }

            Istrial = Guide.IsTrialMode;
            if (!IsGamePaused)
            {
                GamePadState ss = GamePad.GetState(controllingPlayer);
                // Losing the controlling pad or opening the Guide mid-level forces the pause menu,
                // so play stops until the player returns.
                if (!ss.IsConnected || Guide.IsVisible)
                    {
                        curMenu = pauseMenu;
                        IsGamePaused = true;
                    }
                

                // Input is handled before level.Update, so a pause or restart chosen this frame
                // takes effect before the level advances.
                HandleInputGame();

                level.Update(gameTime);
            }
            else
            {
                GamePadState ss = GamePad.GetState(controllingPlayer);
                // Menu logic only runs with the controlling pad connected and no Guide on screen.
                // This also holds the timer chains below until the Guide closes.
                if (ss.IsConnected && !Guide.IsVisible){
                pausedonce = true;
                HandleInputMenu();
                HandleMenus();
                curMenu.update(gameTime);
                Istrial = Guide.IsTrialMode;
                // The race countdown only runs while paused, which covers the whole time the race
                // menu is shown.
                aTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;

                // At the end of a race interval all pads stop vibrating, and the countdown
                // restarts at the chosen length. For example, p = 2 gives 15 s.
                if (aTimer < 0.0f && israce == true)
                {
                    OnTimedEvent();
                    if (p == 0)
                    {aTimer = 5;}                    
                    if (p == 1)
                    {aTimer = 10;}
                    if (p == 2)
                    {aTimer = 15;}
                    if (p == 3)
                    {aTimer = 30;}
                }

                // cTimer starts at 0.1 s and is not reset in this class. After the first tenth of
                // a second of paused time, a wait set by LoadGameCallBack is handled on the next
                // paused update.
                cTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (cTimer < 0.0f && wait == true)
                {
                    wait = false;
                    LoadNextLevel();
                }

                // After dTimer runs out and waittimemenu is set, the first three save and load
                // items are relabelled with each slot's save time or "No Save Data". The requested
                // menu is then opened.
                dTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (dTimer < 0.0f && waittimemenu == true)
                {
                    waittimemenu = false;
                    if (timeslot1 == true)
                    {
                        savemenu.menuItems[0] = timesave.SaveTimeSlot1.ToString();
                        loadmenu.menuItems[0] = timesave.SaveTimeSlot1.ToString();
                    }
                    else if (timeslot1 == false)
                    {
                        savemenu.menuItems[0] = "No Save Data";
                        loadmenu.menuItems[0] = "No Save Data";
                    }
                    if (timeslot2 == true)
                    {
                        savemenu.menuItems[1] = timesave.SaveTimeSlot2.ToString();
                        loadmenu.menuItems[1] = timesave.SaveTimeSlot2.ToString();
                    }
                    else if (timeslot2 == false)
                    {
                        savemenu.menuItems[1] = "No Save Data";
                        loadmenu.menuItems[1] = "No Save Data";
                    }
                    if (timeslot3 == true)
                    {
                        savemenu.menuItems[2] = timesave.SaveTimeSlot3.ToString();
                        loadmenu.menuItems[2] = timesave.SaveTimeSlot3.ToString();
                    }
                    else if (timeslot3 == false)
                    {
                        savemenu.menuItems[2] = "No Save Data";
                        loadmenu.menuItems[2] = "No Save Data";
                    }
                    if (toload == true)
                    {
                        toload = false;
                        curMenu = loadmenu;
                    }
                    if (tosave == true)
                    {
                        tosave = false;
                        curMenu = savemenu;
                    }
                }

                // eTimer drives three hand-offs: the storage callback's waitbefore becomes
                // waittimemenu, a finished marketplace visit rebuilds the menus, and leaving a
                // bonus game returns to its selector.
                eTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (eTimer < 0.0f && waitbefore == true)
                {
                    waitbefore = false;
                    waittimemenu = true;
                }

                // After the marketplace, trial mode is read again. A full purchase keeps the main
                // menu resumable and clears Endtrial; otherwise resumability follows PutResIn.
                // eTimer is parked at 500000 s so this runs once per request.
                if (eTimer < 0.0f && buyrequested == true)
                {
                    eTimer = 500000.0f;
                    Istrial = Guide.IsTrialMode;
                    if (Istrial == false)
                    {
                        frompausemenu = true;
                         Endtrial=false;
                    }
                    else if (PutResIn == false)
                    {
                        frompausemenu = false;
                    }
                    else { frompausemenu = true; }

                    

                        // Rebuilding is needed because trial mode changes which items the main and
                        // pause menus contain.
                        LoadAllMenus();
                        menuselection = -1;
                         buyrequested = false;
                        curMenu = mainMenu;

                }
                if (eTimer < 0.0f && massagertominigame == true)
                {
                    eTimer = 500000.0f;
                    massagertominigame = false;
                    curMenu = minigamesel;
                }

                // Carries out a D-pad move that HandleInputMenu scheduled, once fTimer has run
                // down.
                fTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (fTimer < 0.0f && dpadup == true)
                {
                    if (issplash == false)
                    {
                        changeoption.Play();
                    }
                    dpadup = false;
                    menuUp = false;
                    curMenu.selectPrev();
                }

                if (fTimer < 0.0f && dpaddown == true)
                {
                    if (issplash == false)
                    {
                        changeoption.Play();
                    }
                    dpaddown = false;
                    menuDown = false;
                    curMenu.selectNext();
                }

                // Ends the splash screen: trial state is refreshed before LoadAllMenus so the main
                // menu shows the right Load and BUY items.
                gtimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (gtimer < 0.0f && splashscrn == true)
                {
                    splashscrn = false;

                    Istrial = Guide.IsTrialMode;
                    LoadAllMenus();
                    menuselection = -1;
                    curMenu = mainMenu;

                }

              if(Guide.IsVisible == true && buyrequested==true){
                  eTimer = 0.1f;
                  
                
              }
            }
                }
            
            base.Update(gameTime);
            #endregion
        }

        /// <summary>
        /// Acts on the current menu. First B-button back navigation, then the selection index set
        /// this frame by HandleInputMenu, compared against the item order that LoadAllMenus built.
        /// The checks are separate if statements run in order. A menu switched to by one branch can
        /// therefore also be matched by a later check in the same call.
        /// </summary>
        public void HandleMenus()
        {
            GamePadState ss = GamePad.GetState(controllingPlayer);

            // B is read as held, not as a fresh press, so these checks run on every paused update
            // while it is down.
            if (ss.IsButtonDown(Buttons.B))
            {
                if (curMenu == loadmenu && pauseBbutton == true)
                {
                    pauseBbutton = false;
                    curMenu = pauseMenu;
                }
                if (curMenu == loadmenu && pauseBbutton == false)
                {
                    if (PutResIn == true) { frompausemenu = true; }
                    LoadAllMenus();
                    curMenu = mainMenu;
                }
                if (curMenu == savemenu)
                {
                    curMenu = pauseMenu;
                }

                if (curMenu == levelselect)
                {
                    if (PutResIn == true) { frompausemenu = true; }
                    LoadAllMenus();
                    curMenu = mainMenu;
                }

                if (curMenu == minigamesel)
                {
                    if (PutResIn == true) { frompausemenu = true; }
                    LoadAllMenus();
                    menuselection = -1;
                    curMenu = mainMenu;
                }

                // Leaving a bonus game stops vibration first. The return to the bonus-features
                // menu happens later, through eTimer and massagertominigame.
                if (curMenu == controllerracemenu)
                {
                    GamePad.SetVibration(PlayerIndex.One, 0, 0);
                    GamePad.SetVibration(PlayerIndex.Two, 0, 0);
                    GamePad.SetVibration(PlayerIndex.Three, 0, 0);
                    GamePad.SetVibration(PlayerIndex.Four, 0, 0);
                    eTimer = 0.1f;
                    massagertominigame = true;
                }
                if (curMenu == vibrationmenu)
                {
                    GamePad.SetVibration(controllingPlayer, 0, 0);
                    eTimer = 0.1f;
                    massagertominigame = true;
                }
                if (curMenu == options && ToMain==true)
                {
                    if (PutResIn == true) { frompausemenu = true; }
                    LoadAllMenus();
                    curMenu = mainMenu;


                }



                if (curMenu == options && ToMain == false)
                {
                    ToMain = true;
                    curMenu = pauseMenu;
                }
            }


            // menuselection is -1 unless A or Enter was newly pressed this frame, so selections
            // below fire once per press.
            if (this.menuselection != -1)
            {
                if (curMenu == pauseMenu)
                {


                    // Any pause-menu choice marks the main menu as resumable, except after the
                    // game is beaten or the trial has ended.
                    PutResIn = true;
                    frompausemenu = true;
                    if (thegameisbeat == true || Endtrial == true)
                    { frompausemenu = false; }

                    // Pause-menu order from LoadAllMenus: 0 Resume, 1 Reset Level, 2 Save (or the
                    // trial placeholder), 3 Load (or the trial placeholder), 4 Options, 5 Main
                    // Menu.
                    if (menuselection == 0)
                    {
                        this.IsGamePaused = false;
                    }
                    if (menuselection == 1)
                    {
                        this.IsGamePaused = false;
                        ReloadCurrentLevel();
                        level.StartNewLife();

                    }
                    // Saving reads the slot times first. LoadTimes ends in the callback setting
                    // waitbefore; after eTimer and dTimer run out, Update labels the slots and
                    // opens savemenu because tosave is set.
                    if (menuselection == 2 && isGuest == false)
                    {
                        if (Istrial == true)
                        {
                            curMenu = pauseMenu;
                        }
                        else
                        {
                            eTimer = 0.05f;
                            dTimer = 0.05f;
                            tosave = true;
                            LoadTimes(controllingPlayer);

                        }

                    }
                    if (menuselection == 5)
                    {
                        menuselection = -1;
                        frompausemenu = true;
                       if (thegameisbeat == true || Endtrial == true)
                        { frompausemenu = false; }
                        LoadAllMenus();
                        curMenu = mainMenu;
                    }
                    // Same timed path as saving, but toload opens loadmenu, and pausetoload and
                    // pauseBbutton make its Back item and B button return here.
                    if (menuselection == 3 && isGuest == false)
                    {
                        if (Istrial == true)
                        {
                            curMenu = pauseMenu;
                        }
                        else
                        {
                            eTimer = 0.05f;
                            dTimer = 0.05f;
                            pauseBbutton = true;
                            pausetoload = true;
                            toload = true;
                            LoadTimes(controllingPlayer);
                        }
                    }
                    if (menuselection == 4)
                    {
                        ToMain = false;
                        curMenu = options;
                    }

                }
                else if (curMenu == mainMenu)
                {
                    // The main menu is reached both before any game and from the pause menu, so
                    // the game stays paused here until a choice starts or resumes play.
                    issplash = false;
                    IsGamePaused = true;
                    
                    // actually process the choice
                    selectingLevel = false;
                    // Layout without "Resume Game": 0 New Game, 1 Load (or the trial placeholder),
                    // 2 Bonus Features, 3 Options, 4 Exit, and in trial mode 5 BUY.
                    if (frompausemenu == false)
                    {
                        // New Game clears every world record, resets the beaten, trial-end and
                        // bonus counters, and restores MaxHealth to 3. LoadNextLevel then finds no
                        // finished worlds and loads world 0, level 0.
                        if (menuselection == 0)
                        {
                            menuselection = -1;
                            templevelin = 0;
                            tempworldin = 0;
                            issplash = false;
                            for (int i = 0; i < (LevelsPerWorld + 1); i++)
                            {
                                LevelRecordW0[i] = 0;
                                LevelRecordW1[i] = 0;
                                LevelRecordW2[i] = 0;
                                LevelRecordW3[i] = 0;
                                LevelRecordW4[i] = 0;
                            }
                            thegameisbeat = false;
                            Endtrial = false;
                            NumChalLevel = 0;
                            NumAllGemsCol = 0;
                            MaxHealth = 3;
                            LoadNextLevel();
                            this.IsGamePaused = false;

                        }
                        // Load is ignored for guests and in trial mode; otherwise it follows the
                        // timed LoadTimes path and opens loadmenu.
                        if (menuselection == 1 && isGuest == false && Istrial == false)
                        {
                            eTimer = 0.05f;
                            dTimer = 0.05f;

                            toload = true;
                            LoadTimes(controllingPlayer);
                        }
                        if (menuselection == 2)
                        {
                            menuselection = -1;
                            curMenu = minigamesel;
                        }
                        if (menuselection == 4)
                        {
                            this.Exit(); // kills game
                        }
                        if (menuselection == 3)
                        {
                            curMenu = options;
                        }

                        // BUY opens the marketplace only when the profile may purchase content. A
                        // profile without that privilege gets a relabelled item, and no profile at
                        // all gets the sign-in Guide.
                        if (menuselection == 5)
                        {
                            SignedInGamer changemarket = Gamer.SignedInGamers[controllingPlayer];

                            // Test if they have privilages to purchase on Xbox Live
                            if (changemarket != null && changemarket.Privileges.AllowPurchaseContent == true)
                            {
                                buyrequested = true;
                                Guide.ShowMarketplace(controllingPlayer);
                            }
                            else if(changemarket != null && changemarket.Privileges.AllowPurchaseContent == false
                                )
                            {


                                // Index 5 is the BUY item in the non-resumable layout, which only
                                // exists in trial mode.
                                mainMenu.menuItems[5] = "Not allowed to purchase.";

                            }
                            else
                            {
                                Guide.ShowSignIn(1, false);
                            }
                        }
                    }

                    // Layout with "Resume Game" first: 0 Resume, 1 New Game, 2 Load, 3 Bonus
                    // Features, 4 Options, 5 Exit, and 6 BUY in trial mode. The flag is cleared
                    // and the menus rebuilt before the choice is acted on.
                    if (frompausemenu == true)
                    {
                        frompausemenu = false;

                        // dontreload skips this rebuild after a trial-mode Load press has already
                        // rebuilt the menus with the resumable layout.
                        if (dontreload == false)
                        {
                            LoadAllMenus();
                        }


                        if (menuselection == 0)
                        {
                            this.IsGamePaused = false;
                        }
                        if (menuselection == 1)
                        {
                            templevelin = 0;
                            tempworldin = 0;
                            issplash = false;
                            for (int i = 0; i < (LevelsPerWorld + 1); i++)
                            {
                                LevelRecordW0[i] = 0;
                                LevelRecordW1[i] = 0;
                                LevelRecordW2[i] = 0;
                                LevelRecordW3[i] = 0;
                                LevelRecordW4[i] = 0;
                            }
                            thegameisbeat = false;
                            Endtrial = false;
                            NumChalLevel = 0;
                            NumAllGemsCol = 0;
                            MaxHealth = 3;
                            LoadNextLevel();
                            this.IsGamePaused = false;
                        }
                        
                        // For guests, and for the trial path below, Load rebuilds the resumable
                        // main menu and stays on it.
                        if (menuselection == 2)
                        {
                            if (isGuest == true)
                            { 
                                menuselection = -1;
                                frompausemenu = true;
                                LoadAllMenus();
                                curMenu = mainMenu; 
                            }
                            else if (isGuest == false)
                            {
                                // In trial mode Load keeps the player on the main menu. dontreload
                                // makes the next resumable selection skip its first rebuild.
                                if (Istrial == true)
                                {
                                    
                                  
                                        dontreload = true;
                                        frompausemenu = true;
                                        LoadAllMenus();
                                        curMenu = mainMenu;



                                   
                          
                                    //load button with trial should take you back a screen

                                }
                                if(Istrial == false)
                                {
                                    //move on and load
                                    eTimer = 0.05f;
                                    dTimer = 0.05f;


                                    toload = true;
                                    LoadTimes(controllingPlayer);
                                }
                            }
                        }
                        if (menuselection == 3)
                        {
                            menuselection = -1;
                            curMenu = minigamesel;
                        }
                        if (menuselection == 4)
                        {
                            curMenu = options;
                        }
                        if (menuselection == 5)
                        {
                            this.Exit(); // kills game
                        }


                        // In this layout BUY is index 6. Without the privilege, the menu is
                        // rebuilt still resumable before the message is written into that item.
                        if (menuselection == 6)
                        {
                            menuselection = -1;
                            SignedInGamer changemarket = Gamer.SignedInGamers[controllingPlayer];

                            if (changemarket != null && changemarket.Privileges.AllowPurchaseContent == true)
                            {
                                buyrequested = true;
                                Guide.ShowMarketplace(controllingPlayer);
                            }
                            else if (changemarket != null && changemarket.Privileges.AllowPurchaseContent == false
                                )
                            {


                                frompausemenu=true;
                                LoadAllMenus();
                                curMenu = mainMenu;

                                mainMenu.menuItems[6] = "Not allowed to purchase.";
                            }
                            else
                            {
                                Guide.ShowSignIn(1, false);
                            }
                        }
                    }
                }
                else if (curMenu == savemenu)
                {
                    // Choosing slot N marks that slot, labels both the save and load items with
                    // the current time, and copies the world records and MaxHealth into data
                    // before SaveGame writes it.
                    if (menuselection == 0)
                    {
                        slot1 = true;
                        loadmenu.menuItems[0] = DateTime.Now.ToString();
                        savemenu.menuItems[0] = DateTime.Now.ToString();
                        // These are the same arrays LoadNextLevel and HandleInputGame update, so
                        // the saved file reflects all progress up to this point.
                        data.World0 = LevelRecordW0;
                        data.World1 = LevelRecordW1;
                        data.World2 = LevelRecordW2;
                        data.World3 = LevelRecordW3;
                        data.World4 = LevelRecordW4;
                        data.SaveTime = DateTime.Now;
                        data.health = MaxHealth;
                        SaveGame();
                    }
                    if (menuselection == 1)
                    {
                        slot2 = true;
                        loadmenu.menuItems[1] = DateTime.Now.ToString();
                        savemenu.menuItems[1] = DateTime.Now.ToString();
                        data.World0 = LevelRecordW0;
                        data.World1 = LevelRecordW1;
                        data.World2 = LevelRecordW2;
                        data.World3 = LevelRecordW3;
                        data.World4 = LevelRecordW4;
                        data.SaveTime = DateTime.Now;
                        data.health = MaxHealth;
                        SaveGame();
                    }
                    if (menuselection == 2)
                    {
                        slot3 = true;
                        loadmenu.menuItems[2] = DateTime.Now.ToString();
                        savemenu.menuItems[2] = DateTime.Now.ToString();
                        data.World0 = LevelRecordW0;
                        data.World1 = LevelRecordW1;
                        data.World2 = LevelRecordW2;
                        data.World3 = LevelRecordW3;
                        data.World4 = LevelRecordW4;
                        data.SaveTime = DateTime.Now;
                        data.health = MaxHealth;
                        SaveGame();
                    }

                    if (menuselection == 3)
                    {
                        curMenu = pauseMenu;
                    }

                }

                else if (curMenu == loadmenu)
                {
                    // Choosing slot N marks that slot and calls LoadGame. The level itself starts
                    // later: the callback sets wait, and Update's cTimer check calls
                    // LoadNextLevel.
                    if (menuselection == 0)
                    {
                        slot1 = true;
                        LoadGame();
                    }
                    if (menuselection == 1)
                    {
                        slot2 = true;
                        LoadGame();
                    }
                    if (menuselection == 2)
                    {
                        slot3 = true;
                        LoadGame();

                    }
                    if (menuselection == 3)
                    {
                        // Back goes to the pause menu if this menu was opened from there,
                        // otherwise to a rebuilt main menu.
                        if (pausetoload)
                        {
                            pausetoload = false;
                            curMenu = pauseMenu;
                        }
                        else
                        {
                            if (PutResIn == true) { frompausemenu = true; }
                            LoadAllMenus();
                            curMenu = mainMenu;
                        }

                    }
                }
                if (curMenu == splashscreen)
                {


                }

                // Items 0 and 1 step the world (0 to 4) and level (0 to 6) counters and wrap to 0.
                // Item 2 starts the chosen level with selectingLevel set, so LoadNextLevel uses
                // tempworldin and templevelin as they are.
                if (curMenu == levelselect)
                {
                    if (menuselection == 0)
                    {
                        selectingLevel = true;
                        // Example: wo = 4, press gives 5, which wraps to 0, and the label shows
                        // "World: 0".
                        wo++;
                        if (wo == 5)
                        {
                            wo = 0;
                            levelselect.menuItems[0] = "World: " + worldsel[wo];
                            tempworldin = wo;
                        }
                        else
                        {
                            levelselect.menuItems[0] = "World: " + worldsel[wo];
                            tempworldin = wo;
                        }
                    }
                    if (menuselection == 1)
                    {
                        selectingLevel = true;
                        le++;
                        if (le == 7)
                        {
                            le = 0;
                            levelselect.menuItems[1] = "Level: " + levelsel[le];
                            templevelin = le;
                        }
                        else
                        {
                            levelselect.menuItems[1] = "Level: " + levelsel[le];
                            templevelin = le;
                        }
                    }
                    if (menuselection == 2)
                    {
                        selectingLevel = true;
                        tempworldin = wo;
                        templevelin = le;
                        LoadNextLevel();
                    }
                    if (menuselection == 3)
                    {
                        curMenu = mainMenu;
                    }

                }
                else if (curMenu == helpmenu)
                {
                    if (menuselection == 0)
                    {
                        curMenu = mainMenu;
                    }
                }
                else if (curMenu == vibrationmenu)
                {
                    // Item 0 lowers strength k by one and wraps from 1 back to 5. If the massager
                    // is running, the new strength is sent at once, spread over the motors by mode
                    // l.
                    if (menuselection == 0)
                    {
                        // Example: k = 2 with mode 2 gives k = 1, so both motors run at 1 / 5 =
                        // 0.2.
                        if (k > 1)
                        {
                            k--;
                        vibrationmenu.menuItems[0] = "Vibration Level: " + k;
                        speed = k;
                        if (vibration == true)
                            {
                                if (l == 0)
                                {
                                    leftmotorspd = speed / 5;
                                    rightmotorspd = 0;
                                }
                                if (l == 1)
                                {
                                    rightmotorspd = speed / 5;
                                    leftmotorspd = 0;
                                }
                                if (l == 2)
                                {
                                    leftmotorspd = speed / 5;
                                    rightmotorspd = speed / 5;
                                }


                                GamePad.SetVibration(controllingPlayer, leftmotorspd, rightmotorspd);
                            }
                        }
                        else
                        {
                            k = 5;
                            vibrationmenu.menuItems[0] = "Vibration Level: " + k;
                            speed = k;
                            if (vibration == true)
                            {
                                if (l == 0)
                                {
                                    leftmotorspd = speed / 5;
                                    rightmotorspd = 0;
                                }
                                if (l == 1)
                                {
                                    rightmotorspd = speed / 5;
                                    leftmotorspd = 0;
                                }
                                if (l == 2)
                                {
                                    leftmotorspd = speed / 5;
                                    rightmotorspd = speed / 5;
                                }

                                GamePad.SetVibration(controllingPlayer, leftmotorspd, rightmotorspd);
                            }
                        }
                    }

                    // Item 1 cycles mode l through 0, 1, 2. Stepping forward resends the motors
                    // only when the massager is running, while wrapping back to 0 sends left =
                    // speed / 5 and right = 0 straight away.
                    if (menuselection == 1)
                    {
                        if (l < 2)
                        {
                            l++;
                            vibrationmenu.menuItems[1] = "Mode: " + Motor[l];
                            if (vibration == true)
                            {
                                if (l == 0)
                                {
                                    leftmotorspd = speed / 5;
                                    rightmotorspd = 0;
                                }
                                if (l == 1)
                                {
                                    rightmotorspd = speed / 5;
                                    leftmotorspd = 0;
                                }
                                if (l == 2)
                                {
                                    leftmotorspd = speed / 5;
                                    rightmotorspd = speed / 5;
                                }

                                GamePad.SetVibration(controllingPlayer, leftmotorspd, rightmotorspd);
                            }
                        }
                        else
                        {
                            l = 0;
                            vibrationmenu.menuItems[1] = "Mode: " + Motor[l];
                            leftmotorspd = speed / 5;
                            rightmotorspd = 0;
                            GamePad.SetVibration(controllingPlayer, leftmotorspd, rightmotorspd);
                        }
                    }

                    // Start syncs speed with k, sets the motors for the current mode, and marks
                    // the massager as running so that later changes apply live.
                    if (menuselection == 2)
                    {

                        if (speed != k)
                        {
                            speed = k;
                        }
                                if (l == 0)
                                {
                                    leftmotorspd = speed / 5;
                                    rightmotorspd = 0;
                                }
                                if (l == 1)
                                {
                                    rightmotorspd = speed / 5;
                                    leftmotorspd = 0;
                                }
                                if (l == 2)
                                {
                                    leftmotorspd = speed / 5;
                                    rightmotorspd = speed / 5;
                                }

                                GamePad.SetVibration(controllingPlayer, leftmotorspd, rightmotorspd);
                        
                        vibration = true;
                        
                       
                    }

                    // Back stops the motors, clears the running flag and returns to the
                    // bonus-features menu.
                    if (menuselection == 3)
                    {
                        vibration = false;
                        leftmotorspd = 0;
                        rightmotorspd = 0;
                        GamePad.SetVibration(controllingPlayer, leftmotorspd, rightmotorspd);

                        menuselection = -1;
                        curMenu = minigamesel;

                    }
                }
                else if(curMenu == controllerracemenu)
                {

                    // Item 0 advances the race length p (wrapping after 3 to 0) and preloads
                    // aTimer with that length in seconds.
                    if (menuselection == 0)
                    {
                        if (p < 3)
                        {
                            p++;
                            controllerracemenu.menuItems[0] = "Race Length: " + Racelength[p];
                            if (p == 0)
                            {
                                aTimer = 5.0f;
                            }
                            if (p == 1)
                            {
                                aTimer = 10.0f;
                            }
                            if (p == 2)
                            { aTimer = 15.0f; }
                            if (p == 3)
                            { aTimer = 30.0f; }
                        }

                        else
                        {
                            p = 0;
                            controllerracemenu.menuItems[0] = "Race Length: " + Racelength[p];
                            aTimer = 5.0f;
                        }
                    }
                    // RACE! starts full vibration on all four pads. Update stops them when aTimer
                    // runs out. Example: p = 1 gives a 10 s countdown.
                    if (menuselection == 1)
                    {
                        israce = true;
                        aTimer = p == 0 ? 5 : p == 1 ? 10 : p == 2 ? 15 : 30;

                        GamePad.SetVibration(PlayerIndex.One, 1, 1);
                            GamePad.SetVibration(PlayerIndex.Two, 1, 1);
                            GamePad.SetVibration(PlayerIndex.Three, 1, 1);
                            GamePad.SetVibration(PlayerIndex.Four, 1, 1);
                    }
                    if (menuselection == 2)
                    {
                        israce = false;

                        GamePad.SetVibration(PlayerIndex.One, 0, 0);
                        GamePad.SetVibration(PlayerIndex.Two, 0, 0);
                        GamePad.SetVibration(PlayerIndex.Three, 0, 0);
                        GamePad.SetVibration(PlayerIndex.Four, 0, 0);

                        menuselection = -1;
                        curMenu = minigamesel;
                        

                    }


                }
                // Bonus-features menu: 0 massager, 1 controller race, 2 back to the main menu,
                // kept resumable if the pause menu was used.
                if (curMenu == minigamesel)
                {
                    // goback is a public flag; when set, this menu returns to the main menu on the
                    // next selection pass.
                    if (goback == true) { goback = false; curMenu = (mainMenu); }
                    if (menuselection == 0)
                    {
                        curMenu = vibrationmenu;
                       
                    }
                    if (menuselection == 1)
                    {
                        curMenu = controllerracemenu;
                      
                    }
                    if (menuselection == 2)
                    {
                        if (PutResIn == true) { frompausemenu = true; }
                        LoadAllMenus();
                        curMenu = mainMenu;
                    }

                }
                // Items 0 and 1 toggle music and sound effects between on (index 0) and off (index
                // 1), wrapping at 2. Draw sets music to 0.75 in play and 0.5 in menus whenever it
                // is on, so the 1.0 set here lasts until the next frame.
                if (curMenu == options)
                {
                    if (menuselection == 0)
                    {
                        // Example: mu = 1 (off), press gives 2, which wraps to 0, so the label
                        // reads "Music: On".
                        mu++;
                        if (mu == 2)
                        {
                            mu = 0;
                            options.menuItems[0] = "Music: " + musicsel[mu];
                            MediaPlayer.Volume = 1.0f;
                        }
                        else if (mu == 0)
                        {
                            options.menuItems[0] = "Music: " + musicsel[mu];
                            MediaPlayer.Volume = 1.0f;
                        }
                        else if (mu == 1)
                        {
                            options.menuItems[0] = "Music: " + musicsel[mu];
                            MediaPlayer.Volume = 0f;
                        }

                    }
                    if (menuselection == 1)
                    {
                        se++;
                        if (se == 2)
                        {
                            se = 0;
                            options.menuItems[1] = "Sound Effects: " + soundeffsel[se];
                            SoundEffect.MasterVolume = 1.0f;
                        }
                        if (se == 0)
                        {
                            options.menuItems[1] = "Sound Effects: " + soundeffsel[se];
                            SoundEffect.MasterVolume = 1.0f;
                        }
                        if (se == 1)
                        {
                            options.menuItems[1] = "Sound Effects: " + soundeffsel[se];
                            SoundEffect.MasterVolume = 0f;
                        }

                    }
                    // Back follows ToMain: to a rebuilt main menu, or to the pause menu if options
                    // was opened from there.
                    if (menuselection == 2)
                    {
                        if (ToMain == true)
                        {
                            if (PutResIn == true) { frompausemenu = true; }
                            LoadAllMenus();
                            curMenu = mainMenu;
                        }
                        else
                        {
                            ToMain = true;
                            curMenu = pauseMenu;
                        }
                    }
                }
                // The credits menu has one hidden item, so any A press selects index 0 and returns
                // to the main menu.
                if (curMenu == credits)
                {
                    if (menuselection == 0)
                    {
                        curMenu = mainMenu;
                    }
                }


            }

        }

        /// <summary>
        /// Handles input during play. A continues past intro or end text, restarts after death, or
        /// moves on after the level timer reaches zero. Start or P toggles the pause menu. Each
        /// action fires on the press edge, tracked by the was* fields updated at the end.
        /// </summary>
        private void HandleInputGame()
        {
            // Get the current keyboard and gamepad states.
            KeyboardState keyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(controllingPlayer);

            // Supported pause keys.
            bool pausePressed =
                keyboardState.IsKeyDown(Keys.P) ||
                gamePadState.IsButtonDown(Buttons.Start);

            // Supported continue keys.
            bool continuePressed =
                keyboardState.IsKeyDown(Keys.Space)
                || gamePadState.IsButtonDown(Buttons.A);

            // Supported stop button.
            bool stopPressed =
                gamePadState.IsButtonDown(Buttons.Y);

            // Supported Jump Button
            bool Jumped =
                gamePadState.IsButtonDown(Buttons.X);

            // Endtrial mirrors the level's end-of-trial state each frame; the pause-menu and
            // purchase code read it.
            if (level.EndOfTrial == true){
                Endtrial = true;
            }else if (level.EndOfTrial == false)
            {
                Endtrial = false;
            }

            // Perform the appropriate action to advance the game and
            // to get the player back to playing.

            if (!wasContinuePressed) // If you HAVE NOT already pushed a key to get to the next message
            {
              if (continuePressed) //if the key IS being pressed now then... 
              {
                  // While text is up, A dismisses it. The final level's text leads to the credits,
                  // the trial's end leads back to the main menu with menu music, and anything else
                  // just hides the intro.
                  if (level.IntroTxt == true)
                  {
                      if (level.GameisOver == true)
                      {
                          thegameisbeat = true;
                          IsGamePaused = true;
                          curMenu = credits;
                          MediaPlayer.Play(menumusic);
                          level.IntroTxt = false;

                      }
                      else if (level.EndOfTrial == true)
                      {
                        
                          // Ending the trial sends the player to the main menu; the pause menu
                          // will not mark it resumable because Endtrial is set.
                          IsGamePaused = true;
                          curMenu = mainMenu;
                          MediaPlayer.Play(menumusic);
                          level.IntroTxt = false;
                        
                        
                         

                          
                      }
                      else
                      {

                          level.IntroTxt = false;
                      }
                  }
                  else if (!level.Player.IsAlive) // If the player is dead...
                  {
                      // They died - try again?
                      if (selectingLevel == true)
                      {
                            // Dying in a level started from level select returns to that menu
                            // instead of restarting.
                            IsGamePaused = true;
                            selectingLevel = false;
                            curMenu = levelselect;
                      }
                      else
                      {
                          ReloadCurrentLevel();
                          level.StartNewLife();
                      }
                  }
                  else if (level.TimeRemaining == TimeSpan.Zero) // else if they've beaten the level.. 
                  {
                      // A level ends when TimeRemaining is zero. Reaching the exit records it as
                      // completed, and running out of time without it replays the level.
                      if (level.ReachedExit)
                      {
                          // Example: finishing world 2, level 3 with no beans left sets
                          // LevelRecordW2[3] = 2; with beans left it would be 1.
                          if (level.gems.Count == 0)
                          {
                              if (tempworldin == 0)
                              {
                                  LevelRecordW0[templevelin] = 2;
                              }
                              else if (tempworldin == 1)
                              {
                                  LevelRecordW1[templevelin] = 2;
                              }
                              else if (tempworldin == 2)
                              {
                                  LevelRecordW2[templevelin] = 2;
                              }
                              else if (tempworldin == 3)
                              {
                                  LevelRecordW3[templevelin] = 2;
                              }
                              else if (tempworldin == 4)
                              {
                                  LevelRecordW4[templevelin] = 2;
                              }
                          }
                          else
                          {
                              if (tempworldin == 0)
                              {
                                  LevelRecordW0[templevelin] = 1;
                              }
                              else if (tempworldin == 1)
                              {
                                  LevelRecordW1[templevelin] = 1;
                              }
                              else if (tempworldin == 2)
                              {
                                  LevelRecordW2[templevelin] = 1;
                              }
                              else if (tempworldin == 3)
                              {
                                  LevelRecordW3[templevelin] = 1;
                              }
                              else if (tempworldin == 4)
                              {
                                  LevelRecordW4[templevelin] = 1;
                              }
                          }
                          // A selected level returns to level select. Otherwise LoadNextLevel
                          // works out the next level from the updated records.
                          if (selectingLevel == true)
                          {
                              selectingLevel = false;
                              IsGamePaused = true;
                              curMenu = levelselect;
                          }
                          else
                          {
                              LoadNextLevel();
                          }
                      }
                      else if (selectingLevel == true)
                      {
                          IsGamePaused = true;
                          selectingLevel = false;
                          curMenu = levelselect;
                      }
                      else
                      {
                          // Time ran out without reaching the exit, so the same level is loaded
                          // again.
                          ReloadCurrentLevel();
                      }
                  }
              }
            }

            if (!waspausePressed) // if you have NOT already pushed the pause key then... 
            {
                if (pausePressed) // if the pause key IS being pressed then...
                {
                    // A new Start or P press during play opens the pause menu. HandleMenus resumes
                    // play from there.
                    if (!IsGamePaused)
                    {
                        IsGamePaused = true;
                        curMenu = pauseMenu;
                    }
                    else
                    {
                        IsGamePaused = false;
                    }
                }
            }

            // Storing this frame's states makes the next frame's checks fire only on a new press.
            wasStopPressed = stopPressed;
            waspausePressed = pausePressed;
            wasContinuePressed = continuePressed;
            wasskippressed = Jumped;
        }

        /// <summary>
        /// Turns menu input into a single action per frame. The stick or Down key moves the
        /// highlight once per push. The D-pad schedules a delayed move through fTimer. A new A or
        /// Enter press copies the highlighted index into menuselection for HandleMenus.
        /// </summary>
        public void HandleInputMenu()
        {
            KeyboardState state = Keyboard.GetState();
            GamePadState ss = GamePad.GetState(controllingPlayer);

            bool enterPressed = state.IsKeyDown(Keys.Enter) ||
                      ss.IsButtonDown(Buttons.A);
            // Cleared every frame, so HandleMenus sees a selection only on the frame of the press.
            menuselection = -1;
            // The up checks form one else-if chain: a stick move, a D-pad move or a selection wins
            // over re-arming. Holding up on the stick therefore also blocks a selection on the
            // same frame.
            if (ss.IsButtonDown(Buttons.LeftThumbstickUp) && menuUp == true)
            {
                if (issplash == false)
                {
                    changeoption.Play();
                }
                curMenu.selectPrev();
                menuUp = false;
                
            }
            else if (ss.IsButtonDown(Buttons.DPadUp) && menuUp == true)
            {
                // The D-pad move is not made here. Update performs it once fTimer runs out, and a
                // held D-pad keeps pushing fTimer back to 0.03 s.
                fTimer = 0.03f;
                dpadup = true;
            }
            else if (wasEnterPressed == false && enterPressed != false)
            {
                // The select sound stays silent on the splash screen, like the move sounds.
                if (issplash == false)
                {
                    selectoption.Play();
                }
                menuselection = curMenu.curMenuItem;
            }
            else if (ss.IsButtonUp(Buttons.LeftThumbstickUp))
            {
                // Re-arms stick-up only after the stick leaves the up position, which stops a held
                // stick from scrolling every frame.
                menuUp = true;

            }

            // Down movement has its own chain, so up and down can be handled in the same frame.
            // The Down key also counts here, but the D-pad path has no key equivalent.
            if ((ss.IsButtonDown(Buttons.LeftThumbstickDown) || state.IsKeyDown(Keys.Down)) && menuDown == true)
            {
                    if (issplash == false)
                    {
                        changeoption.Play();
                    }
                curMenu.selectNext();
                menuDown = false;
            }
            else if (ss.IsButtonDown(Buttons.DPadDown) && menuDown == true)
            {
                fTimer = 0.03f;
                dpaddown = true;
            }
            else if (ss.IsButtonUp(Buttons.LeftThumbstickDown) && state.IsKeyUp(Keys.Down))
            {
                menuDown = true;

            }

            // Remembers the confirm state so the next frame's check sees only a new press.
            wasEnterPressed = enterPressed;
        }

        /// <summary>
        /// Works out which level file to load, builds a Level from it with the current MaxHealth,
        /// and switches music to that world's song. If the file does not exist it tries again, and
        /// after three misses in a row it returns to the main menu with menu music.
        /// </summary>
        private void LoadNextLevel()
        {
            AddtoAllGemsCol = false;
            AddtoMaxHealth = false;
            string levelPath;
            bool levelexists = false;
            // Without level select, the target comes from progress. tempworldin counts worlds
            // whose last record entry is set. templevelin counts the set entries in that world's
            // record.
            if (!selectingLevel)
            {
                selectingLevel = false;

                tempworldin = 0;
                templevelin = 0;

                // Example: W0 fully finished and W1 with entries 0 to 2 set gives tempworldin = 1
                // and templevelin = 3, which is file "Levels/1_3.txt".
                if (LevelRecordW0[LevelsPerWorld] != 0)
                {
                    tempworldin++;
                }
                if (LevelRecordW1[LevelsPerWorld] != 0)
                {
                    tempworldin++;
                }
                if (LevelRecordW2[LevelsPerWorld] != 0)
                {
                    tempworldin++;
                }
                if (LevelRecordW3[LevelsPerWorld] != 0)
                {
                    tempworldin++;
                }
                if (LevelRecordW4[LevelsPerWorld] != 0)
                {
                    tempworldin++;
                }

                // Counting non-zero entries assumes a world's levels are finished in order from
                // index 0, so the count equals the next unfinished index.
                if (tempworldin == 0)
                {
                    for (int i = 0; i <= LevelsPerWorld; i++)
                    {
                        if (LevelRecordW0[i] != 0)
                        {
                            templevelin++;
                        }
                    }
                }
                else if (tempworldin == 1)
                {
                    for (int i = 0; i <= LevelsPerWorld; i++)
                    {
                        if (LevelRecordW1[i] != 0)
                        {
                            templevelin++;
                        }
                    }
                }
                else if (tempworldin == 2)
                {
                    for (int i = 0; i <= LevelsPerWorld; i++)
                    {
                        if (LevelRecordW2[i] != 0)
                        {
                            templevelin++;
                        }
                    }
                }
                else if (tempworldin == 3)
                {
                    for (int i = 0; i <= LevelsPerWorld; i++)
                    {
                        if (LevelRecordW3[i] != 0)
                        {
                            templevelin++;
                        }
                    }
                }
                else if (tempworldin == 4)
                {
                    for (int i = 0; i <= LevelsPerWorld; i++)
                    {
                        if (LevelRecordW4[i] != 0)
                        {
                            templevelin++;
                        }
                    }
                }

            }
            // Level files are named world_level, for example "Levels/0_0.txt". They are read from
            // the title's install location under Content, not through the content pipeline.
            levelPath = string.Format("Levels/{0}_{1}.txt", tempworldin, templevelin);
            levelPath = System.IO.Path.Combine(StorageContainer.TitleLocation, "Content/" + levelPath);

            if (System.IO.File.Exists(levelPath))
            {
                levelexists = true;
            }
            else
                levelexists = false;

            
            if (levelexists == true)
            {
                // A found file resets the retry count, and the old level is disposed before the
                // new one loads its content.
                LevelTryCount = 0;
                // Unloads the content for the current level before loading the next one.
                if (level != null)
                {
                    level.Dispose();
                }
                // Intro text shows only on a world's first level, and not when the player
                // restarted it.
                if (templevelin == 0 && IsReload == false)
                {

                    IntroText = true;
                }
                else
                {
                    IntroText = false;
                }

                // The reload flag is consumed here, so only the load that ReloadCurrentLevel
                // started skips the intro.
                IsReload = false;
                // Load the level.
                level = new Level(Services, levelPath, IntroText, MaxHealth, tempworldin, controllingPlayer);
                // Each world 0 to 4 has its own song; any other world number falls back to menu
                // music.
                if(tempworldin==0)
                {
                    nextgamesong = gamemusic0;
                }
                else if (tempworldin == 1)
                {
                    nextgamesong = gamemusic1;
                }
                else if (tempworldin == 2)
                {
                    nextgamesong = gamemusic2;
                }
                else if (tempworldin == 3)
                {
                    nextgamesong = gamemusic3;
                }
                else if (tempworldin == 4)
                {
                    nextgamesong = gamemusic4;
                }
                else
                {
                    nextgamesong =menumusic;
                }
                // Moving within the same world keeps the current song going instead of restarting
                // it.
                if (Object.ReferenceEquals(nextgamesong, curgamesong))
                {
                    MediaPlayer.Resume();
                }
                else
                {
                    MediaPlayer.Play(nextgamesong);
                }
                curgamesong = nextgamesong;
                // Reapplies the music and sound settings after playback changes; Draw then sets
                // the in-game music volume on the next frame.
                if (mu == 0)
                {
                    MediaPlayer.Volume = 1f;
                }
                else if (mu == 1)
                {
                    MediaPlayer.Volume = 0f;
                }
                if (se == 0)
                {
                    SoundEffect.MasterVolume = 1;
                }
                else if (se == 1)
                {
                    SoundEffect.MasterVolume = 0;
                }
                IsGamePaused = false;
            }
            else
            {
                // The retry loads the same path again. On the third miss the game goes back to the
                // paused main menu, with music and sound settings reapplied.
                LevelTryCount++;
                if (LevelTryCount < 3)
                    {
                        LoadNextLevel();
                    }
                else
                {

                    MediaPlayer.Play(menumusic);
                    if (mu == 0)
                    {
                        MediaPlayer.Volume = 1f;
                    }
                    else if (mu == 1)
                    {
                        MediaPlayer.Volume = 0f;
                    }
                    if (se == 0)
                    {
                        SoundEffect.MasterVolume = 1;
                    }
                    else if (se == 1)
                    {
                        SoundEffect.MasterVolume = 0;
                    }
                    IsGamePaused = true;
                    curMenu = mainMenu;
                }
                
            }


        }



        /// <summary>
        /// Restarting is a LoadNextLevel call with IsReload set: the same tempworldin and
        /// templevelin are loaded and the intro is skipped.
        /// </summary>
        private void ReloadCurrentLevel()
        {
            IsReload = true;
            LoadNextLevel();
        }


        /// <summary>
        /// Clears the screen, then draws either the level plus HUD or the current menu. Music
        /// volume is set here every frame, so being in a menu or in play decides the volume.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.AntiqueWhite);

            if (!IsGamePaused)
            {
                level.Draw(gameTime, spriteBatch);
                if (level.IntroTxt != true)
                {
                    DrawHud();
                }
                // Music at 0.75 during play, or silent when turned off in options.
                if (mu == 0)
                {
                    MediaPlayer.Volume = 0.75f;
                }
                else if (mu == 1)
                {
                    MediaPlayer.Volume = 0f;
                }
            }
            else
            {
                curMenu.Draw(spriteBatch);
                // Music drops to 0.5 while any menu is up, including the pause menu.
                if (mu == 0)
                {
                    MediaPlayer.Volume = 0.50f;
                }
                else if (mu == 1)
                {
                    MediaPlayer.Volume = 0f;
                }
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws the bean counter and health icon in the title-safe area and an overlay for win,
        /// timeout or death. It also hands out the health bonus, so the bonus is only counted while
        /// the HUD is drawn, that is during play with no intro text.
        /// </summary>
        private void DrawHud()
        {
            spriteBatch.Begin();

            Rectangle titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;
            Vector2 hudLocation = new Vector2(titleSafeArea.X, titleSafeArea.Y);
            Vector2 center = new Vector2(titleSafeArea.X + titleSafeArea.Width / 2.0f,
                titleSafeArea.Y + titleSafeArea.Height / 2.0f);

            // Measure the time string to place the HUD lines below it.
            string timeString = "TIME: " + level.TimeRemaining.Minutes.ToString("00") +
                ":" + level.TimeRemaining.Seconds.ToString("00");
            // The time string is measured only for its height; the bean count and health icon are
            // placed 1.1 line heights below the top of the safe area.
            float timeHeight = hudFont.MeasureString(timeString).Y;

            Color GemColor = Color.Red;

            // change the color of the number of gems if the player has
            // gotten 5 gems to show that they deserve more health
            // also, by collecting all the gems, the gem color will turn even brighter
            if (level.Player.NumOfGemCol > 4)
            {
                // Five or more beans collected turns the count green. None left turns it sky blue,
                // which overrides green.
                GemColor = Color.LightGreen;
            }
            // With gems.Count at 0 every bean in the level has been collected; HandleInputGame
            // uses the same test to record a level as 2.
            if (level.gems.Count == 0)
            {
                GemColor = Color.SkyBlue;
            } 
            // On the last level the bean counter, like the win overlay further down, is not drawn.
            if (!level.thelastlevel)
            {
            DrawShadowedString(hudFont, "Jelly Beans Left: "
                + level.gems.Count.ToString(), hudLocation +
                new Vector2(0.0f, timeHeight * 1.1f), GemColor);
            }

            // Draw Health Icon
            Color healthColor = new Color(1.0f - (float)level.Player.Health / level.Player.MaxHealth, 0.0f, (float)level.Player.Health / level.Player.MaxHealth);

            // Blink health icon when low health
            if (level.Player.Health == 1)
            {
                // At 1 health the icon hides when the millisecond part of TimeRemaining, taken
                // modulo 800, is above 600. That covers 601 to 799 ms of each second, about a
                // fifth of the time.
                float messageBlink = ((float)level.TimeRemaining.Milliseconds);
                messageBlink %= 800;

                if (messageBlink > 600)
                {
                    healthColor = new Color(1f, 1f, 1f, 0f);
                }
            }
            else if (level.Player.Health == 0)
            {
                // At 0 health, modulo 200 above 100 hides the icon in five windows per second (101
                // to 199 ms, 301 to 399 ms, and so on), for a faster blink.
                float messageBlink = ((float)level.TimeRemaining.Milliseconds);
                messageBlink %= 200;

                if (messageBlink > 100)
                {
                    healthColor = new Color(1f, 1f, 1f, 0f);
                }
            }
            // healthColor runs from blue at full health to red at none. Example: Health 2 of
            // MaxHealth 4 gives red 0.5 and blue 0.5. The icon sits at the right edge of the safe
            // area.
            spriteBatch.Draw(healthIcon, new Vector2(titleSafeArea.X + titleSafeArea.Width - healthIcon.Width, timeHeight * 1.1f), healthColor);

            // Determine the status overlay message to show.
            Texture2D status = null;
            // TimeRemaining at zero means the level ended: the win overlay if the exit was
            // reached, otherwise the timeout overlay. The death overlay shows only while time
            // remains.
            if (level.TimeRemaining == TimeSpan.Zero)
            {
                if (level.ReachedExit)
                {
                    // Example: after four all-bean levels NumAllGemsCol is 4. The next exit
                    // reached, with or without all beans, raises MaxHealth from 3 to 4 and resets
                    // the count to 0. Through the else, that level's own beans are not counted.
                    if (NumAllGemsCol == 4)
                    {
                        if (AddtoMaxHealth == false)
                        {
                            AddtoMaxHealth = true;
                            NumAllGemsCol = 0;
                            MaxHealth = MaxHealth + 1;
                        }
                    }
                    else if ((level.gems.Count == 0) && (AddtoAllGemsCol == false))
                    {
                        AddtoAllGemsCol = true;
                        NumAllGemsCol++;
                    }

                    if (!level.thelastlevel)
                    {
                    status = winOverlay;
                    }
                }
                else
                {
                    status = loseOverlay;

                }
            }
            else if (!level.Player.IsAlive)
            {
                status = diedOverlay;
            }


            if (status != null)
            {
                // Draw status message.
                Vector2 statusSize = new Vector2(status.Width, status.Height);
                // The overlay is centred by moving its top-left corner back by half its size from
                // the safe-area centre.
                spriteBatch.Draw(status, center - statusSize / 2, Color.White);
            }

            spriteBatch.End();
        }


        /// <summary>
        /// A black copy offset 2 pixels right and down is drawn first, so the coloured text appears
        /// to cast a shadow.
        /// </summary>
        private void DrawShadowedString(SpriteFont font, string value, Vector2 position, Color color)
        {
            spriteBatch.DrawString(font, value, position + new Vector2(2.0f, 2.0f), Color.Black);
            spriteBatch.DrawString(font, value, position, color);
        }

        /// <summary>
        /// Reads the save time of each slot so the save and load menus can be labelled. A connected
        /// storage device already picked is reused directly; otherwise the device selector is shown
        /// for the given player, and its completion calls the same callback.
        /// </summary>
        private static void LoadTimes(PlayerIndex CPlayer)
        {
            //checks if player has already selected a connected storage device

            if (StorageDevice != null && StorageDevice.IsConnected)
            {
                // Passing null makes the callback skip EndShowStorageDeviceSelector and use the
                // stored device.
                LoadTimesCallBack(null);
            }
            else
            {
                //shows the storage device selector
                Guide.BeginShowStorageDeviceSelector(CPlayer, LoadTimesCallBack, null);
            }
        }

        /// <summary>
        /// Runs either directly or when the device selector completes. It stores the chosen device,
        /// opens the game's container, and for each slot file that exists reads it to record its
        /// save time and set the timeslot flag. It finally sets waitbefore, which Update turns into
        /// the relabelled menu.
        /// </summary>
        private static void LoadTimesCallBack(IAsyncResult result)
        {
            //takes the selected device once the selector has completed
            if (result != null && result.IsCompleted)
            {
                // Remembering the device means later save and load calls skip the selector while
                // it stays connected.
                StorageDevice = Guide.EndShowStorageDeviceSelector(result);
            }

            //if storage device is connected then loads the save times
            if (StorageDevice != null && StorageDevice.IsConnected)
            {
                // Any exception in the container block is caught with nothing done. waitbefore
                // then stays false, and the timed menu switch does not happen.
                try
                {
                    //wraps the serialization in a using block to releae all resources
                    using (StorageContainer container = StorageDevice.OpenContainer("Cold War Commander"))
                    {
                        // A fresh time record each call; slots without a file keep their default
                        // time and are labelled "No Save Data" by Update.
                        timesave = new SaveGameMaster();
                        string slot1path = Path.Combine(container.Path, "savegameslot1.sav");
                        string slot2path = Path.Combine(container.Path, "savegameslot2.sav");
                        string slot3path = Path.Combine(container.Path, "savegameslot3.sav");

                        // Each slot file is deserialized whole as SaveGameData, only for its
                        // SaveTime. The slot data is also kept in dataslotN.
                        if (File.Exists(slot1path))
                        {
                            using (FileStream stream = File.Open(slot1path, FileMode.Open))
                            {
                                XmlSerializer deserializer = new XmlSerializer(typeof(SaveGameData));
                                dataslot1 = (SaveGameData)deserializer.Deserialize(stream);
                                PlatformerGame.timeslot1 = true;
                                timesave.SaveTimeSlot1 = dataslot1.SaveTime;

                            }
                        }
                        else if (!File.Exists(slot1path))
                        {
                            PlatformerGame.timeslot1 = false;
                        }
                        if (File.Exists(slot2path))
                        {
                            using (FileStream stream = File.Open(slot2path, FileMode.Open))
                            {
                                XmlSerializer deserializer = new XmlSerializer(typeof(SaveGameData));
                                dataslot2 = (SaveGameData)deserializer.Deserialize(stream);
                                PlatformerGame.timeslot2 = true;
                                timesave.SaveTimeSlot2 = dataslot2.SaveTime;
                            }
                        }
                        else if (!File.Exists(slot2path))
                        {
                            PlatformerGame.timeslot2 = false;
                        }
                        if (File.Exists(slot3path))
                        {
                            using (FileStream stream = File.Open(slot3path, FileMode.Open))
                            {
                                XmlSerializer deserializer = new XmlSerializer(typeof(SaveGameData));
                                dataslot3 = (SaveGameData)deserializer.Deserialize(stream);
                                PlatformerGame.timeslot3 = true;
                                timesave.SaveTimeSlot3 = dataslot3.SaveTime;
                            }
                        }
                        else if (!File.Exists(slot3path))
                        {
                            PlatformerGame.timeslot3 = false;
                        }

                        container.Dispose();
                        // Hands control back to Update: eTimer and then dTimer must run out before
                        // the slot labels change and the menu opens.
                        PlatformerGame.waitbefore = true;
                        
                    }

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Loads the slot chosen in loadmenu, using the stored device or first asking for one
        /// through the selector.
        /// </summary>
        private static void LoadGame()
        {
            if (StorageDevice != null && StorageDevice.IsConnected)
            {
                LoadGameCallBack(null);
            }
            else
            {
                Guide.BeginShowStorageDeviceSelector(LoadGameCallBack, null);
            }

        }
        /// <summary>
        /// Deserializes whichever slot flag is set and replaces the five world records and
        /// MaxHealth with the saved ones. That slot becomes data, and wait is set so that Update
        /// starts the level after cTimer runs out. A missing slot file leaves the current progress
        /// as it is.
        /// </summary>
        private static void LoadGameCallBack(IAsyncResult result)
        {
            
            if (result != null && result.IsCompleted)
            {
                StorageDevice = Guide.EndShowStorageDeviceSelector(result);
            }

            if (StorageDevice != null && StorageDevice.IsConnected)
            {
                // The slot flag is cleared before any reading, so a failed or missing slot file
                // will not be read again on the next call.
                if (slot1 == true)
                {
                    slot1 = false;
                    using (StorageContainer container = StorageDevice.OpenContainer("Cold War Commander"))
                    {
                        string path = Path.Combine(container.Path, "savegameslot1.sav");

                        if (File.Exists(path))
                        {
                            using (FileStream stream = File.Open(path, FileMode.Open))
                            {
                                XmlSerializer deserializer = new XmlSerializer(typeof(SaveGameData));
                                dataslot1 = (SaveGameData)deserializer.Deserialize(stream);
                                // The loaded arrays replace the static records, so LoadNextLevel
                                // later works out the resume point from the saved progress.
                                PlatformerGame.LevelRecordW0 = dataslot1.World0;
                                PlatformerGame.LevelRecordW1 = dataslot1.World1;
                                PlatformerGame.LevelRecordW2 = dataslot1.World2;
                                PlatformerGame.LevelRecordW3 = dataslot1.World3;
                                PlatformerGame.LevelRecordW4 = dataslot1.World4;
                                PlatformerGame.MaxHealth = dataslot1.health;

                                stream.Close();
                                PlatformerGame.data = dataslot1;
                                // The level is not loaded here; Update's cTimer check calls
                                // LoadNextLevel on the game loop.
                                wait = true;
                            }
                        }
                        container.Dispose();

                    }
                }

                if (slot2 == true)
                {
                    slot2 = false;
                    using (StorageContainer container = StorageDevice.OpenContainer("Cold War Commander"))
                    {
                        string path = Path.Combine(container.Path, "savegameslot2.sav");

                        if (File.Exists(path))
                        {
                            using (FileStream stream = File.Open(path, FileMode.Open))
                            {
                                XmlSerializer deserializer = new XmlSerializer(typeof(SaveGameData));
                                dataslot2 = (SaveGameData)deserializer.Deserialize(stream);
                                PlatformerGame.LevelRecordW0 = dataslot2.World0;
                                PlatformerGame.LevelRecordW1 = dataslot2.World1;
                                PlatformerGame.LevelRecordW2 = dataslot2.World2;
                                PlatformerGame.LevelRecordW3 = dataslot2.World3;
                                PlatformerGame.LevelRecordW4 = dataslot2.World4;
                                PlatformerGame.MaxHealth = dataslot2.health;

                                stream.Close();
                                PlatformerGame.data = dataslot2;
                                wait = true;

                            }
                        }
                        container.Dispose();

                    }
                }

                if (slot3 == true)
                {
                    slot3 = false;
                    using (StorageContainer container = StorageDevice.OpenContainer("Cold War Commander"))
                    {
                        string path = Path.Combine(container.Path, "savegameslot3.sav");

                        if (File.Exists(path))
                        {
                            using (FileStream stream = File.Open(path, FileMode.Open))
                            {
                                XmlSerializer deserializer = new XmlSerializer(typeof(SaveGameData));
                                dataslot3 = (SaveGameData)deserializer.Deserialize(stream);
                                PlatformerGame.LevelRecordW0 = dataslot3.World0;
                                PlatformerGame.LevelRecordW1 = dataslot3.World1;
                                PlatformerGame.LevelRecordW2 = dataslot3.World2;
                                PlatformerGame.LevelRecordW3 = dataslot3.World3;
                                PlatformerGame.LevelRecordW4 = dataslot3.World4;
                                PlatformerGame.MaxHealth = dataslot3.health;
                                stream.Close();
                                PlatformerGame.data = dataslot3;
                                wait = true;
                            }
                        }
                        container.Dispose();

                    }
                }


            }
        }

        /// <summary>
        /// Writes data to the slot chosen in savemenu, reusing a connected device or asking for one
        /// through the selector first.
        /// </summary>
        private static void SaveGame()

        {
            if (StorageDevice != null && StorageDevice.IsConnected)
            {
                SaveGameCallBack(null);
            }
            else
            {//shows the storage device selector
                Guide.BeginShowStorageDeviceSelector(SaveGameCallBack, null);
            }

        }
        /// <summary>
        /// Serializes data as XML into the file of each slot whose flag is set, replacing any
        /// earlier file, and clears that flag.
        /// </summary>
        private static void SaveGameCallBack(IAsyncResult result)
        {
            //takes the selected device once the selector has completed
            if (result != null && result.IsCompleted)
            {
                StorageDevice = Guide.EndShowStorageDeviceSelector(result);
            }

            //if storage device is connected the saves the game
            if (StorageDevice != null && StorageDevice.IsConnected)
            {
                if (slot1 == true)
                {
                    slot1 = false;
                    //wraps the serialization in a using block to releae all resources
                    using (StorageContainer container = StorageDevice.OpenContainer("Cold War Commander"))
                    {
                        string path = Path.Combine(container.Path, "savegameslot1.sav");
                        // File.Create overwrites an existing slot file, so a save replaces the
                        // earlier contents of that slot.
                        using (FileStream stream = File.Create(path))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                            serializer.Serialize(stream, PlatformerGame.data);
                            stream.Close();
                        }
                        container.Dispose();
                    }
                }

                if (slot2 == true)
                {
                    slot2 = false;
                    using (StorageContainer container = StorageDevice.OpenContainer("Cold War Commander"))
                    {
                        string path = Path.Combine(container.Path, "savegameslot2.sav");
                        using (FileStream stream = File.Create(path))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                            serializer.Serialize(stream, PlatformerGame.data);
                        }
                        container.Dispose();
                    }
                }
                if (slot3 == true)
                {
                    slot3 = false;
                    using (StorageContainer container = StorageDevice.OpenContainer("Cold War Commander"))
                    {
                        string path = Path.Combine(container.Path, "savegameslot3.sav");
                        using (FileStream stream = File.Create(path))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                            serializer.Serialize(stream, PlatformerGame.data);
                        }
                        container.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds every menu from scratch with items placed relative to the title-safe centre.
        /// Item lists depend on frompausemenu and Istrial, and labels on wo, le, k, l, p, mu and
        /// se. It must run again after any of these change, and curMenu has to be reassigned
        /// afterwards because the old menu objects are replaced.
        /// </summary>
        public void LoadAllMenus()
        {
            //Load in Animation sprite sheet for both menu & game
            celebrateAnimation = new Animation(Content.Load<Texture2D>("Sprites/Player/reagan.punch.spritesheet"), 0.1f, false);
            runAnimation = new Animation(Content.Load<Texture2D>("Sprites/Player/reagan.run.spritesheet"), 0.1f, true);

            // Example: with a safe-area centre of (640, 360), "New Game" sits at (830, 250) and
            // each following main-menu item 80 pixels lower.
            Rectangle titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;
            Vector2 hudLocation = new Vector2(titleSafeArea.X, titleSafeArea.Y);
            Vector2 center = new Vector2(titleSafeArea.X + titleSafeArea.Width / 2.0f,
                titleSafeArea.Y + titleSafeArea.Height / 2.0f);

            // The splash screen has one item; leaving it is handled by the sign-in scan in Update,
            // not by a selection.
            splashscreen = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            splashscreen.addMenuItem("Press Start", new Vector2(center.X - 50, center.Y + 300.0f));
            splashBackground = Content.Load<Texture2D>("Backgrounds/softworks");
            splashscreen.addBackground(splashBackground);

            mainMenu = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            // The optional first item shifts every later main-menu index by one; HandleMenus has
            // separate branches for the two layouts.
            if (frompausemenu == true)
            {
                mainMenu.addMenuItem("Resume Game", new Vector2(center.X+170.0f, center.Y - 190.0f));
            }
            mainMenu.addMenuItem("New Game", new Vector2(center.X + 190.0f, center.Y - 110.0f));
            
            // In trial mode index 1 (or 2 when resumable) still exists as a placeholder, so the
            // indexes of later items do not change.
            if (Istrial == false)
            {
                mainMenu.addMenuItem("Load Game", new Vector2(center.X + 220.0f, center.Y - 30.0f));
                
            }
            else if(Istrial==true)
            {
                mainMenu.addMenuItem("Disabled - Trial Mode", new Vector2(center.X + 220.0f, center.Y - 30.0f));
            }
            
            mainMenu.addMenuItem("Bonus Features!", new Vector2(center.X + 210.0f, center.Y + 50.0f));
            mainMenu.addMenuItem("Options", new Vector2(center.X + 200.0f, center.Y + 130.0f));
            mainMenu.addMenuItem("Exit Game", new Vector2(center.X + 190.0f, center.Y + 210.0f));
            mainBackground = Content.Load<Texture2D>("Backgrounds/mainmenu");
            mainMenu.addanimation(celebrateAnimation);
            mainMenu.addanimation2(runAnimation);
            mainMenu.addBackground(mainBackground);
            // BUY is added last, so it is index 5, or 6 with "Resume Game" first, matching the
            // entries HandleMenus relabels.
            if (Istrial == true)
            {
                mainMenu.addMenuItem("BUY!", new Vector2(center.X + 171.0f, center.Y + 290.0f));
            }

            pauseMenu = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            pauseMenu.addMenuItem("Resume Game", new Vector2(center.X + 190.0f, center.Y - 160.0f));
            pauseMenu.addMenuItem("Reset Level", new Vector2(center.X + 210.0f, center.Y - 80.0f));



            // Trial placeholders keep Save and Load at indexes 2 and 3, so Options and Main Menu
            // stay at 4 and 5 either way.
            if (Istrial == true)
            {

                pauseMenu.addMenuItem("Disabled - Trial Mode", new Vector2(center.X + 230.0f, center.Y - 0.0f));
            }
            else
            {
                pauseMenu.addMenuItem("Save Game", new Vector2(center.X + 230.0f, center.Y - 0.0f));
            }
            if (Istrial == true)
            {
                pauseMenu.addMenuItem("Disabled - Trial Mode", new Vector2(center.X + 230.0f, center.Y + 80.0f));
            }

            if (Istrial == false)
            {
                pauseMenu.addMenuItem("Load Game", new Vector2(center.X + 230.0f, center.Y + 80.0f));
            }

            pauseMenu.addMenuItem("Options", new Vector2(center.X + 210.0f, center.Y + 160.0f));
            pauseMenu.addMenuItem("Main Menu", new Vector2(center.X + 190.0f, center.Y + 240.0f));
            pauseBackground = Content.Load<Texture2D>("Backgrounds/mainmenu");
            pauseMenu.addBackground(pauseBackground);
            
            levelselect = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            // Labels are built from the current cursors, so a rebuild keeps the world and level
            // shown in level select.
            levelselect.addMenuItem("World: " + worldsel[wo], new Vector2(center.X + 190.0f, center.Y + 0.0f));
            levelselect.addMenuItem("Level: " + levelsel[le], new Vector2(center.X + 210.0f, center.Y + 80.0f));
            levelselect.addMenuItem("Start at this Level", new Vector2(center.X + 210.0f, center.Y + 160.0f));
            levelselect.addMenuItem("Back", new Vector2(center.X + 190.0f, center.Y + 240.0f));
            levelselectBackground = Content.Load<Texture2D>("Backgrounds/mainmenu");
            levelselect.addBackground(levelselectBackground);

            helpmenu = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            helpmenu.addMenuItem("Back", new Vector2(center.X + 0.0f, center.Y + 240.0f));
            helpBackground = Content.Load<Texture2D>("Backgrounds/mainmenu");
            helpmenu.addBackground(helpBackground);

            savemenu = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            savemenu.addMenuItem("Save Slot 1", new Vector2(center.X + 210.0f, center.Y + 0.0f));
            savemenu.addMenuItem("Save Slot 2", new Vector2(center.X + 210.0f, center.Y + 80.0f));
            savemenu.addMenuItem("Save Slot 3", new Vector2(center.X + 210.0f, center.Y + 160.0f));
            savemenu.addMenuItem("Back", new Vector2(center.X + 210.0f, center.Y + 240.0f));
            savemenuBackground = Content.Load<Texture2D>("Backgrounds/mainmenu");
            savemenu.addBackground(savemenuBackground);

            vibrationmenu = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            // The massager labels read k and l, so rebuilding the menus keeps the chosen strength
            // and mode.
            vibrationmenu.addMenuItem("Vibration Level: " + k, new Vector2(center.X + 190.0f, center.Y + 0.0f));
            vibrationmenu.addMenuItem("Mode: " + Motor[l], new Vector2(center.X + 210.0f, center.Y + 80.0f));
            vibrationmenu.addMenuItem("Start!", new Vector2(center.X + 210.0f, center.Y + 160.0f));
            vibrationmenu.addMenuItem("Back", new Vector2(center.X + 190.0f, center.Y + 240.0f));
            vibrationmenuBackground = Content.Load<Texture2D>("Backgrounds/mainmenu");
            vibrationmenu.addBackground(vibrationmenuBackground);

            controllerracemenu = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            // The race label reads p, so a rebuild keeps the chosen race length.
            controllerracemenu.addMenuItem("Race Length: " + Racelength[p], new Vector2(center.X + 220.0f, center.Y + 0.0f));
            controllerracemenu.addMenuItem("RACE!", new Vector2(center.X + 210.0f, center.Y + 80.0f));
            controllerracemenu.addMenuItem("Back", new Vector2(center.X + 200.0f, center.Y + 160.0f));
            controllerraceBackground = Content.Load<Texture2D>("Backgrounds/controller-race");
            controllerracemenu.addBackground(controllerraceBackground);

            loadmenu = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            loadmenu.addMenuItem("Load Slot 1 ", new Vector2(center.X + 210.0f, center.Y - 0.0f));
            loadmenu.addMenuItem("Load Slot 2 ", new Vector2(center.X + 210.0f, center.Y + 80.0f));
            loadmenu.addMenuItem("Load Slot 3 ", new Vector2(center.X + 210.0f, center.Y + 160.0f));
            loadmenu.addMenuItem("Back", new Vector2(center.X + 210.0f, center.Y + 240.0f));
            loadmenuBackground = Content.Load<Texture2D>("Backgrounds/mainmenu");
            loadmenu.addBackground(loadmenuBackground);

            minigamesel = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            minigamesel.addMenuItem("Massager", new Vector2(center.X + 190.0f, center.Y + 0.0f));
            minigamesel.addMenuItem("Controller Race", new Vector2(center.X + 210.0f, center.Y + 80.0f));
            minigamesel.addMenuItem("Back", new Vector2(center.X + 190.0f, center.Y + 160.0f));
            minigameselBackground = Content.Load<Texture2D>("Backgrounds/mainmenu");
            minigamesel.addBackground(minigameselBackground);

            options = new menu(Color.Black, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            // The options labels come from mu and se, so a rebuild shows the current on/off state.
            options.addMenuItem("Music: " + musicsel[mu], new Vector2(center.X + 190.0f, center.Y + 0.0f));
            options.addMenuItem("Sound Effects: " + soundeffsel[se], new Vector2(center.X + 210.0f, center.Y + 80.0f));
            options.addMenuItem("Back", new Vector2(center.X + 190.0f, center.Y + 160.0f));
            optionsBackground = Content.Load<Texture2D>("Backgrounds/mainmenu");
            options.addBackground(optionsBackground);

            credits = new menu(Color.Beige, Color.DarkBlue,
            Content.Load<SpriteFont>("arial"));
            // A single empty item off-screen gives credits a selectable index 0, so A returns to
            // the main menu.
            credits.addMenuItem("", new Vector2(-100.0f, -100.0f));
            creditsBackground = Content.Load<Texture2D>("Backgrounds/credits");
            credits.addBackground(creditsBackground);

        }

        /// <summary>
        /// Stops vibration on all four pads; called when a race interval ends.
        /// </summary>
        public static void OnTimedEvent()
        {
            GamePad.SetVibration(PlayerIndex.One, 0, 0);
            GamePad.SetVibration(PlayerIndex.Two, 0, 0);
            GamePad.SetVibration(PlayerIndex.Three, 0, 0);
            GamePad.SetVibration(PlayerIndex.Four, 0, 0);
        }
        /// <summary>
        /// Marks the splash phase as over, which stops the sign-in scan in Update and turns menu
        /// sounds on.
        /// </summary>
        public static void OnTimedEvent2()
        {
            issplash = false;
        }
    }
}
