/*
 * Holds the game-wide state and builds the game object. Fields cover trap discovery, overlay and
 * HUD textures, loading-screen pictures, shader settings, music instances, credits layout and
 * player progress. The constructor picks a back-buffer size and derives scale factors against a
 * 1280x720 layout. It then registers the gamer-services, thread-pool, bloom and screen-manager
 * components and adds the background and main-menu screens. NewGame resets progress, starts the
 * loading screen and queues LoadMap on the thread pool, behind a flag that prevents queuing it
 * twice.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace SirBobsAdventure
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class PlatformerGame : Game
    {

        // Trap properties
        const int BRAINRECHARGE = 1;
        /// <summary>
        /// Trap identifiers are the consecutive integers 1 through 10, so a selection can be
        /// stepped or bounded as a closed range; no trap uses 0.
        /// </summary>
        const int PHASESHIFT = 2;
        const int FAN = 3;
        const int FLASHLIGHT = 4;
        const int HOVERBOARD = 5;
        const int CLOUD = 6;
        const int UMBRELLA = 7;
        const int STOP = 8;
        const int LADDER = 9;
        const int BOMB = 10;

        /// <summary>
        /// Alpha limits are on the 0–255 byte scale, not the 0–1 float scale, so any alpha field
        /// set from these must be scaled or passed as a byte-range value.
        /// </summary>
        const float MAX_ALPHA = 255;
        const float MIN_ALPHA = 0;

        Boolean m_AllGraphicsLoaded = false;
        bool m_displayTrapInfo = false;

        /// <summary>
        /// The trap selection starts at BRAINRECHARGE, the lowest trap identifier.
        /// </summary>
        int m_previousItemSel = BRAINRECHARGE;

        /// <summary>
        /// Each trap has a timer here, a discovered flag below and a popup texture further down.
        /// NewGame clears the flags but leaves these timers as they are.
        /// </summary>
        TimeSpan m_discoveredBrainrechargeTimer;
        TimeSpan m_discoveredPhaseshiftTimer;
        TimeSpan m_discoveredFanTimer;
        TimeSpan m_discoveredFlashlightTimer;
        TimeSpan m_discoveredHoverboardTimer;
        TimeSpan m_discoveredCloudTimer;
        TimeSpan m_discoveredUmbrellaTimer;
        TimeSpan m_discoveredStopTimer;
        TimeSpan m_discoveredLadderTimer;
        TimeSpan m_discoveredBombTimer;

        /// <summary>
        /// All ten flags start false and NewGame sets them back to false, so a new game starts with
        /// no trap discovered.
        /// </summary>
        bool m_brainrechargeDiscovered = false;
        bool m_phaseshiftDiscovered = false;
        bool m_fanDiscovered = false;
        bool m_flashlightDiscovered = false;
        bool m_hoverboardDiscovered = false;
        bool m_cloudDiscovered = false;
        bool m_umbrellaDiscovered = false;
        bool m_stopDiscovered = false;
        bool m_ladderDiscovered = false;
        bool m_bombDiscovered = false;

        // END TRAP




        Texture2D story01Overlay;
        /// <summary>
        /// story01Overlay through story30Overlay, like level01Overlay through level30Overlay, give
        /// thirty textures, one per number from 01 to 30, matching the thirty LevelGate flags that
        /// NewGame clears.
        /// </summary>
        Texture2D story02Overlay;
        Texture2D story03Overlay;
        Texture2D story04Overlay;
        Texture2D story05Overlay;
        Texture2D story06Overlay;
        Texture2D story07Overlay;
        Texture2D story08Overlay;
        Texture2D story09Overlay;
        Texture2D story10Overlay;
        Texture2D story11Overlay;
        Texture2D story12Overlay;
        Texture2D story13Overlay;
        Texture2D story14Overlay;
        Texture2D story15Overlay;
        Texture2D story16Overlay;
        Texture2D story17Overlay;
        Texture2D story18Overlay;
        Texture2D story19Overlay;
        Texture2D story20Overlay;
        Texture2D story21Overlay;
        Texture2D story22Overlay;
        Texture2D story23Overlay;
        Texture2D story24Overlay;
        Texture2D story25Overlay;
        Texture2D story26Overlay;
        Texture2D story27Overlay;
        Texture2D story28Overlay;
        Texture2D story29Overlay;
        Texture2D story30Overlay;

        Texture2D loseOverlay;
        Texture2D diedOverlay;
        Texture2D gameoverOverlay;
        Texture2D leavelevelOverlay;
        Texture2D leavelevel2Overlay;
       
        Texture2D level01Overlay;
        Texture2D level02Overlay;
        Texture2D level03Overlay;
        Texture2D level04Overlay;
        Texture2D level05Overlay;
        Texture2D level06Overlay;
        Texture2D level07Overlay;
        Texture2D level08Overlay;
        Texture2D level09Overlay;
        Texture2D level10Overlay;
        Texture2D level11Overlay;
        Texture2D level12Overlay;
        Texture2D level13Overlay;
        Texture2D level14Overlay;
        Texture2D level15Overlay;
        Texture2D level16Overlay;
        Texture2D level17Overlay;
        Texture2D level18Overlay;
        Texture2D level19Overlay;
        Texture2D level20Overlay;
        Texture2D level21Overlay;
        Texture2D level22Overlay;
        Texture2D level23Overlay;
        Texture2D level24Overlay;
        Texture2D level25Overlay;
        Texture2D level26Overlay;
        Texture2D level27Overlay;
        Texture2D level28Overlay;
        Texture2D level29Overlay;
        Texture2D level30Overlay;

        Texture2D chestFailedTexture;
        Texture2D chestSuccessTexture;
        Texture2D healthbar30Texture;
        Texture2D healthbar31Texture;
        Texture2D healthbar32Texture;
        Texture2D healthbar33Texture;
        Texture2D healthbar40Texture;
        Texture2D healthbar41Texture;
        Texture2D healthbar42Texture;
        Texture2D healthbar43Texture;
        Texture2D healthbar44Texture;
        Texture2D healthbar50Texture;
        Texture2D healthbar51Texture;
        Texture2D healthbar52Texture;
        Texture2D healthbar53Texture;
        Texture2D healthbar54Texture;
        Texture2D healthbar55Texture;
        Texture2D healthbar60Texture;
        Texture2D healthbar61Texture;
        Texture2D healthbar62Texture;
        Texture2D healthbar63Texture;
        Texture2D healthbar64Texture;
        Texture2D healthbar65Texture;
        Texture2D healthbar66Texture;
        Texture2D bosshealthTexture;

        Texture2D bobphase1Texture;
        Texture2D bobphase2Texture;
        Texture2D bobphase3Texture;
        Texture2D bobphase4Texture;
        Texture2D bobphase5Texture;

        Texture2D hudcoinsTexture;
        Texture2D hudlivesTexture;
        Texture2D hudenemiesTexture;
        Texture2D hudkeysTexture;
        Texture2D trapSelectTexture;
        Texture2D hudItemInUse;

        Texture2D hudBGbottom;

        // HUD Trap Icons inactive
        Texture2D hudBrainrechargeEmpty;
        Texture2D hudPhaseshiftEmpty;
        Texture2D hudFanEmpty;
        Texture2D hudFlashlightEmpty;
        Texture2D hudHoverboardEmpty;
        Texture2D hudCloudEmpty;
        Texture2D hudUmbrellaEmpty;
        Texture2D hudStopEmpty;
        Texture2D hudLadderEmpty;
        Texture2D hudBombEmpty;

        // HUD Trap Icons active
        Texture2D hudBrainrechargeFull;
        /// <summary>
        /// Each trap has an Empty and a Full HUD icon, giving two textures for each of the ten trap
        /// identifiers.
        /// </summary>
        Texture2D hudPhaseshiftFull;
        Texture2D hudFanFull;
        Texture2D hudFlashlightFull;
        Texture2D hudHoverboardFull;
        Texture2D hudCloudFull;
        Texture2D hudUmbrellaFull;
        Texture2D hudStopFull;
        Texture2D hudLadderFull;
        Texture2D hudBombFull;

        // Discovered trap popup
        Texture2D m_discoveredbrainrechargeTexture;
        /// <summary>
        /// Popup textures follow the same ten-trap order as the timers and flags above.
        /// </summary>
        Texture2D m_discoveredphaseshiftTexture;
        Texture2D m_discoveredfanTexture;
        Texture2D m_discoveredflashlightTexture;
        Texture2D m_discoveredhoverboardTexture;
        Texture2D m_discoveredcloudTexture;
        Texture2D m_discoveredumbrellaTexture;
        Texture2D m_discoveredstopTexture;
        Texture2D m_discoveredladderTexture;
        Texture2D m_discoveredbombTexture;

        
                Texture2D m_vortexMapBGTexture;
                Texture2D m_vortexEasyBGTexture;
                Texture2D m_vortexMediumBGTexture;
                Texture2D m_vortexHardBGTexture;
                /// <summary>
                /// The HUD starts visible.
                /// </summary>
                bool m_ShowHUD = true;
                /// <summary>
                /// The four shrink factors start evenly spaced 0.4 apart, from 1.6 down to 0.4.
                /// </summary>
                float m_vortexShrink1 = 1.6f;
                float m_vortexShrink2 = 1.2f;
                float m_vortexShrink3 = 0.8f;
                float m_vortexShrink4 = 0.4f;
                /// <summary>
                /// Each vortex alpha starts at 150 on the 0–255 scale, about 59% opacity, below
                /// MAX_ALPHA.
                /// </summary>
                float m_vortexAlpha1 = 150f;
                float m_vortexAlpha2 = 150f;
                float m_vortexAlpha3 = 150f;
                float m_vortexAlpha4 = 150f;

                #region Load Screen pictures

                bool m_LoadingScreensAreLoaded = false;
                /// <summary>
                /// Both this generator and m_adviceRandom use the fixed seed 182347. Each run
                /// therefore yields the same sequence, and the two give identical values when drawn
                /// from in step.
                /// </summary>
                System.Random m_loadpicRandom = new System.Random(182347);
                double m_loadpicSelection = 0;

                // Load picture screens
                Texture2D m_LOAD_pic01;
                Texture2D m_LOAD_pic02;
                Texture2D m_LOAD_pic03;
                Texture2D m_LOAD_pic04;
                Texture2D m_LOAD_pic05;
                Texture2D m_LOAD_pic06;
                Texture2D m_LOAD_pic07;
                Texture2D m_LOAD_pic08;
                Texture2D m_LOAD_pic09;
                Texture2D m_LOAD_pic10;

                /// <summary>
                /// Every loading picture starts fully opaque at MAX_ALPHA (255).
                /// </summary>
                float m_loadAlpha_pic01 = MAX_ALPHA;
                float m_loadAlpha_pic02 = MAX_ALPHA;
                float m_loadAlpha_pic03 = MAX_ALPHA;
                float m_loadAlpha_pic04 = MAX_ALPHA;
                float m_loadAlpha_pic05 = MAX_ALPHA;
                float m_loadAlpha_pic06 = MAX_ALPHA;
                float m_loadAlpha_pic07 = MAX_ALPHA;
                float m_loadAlpha_pic08 = MAX_ALPHA;
                float m_loadAlpha_pic09 = MAX_ALPHA;
                float m_loadAlpha_pic10 = MAX_ALPHA;

                // Load picture default pic
                Texture2D m_LOAD_default0;
                /// <summary>
                /// Six default pictures, numbered 0 through 5, separate from the ten numbered
                /// loading pictures.
                /// </summary>
                Texture2D m_LOAD_default1;
                Texture2D m_LOAD_default2;
                Texture2D m_LOAD_default3;
                Texture2D m_LOAD_default4;
                Texture2D m_LOAD_default5;

                // Load picture advice
                Texture2D m_LOAD_advice01;
                /// <summary>
                /// Ten advice pictures, numbered 01 through 10, match the count of the loading
                /// pictures.
                /// </summary>
                Texture2D m_LOAD_advice02;
                Texture2D m_LOAD_advice03;
                Texture2D m_LOAD_advice04;
                Texture2D m_LOAD_advice05;
                Texture2D m_LOAD_advice06;
                Texture2D m_LOAD_advice07;
                Texture2D m_LOAD_advice08;
                Texture2D m_LOAD_advice09;
                Texture2D m_LOAD_advice10;

                /// <summary>
                /// Five dot alphas also start fully opaque.
                /// </summary>
                float m_loadAlpha_dot01 = MAX_ALPHA;
                float m_loadAlpha_dot02 = MAX_ALPHA;
                float m_loadAlpha_dot03 = MAX_ALPHA;
                float m_loadAlpha_dot04 = MAX_ALPHA;
                float m_loadAlpha_dot05 = MAX_ALPHA;

                System.Random m_adviceRandom = new System.Random(182347);
                double m_adviceActive = 0;
                TimeSpan m_adviceTimer;
                #endregion

                #region Bloom
                RenderTarget2D ShaderRenderTarget;

                Texture2D ShaderTexture;

                Effect lightenEffect;
                Effect darkenEffect;
                Effect grayscaleEffect;


                // Bloom
                BloomComponent bloom;
                int bloomSettingsIndex = 0;
                #region FX Parameters

                //FX Parameters
                private float DistortFX = 0f;
                private bool DistortFX_Raise = false;
                private float PosXAdjustFX = 0f;
                private float PosYAdjustFX = 0f;

                private float GrayFactorFX = 0f;
                private float LowFactorFX = 1f;
                private float HighFactorFX = 1f;
                private float LightHeightFX = 0f;
                private float LightWidthFX = 0f;


                
                // FX Variables - HUD Mirror
                private float mirrorA_Alpha = 0f;
                private float mirrorA_Angle = 0f;
                private float mirrorB_Alpha = 0f;
                private float mirrorB_Angle = 0f;

                /// <summary>
                /// tiltZoomAdjust starts at 1, a neutral multiplier.
                /// </summary>
                private float tiltZoomAdjust = 1f;
                #endregion

                // Shader Vars
                private EffectParameter DistortFXParam;
                private EffectParameter PosXAdjustFXParam;
                private EffectParameter PosYAdjustFXParam;
                private EffectParameter GrayFactorFXParam;
                private EffectParameter LowFactorFXParam;
                private EffectParameter HighFactorFXParam;
                private EffectParameter LightHeightFXParam;
                private EffectParameter LightWidthFXParam;
                #endregion
        // Resources for drawing.
        private GraphicsDeviceManager graphics;
        /// <summary>
        /// spriteBatch is not created in the constructor, so it stays null until some later step
        /// assigns it.
        /// </summary>
        private SpriteBatch spriteBatch;
        SpriteFont hudFont;
        SpriteFont creditsFont;


        // Global content.
        ScreenManager screenManager;

        // Background Music and Sound instances
        SoundEffect freelifeSound;

                #region Sounds

                SoundEffect m_trapSelectSound;

                /// <summary>
                /// Nine music tracks, numbered 01–03, 11–13 and 21–23, each paired with a
                /// SoundEffectInstance below.
                /// </summary>
                SoundEffect level01_musicEffect;
                SoundEffect level02_musicEffect;
                SoundEffect level03_musicEffect;
                SoundEffect level11_musicEffect;
                SoundEffect level12_musicEffect;
                SoundEffect level13_musicEffect;
                SoundEffect level21_musicEffect;
                SoundEffect level22_musicEffect;
                SoundEffect level23_musicEffect;

                /// <summary>
                /// Unlike SoundEffect.Play, which fires and forgets, a SoundEffectInstance keeps a
                /// handle that can be paused, stopped, looped or have its volume changed while
                /// playing.
                /// </summary>
                SoundEffectInstance level01_musicInstance;
                SoundEffectInstance level02_musicInstance;
                SoundEffectInstance level03_musicInstance;
                SoundEffectInstance level11_musicInstance;
                SoundEffectInstance level12_musicInstance;
                SoundEffectInstance level13_musicInstance;
                SoundEffectInstance level21_musicInstance;
                SoundEffectInstance level22_musicInstance;
                SoundEffectInstance level23_musicInstance;

                PlayerIndex controllingPlayerIndex;

                #endregion
                #region Volume

                float m_musicSanity = 0f;

                #endregion
                Vector2 m_trapSelPostion;
                

        Level level;
        /// <summary>
        /// The constructor does not read this constant; it sets TargetElapsedTime from a raw tick
        /// count that gives the same 60 frames per second.
        /// </summary>
        const int TargetFrameRate = 60;

        // Gamepad states used to determine button presses.
        const Buttons ContinueButton = Buttons.A;
        bool wasContinuePressed;

                #region Credits
                bool m_playCredits = false;
                float m_creditsTimer = 0;

                float m_creditsAlpha_01 = 0f;
                float m_creditsAlpha_02 = 0f;

                /// <summary>
                /// Credits start at 2.5x text scale and 0.4 volume. On SoundEffect's 0–1 volume
                /// scale, 0.4 is 40% if used as such.
                /// </summary>
                float creditsScale = 2.5f;
                float m_creditsVolume = 0.4f;
                float m_extraLine1 = 0f;
                float m_extraLine2 = 0f;
                float m_extraLine3 = 0f;
                float m_extraLine4 = 0f;
                float m_extraLine5 = 0f;

                float m_creditsScroll_01 = 1100f;

                Vector2 m_creditsSize_01;
                Vector2 m_creditsSize_02;
                Texture2D m_endcreditsTexture;
                #endregion
                /// <summary>
                /// The three adjust factors start at 1; the constructor overwrites them from the
                /// title-safe area.
                /// </summary>
                float m_scaleAdjust = 1f;
                float m_posAdjustX = 1f;
                float m_posAdjustY = 1f;

        // Meta-level game state.
        public bool PlayingCredits = false;

                // Level value for check point
                public int PreviousLevel = 0;
                /// <summary>
                /// PreviousLevel and PlayerHealthIncrease are public, and NewGame resets both to 0.
                /// </summary>
                public int PlayerHealthIncrease = 0;

                bool paused = false;
                /// <summary>
                /// Lives start at 4 and NewGame restores 4; score and money start at 0 and are
                /// reset there too.
                /// </summary>
                public int livesIndex = 4;
                int scoreIndex = 0;
                int moneyIndex = 0;
                /// <summary>
                /// levelIndex is -1 both at startup and after NewGame, so a fresh process and a
                /// fresh game start from the same value.
                /// </summary>
                int levelIndex = -1;

                bool IsMapActive = false;

                // Various vars
                bool m_IsLoading = false;
                bool m_WasLoading = false;
                /// <summary>
                /// Set when LoadMap is handed to the thread pool. NewGame checks it so repeated
                /// calls queue only one LoadMap task.
                /// </summary>
                bool m_isLoadMapTaskQueued = false;
                bool m_isLoadNextLevelTaskQueued = false;

                bool m_MainMenuChecked = false;

                /// <summary>
                /// The three checkpoint flags are public, and NewGame does not reset them, so they
                /// survive the start of a new game.
                /// </summary>
                public bool Level10_CPComplete = false;
                public bool Level20_CPComplete = false;
                public bool Level30_CPComplete = false;

                /// <summary>
                /// Colour components start at 0.
                /// </summary>
                int m_redValue = 0;
                int m_greenValue = 0;
                int m_blueValue = 0;

                bool m_LeaveLevel = false;
                
                bool m_isMenuMusicEnabled = false;
                bool m_IsDefaultScreenOn = false;

                #region Read and Write to file
                KeyboardState keyboardcurrentState;
                GamePadState gamepadcurrentState;
                string gamePath;
                StorageDevice device;
                IAsyncResult result;
                Object stateobj;
                /// <summary>
                /// Both storage flags start false.
                /// </summary>
                bool GameStorageRequested = false;
                bool GameStorageFound = false;

                #endregion

                ThreadPoolComponent thread;

        /// <summary>
        /// The constructor only configures the device, components and screens; no content is loaded
        /// here.
        /// </summary>
        public PlatformerGame()
        {
            graphics = new GraphicsDeviceManager(this);
            // Gamer services run as a component so Guide and storage-device calls have the
            // services they need.
            Components.Add(new GamerServicesComponent(this));
            // The back buffer keeps its contents when Draw switches back from ShaderRenderTarget,
            // so the stage tint cleared on it still shows around the tilted scene.
            graphics.PreparingDeviceSettings += (sender, e) => e.GraphicsDeviceInformation.PresentationParameters.RenderTargetUsage = RenderTargetUsage.PreserveContents;

            // bloom is created before the thread pool but added after it. The order of
            // Components.Add is gamer services, thread pool, bloom, then the screen manager.
            bloom = new BloomComponent(this);
            
            thread = new ThreadPoolComponent(this);
            Components.Add(thread);
            Components.Add(bloom);

            // 1920x1080
            if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width == 1920 && GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height == 1080)
            {
                this.graphics.PreferredBackBufferWidth = 1920;
                this.graphics.PreferredBackBufferHeight = 1080;
                this.graphics.ApplyChanges();
            }
            else
            {
                // Frame is fixed to 1280x720  
                graphics.PreferredBackBufferWidth = 1280;
                graphics.PreferredBackBufferHeight = 720;
                graphics.ApplyChanges();
                        }

                #region Resizing screen
                // Both branches call ApplyChanges first, so the viewport read here already
                // reflects the chosen back-buffer size.
                Rectangle titleSafeArea = this.GraphicsDevice.Viewport.TitleSafeArea;
                // Frame is fixed to 1280x720  
                m_scaleAdjust = titleSafeArea.Width / 1280f;
                m_posAdjustX = titleSafeArea.Width / 1280f;
                // Vertical adjustment uses 720 as the reference height. A 1080-high safe area
                // gives 1.5, and a full 720-high one gives 1.0.
                m_posAdjustY = titleSafeArea.Height / 720f;
                #endregion


            Content.RootDirectory = "Content";

            // 166666 ticks of 100 ns is 16.6666 ms, one frame at 60 per second, matching
            // TargetFrameRate.
            TargetElapsedTime = TimeSpan.FromTicks(166666);

            // The screen manager is added to Components after bloom, and both screens are added
            // once here; NewGame adds no screens.
            screenManager = new ScreenManager(this);

            Components.Add(screenManager);
            screenManager.AddScreen(new BackgroundScreen(), null);
            screenManager.AddScreen(new MainMenuScreen(), null);
            
        }

        // Required to enable Bloom FX
        public static RenderTarget2D CloneRenderTarget(GraphicsDevice device, int numberLevels)
        {
            // Width and height follow the back buffer and multisampling matches it. Mipmaps are
            // requested whenever numberLevels is not 1: passing 1 gives a single level, while 0 or
            // 2 gives a mip chain. No depth buffer is attached. PreserveContents keeps the
            // target's contents when the device switches to another target and back.
            return new RenderTarget2D(device,
                                      device.PresentationParameters.BackBufferWidth,
                                      device.PresentationParameters.BackBufferHeight,
                                           numberLevels != 1,
                                      device.DisplayMode.Format,
                                      DepthFormat.None,
                                      device.PresentationParameters.MultiSampleCount,
                                      RenderTargetUsage.PreserveContents);
        }

        /// <summary>
        /// Starts a new game.
        /// </summary>
        private void NewGame()
        {
            // Reset the player's progress.

            m_brainrechargeDiscovered = false;
            // Only the discovered flags are reset; the trap timers and m_previousItemSel keep
            // their values.
            m_phaseshiftDiscovered = false;
            m_fanDiscovered = false;
            m_flashlightDiscovered = false;
            m_hoverboardDiscovered = false;
            m_cloudDiscovered = false;
            m_umbrellaDiscovered = false;
            m_stopDiscovered = false;
            m_ladderDiscovered = false;
            m_bombDiscovered = false;

            // Lives go back to 4, the same as the field's initial value, so a new game matches a
            // fresh start.
            livesIndex = 4;
            scoreIndex = 0;
            moneyIndex = 0;

            // The three store gates and the thirty level gates are all cleared, so every gate must
            // be completed again.
            StoreGate01Completed = false;
            StoreGate02Completed = false;
            StoreGate03Completed = false;

            LevelGate01Completed = false;
            LevelGate02Completed = false;
            LevelGate03Completed = false;

            LevelGate04Completed = false;
            LevelGate05Completed = false;
            LevelGate06Completed = false;

            LevelGate07Completed = false;
            LevelGate08Completed = false;
            LevelGate09Completed = false;
            LevelGate10Completed = false;

            LevelGate11Completed = false;
            LevelGate12Completed = false;
            LevelGate13Completed = false;

            LevelGate14Completed = false;
            LevelGate15Completed = false;
            LevelGate16Completed = false;

            LevelGate17Completed = false;
            LevelGate18Completed = false;
            LevelGate19Completed = false;
            LevelGate20Completed = false;

            LevelGate21Completed = false;
            LevelGate22Completed = false;
            LevelGate23Completed = false;

            LevelGate24Completed = false;
            LevelGate25Completed = false;
            LevelGate26Completed = false;

            LevelGate27Completed = false;
            LevelGate28Completed = false;
            LevelGate29Completed = false;
            LevelGate30Completed = false;

            // PlayingCredits is cleared so a new game started after the credits does not resume
            // them.
            PlayingCredits = false;

            // PreviousLevel and PlayerHealthIncrease return to 0, but the Level10, Level20 and
            // Level30 checkpoint flags are not touched.
            PreviousLevel = 0;
            PlayerHealthIncrease = 0;

            levelIndex = -1;

            // The started flag is set before the loading screen and the background task begin, so
            // it is already true while LoadMap runs.
            m_isGameStarted = true;
            

            // The loading screen is begun before LoadMap is queued, so it is already in place when
            // the background load can start.
            BeginLoadingScreen();

            // If a LoadMap task is already queued, a second NewGame call adds no duplicate. The
            // flag is set right after queuing, on the calling thread.
            if (!m_isLoadMapTaskQueued)
            {
                // LoadMap runs on the thread-pool component with no arguments, so it must read
                // everything it needs from the fields reset above.
                thread.AddTask(LoadMap, null, null);
                m_isLoadMapTaskQueued = true;
            }

        }
    }
}
