/*
 * Keeps the player's progress in an XML save file inside a storage container, loads the startup
 * content, and runs the per-frame update. LoadGame and SaveGame copy the same set of fields
 * between the game's state and a SaveGameData object. LoadGame then queues the map load on the
 * worker thread. LoadContent loads fonts, loading screens, level music and shader effects, and
 * caches the effect parameter handles that Update later writes to. It then queues the rest of the
 * graphics on the worker thread and starts the first level. Update takes player input only once
 * loading has finished. It maps the level's sanity value to a music pitch and to shader values
 * that drift toward targets each frame, are clamped, and are then pushed to the effects.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System;
#endregion

namespace SirBobsAdventure
{
    public partial class PlatformerGame : Microsoft.Xna.Framework.Game
    {
        #region Saving/Loading

        /// <summary>
        /// Restores progress from savegame.sav in the "The Brain of Bob" container of the given
        /// device. When the file does not exist the container is released and a fresh game starts
        /// instead. When it does exist, the deserialized fields overwrite the current state and a
        /// map load is queued.
        /// </summary>
        private void LoadGame(Microsoft.Xna.Framework.Storage.StorageDevice device)
        {
            // Open a storage container.
            using Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("The Brain of Bob");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "savegame.sav");

            // Check to see whether the save exists.
            if (!File.Exists(filename))
            {
                // If not, dispose of the container and start a new game.
                container.Dispose();
                // With no save file the method ends here, and none of the state below is touched.
                NewGame();
            }
            else
            {
                // Open the file.
                using FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read);

                // Read the data from the file.
                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));

                // The reader rejects any DTD and has no resolver, so the save XML cannot pull in
                // entities or outside documents. A file that contains a DTD makes the read throw
                // instead.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                XmlReader reader = XmlReader.Create(stream, settings);

                // A malformed file, or one whose shape does not match SaveGameData, throws here.
                // The exception is not caught in this method and passes to the caller.
                SaveGameData data = (SaveGameData)serializer.Deserialize(reader);

                // Close the file.
                stream.Close();

                // Dispose the container.
                container.Dispose();

                // This field-by-field copy must stay in step with the one in SaveGame. A field
                // that is written but not read here keeps whatever value the running game already
                // had.
                m_brainrechargeDiscovered = data.save_brainrechargeDiscovered;
                m_phaseshiftDiscovered = data.save_phaseshiftDiscovered;
                m_fanDiscovered = data.save_fanDiscovered;
                m_flashlightDiscovered = data.save_flashlightDiscovered;
                m_hoverboardDiscovered = data.save_hoverboardDiscovered;
                m_cloudDiscovered = data.save_cloudDiscovered;
                m_umbrellaDiscovered = data.save_umbrellaDiscovered;
                m_stopDiscovered = data.save_stopDiscovered;
                m_ladderDiscovered = data.save_ladderDiscovered;
                m_bombDiscovered = data.save_bombDiscovered;

                // Restores the lives, score and money indexes exactly as stored, with no range
                // check.
                livesIndex = data.save_livesIndex;
                scoreIndex = data.save_scoreIndex;
                moneyIndex = data.save_moneyIndex;

                // The three store gates and, below, the thirty level gates are restored one flag
                // each.
                StoreGate01Completed = data.save_StoreGate01Completed;
                StoreGate02Completed = data.save_StoreGate02Completed;
                StoreGate03Completed = data.save_StoreGate03Completed;

                LevelGate01Completed = data.save_LevelGate01Completed;
                LevelGate02Completed = data.save_LevelGate02Completed;
                LevelGate03Completed = data.save_LevelGate03Completed;
                LevelGate04Completed = data.save_LevelGate04Completed;
                LevelGate05Completed = data.save_LevelGate05Completed;
                LevelGate06Completed = data.save_LevelGate06Completed;
                LevelGate07Completed = data.save_LevelGate07Completed;
                LevelGate08Completed = data.save_LevelGate08Completed;
                LevelGate09Completed = data.save_LevelGate09Completed;
                LevelGate10Completed = data.save_LevelGate10Completed;
                LevelGate11Completed = data.save_LevelGate11Completed;
                LevelGate12Completed = data.save_LevelGate12Completed;
                LevelGate13Completed = data.save_LevelGate13Completed;
                LevelGate14Completed = data.save_LevelGate14Completed;
                LevelGate15Completed = data.save_LevelGate15Completed;
                LevelGate16Completed = data.save_LevelGate16Completed;
                LevelGate17Completed = data.save_LevelGate17Completed;
                LevelGate18Completed = data.save_LevelGate18Completed;
                LevelGate19Completed = data.save_LevelGate19Completed;
                LevelGate20Completed = data.save_LevelGate20Completed;
                LevelGate21Completed = data.save_LevelGate21Completed;
                LevelGate22Completed = data.save_LevelGate22Completed;
                LevelGate23Completed = data.save_LevelGate23Completed;
                LevelGate24Completed = data.save_LevelGate24Completed;
                LevelGate25Completed = data.save_LevelGate25Completed;
                LevelGate26Completed = data.save_LevelGate26Completed;
                LevelGate27Completed = data.save_LevelGate27Completed;
                LevelGate28Completed = data.save_LevelGate28Completed;
                LevelGate29Completed = data.save_LevelGate29Completed;
                LevelGate30Completed = data.save_LevelGate30Completed;

                // The credits flag, the previous level and the health bonus are restored last.
                PlayingCredits = data.save_PlayingCredits;
                PreviousLevel = data.save_PreviousLevel;
                PlayerHealthIncrease = data.save_PlayerHealthIncrease;

                // With levelIndex at -1, the level number Update computes as levelIndex + 1 is 0,
                // which matches none of its music-pitch branches.
                levelIndex = -1; 
                // Marking the game as started is one of the three conditions Update checks before
                // it takes input or updates the level.
                m_isGameStarted = true;
                BeginLoadingScreen();

                // The flag stops a second LoadMap task from being queued while one is already
                // pending. It is set right after the task is added.
                if (!m_isLoadMapTaskQueued)
                {
                    //load the map
                    thread.AddTask(new TaskFunction(LoadMap), null, null);
                    m_isLoadMapTaskQueued = true;
                }

            }
        }

        /// <summary>
        /// Mirror of LoadGame: gathers the discovery flags, counters, gate flags and credits/health
        /// state into a SaveGameData object, then writes it as XML to savegame.sav. FileMode.Create
        /// makes an existing save get overwritten rather than appended to. The data is built before
        /// the container is opened, so the container stays open only while the file is being
        /// written.
        /// </summary>
        private void SaveGame(Microsoft.Xna.Framework.Storage.StorageDevice device)
        {

            // Create the data to save.
            SaveGameData data = new SaveGameData();

            // Find trap discovery values
            data.save_brainrechargeDiscovered = m_brainrechargeDiscovered;
            data.save_phaseshiftDiscovered = m_phaseshiftDiscovered;
            data.save_fanDiscovered = m_fanDiscovered;
            data.save_flashlightDiscovered = m_flashlightDiscovered;
            data.save_hoverboardDiscovered = m_hoverboardDiscovered;
            data.save_cloudDiscovered = m_cloudDiscovered;
            data.save_umbrellaDiscovered = m_umbrellaDiscovered;
            data.save_stopDiscovered = m_stopDiscovered;
            data.save_ladderDiscovered = m_ladderDiscovered;
            data.save_bombDiscovered = m_bombDiscovered;

            data.save_livesIndex = livesIndex;
            data.save_scoreIndex = scoreIndex;
            data.save_moneyIndex = moneyIndex;

            data.save_StoreGate01Completed = StoreGate01Completed;
            data.save_StoreGate02Completed = StoreGate02Completed;
            data.save_StoreGate03Completed = StoreGate03Completed;

            data.save_LevelGate01Completed = LevelGate01Completed;
            data.save_LevelGate02Completed = LevelGate02Completed;
            data.save_LevelGate03Completed = LevelGate03Completed;
            data.save_LevelGate04Completed = LevelGate04Completed;
            data.save_LevelGate05Completed = LevelGate05Completed;
            data.save_LevelGate06Completed = LevelGate06Completed;
            data.save_LevelGate07Completed = LevelGate07Completed;
            data.save_LevelGate08Completed = LevelGate08Completed;
            data.save_LevelGate09Completed = LevelGate09Completed;
            data.save_LevelGate10Completed = LevelGate10Completed;
            data.save_LevelGate11Completed = LevelGate11Completed;
            data.save_LevelGate12Completed = LevelGate12Completed;
            data.save_LevelGate13Completed = LevelGate13Completed;
            data.save_LevelGate14Completed = LevelGate14Completed;
            data.save_LevelGate15Completed = LevelGate15Completed;
            data.save_LevelGate16Completed = LevelGate16Completed;
            data.save_LevelGate17Completed = LevelGate17Completed;
            data.save_LevelGate18Completed = LevelGate18Completed;
            data.save_LevelGate19Completed = LevelGate19Completed;
            data.save_LevelGate20Completed = LevelGate20Completed;
            data.save_LevelGate21Completed = LevelGate21Completed;
            data.save_LevelGate22Completed = LevelGate22Completed;
            data.save_LevelGate23Completed = LevelGate23Completed;
            data.save_LevelGate24Completed = LevelGate24Completed;
            data.save_LevelGate25Completed = LevelGate25Completed;
            data.save_LevelGate26Completed = LevelGate26Completed;
            data.save_LevelGate27Completed = LevelGate27Completed;
            data.save_LevelGate28Completed = LevelGate28Completed;
            data.save_LevelGate29Completed = LevelGate29Completed;
            data.save_LevelGate30Completed = LevelGate30Completed;

            data.save_PlayingCredits = PlayingCredits;
            data.save_PreviousLevel = PreviousLevel;
            data.save_PlayerHealthIncrease = PlayerHealthIncrease;

            // Open a storage container.
            using Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("The Brain of Bob");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "savegame.sav");

            // Open the file, creating it if necessary.
            using FileStream stream = File.Open(filename, FileMode.Create);

            // Convert the object to XML data and put it in the stream.
            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));

            // XmlSerializer writes the whole object graph in one call. The output is the same
            // shape that LoadGame reads back with its restricted reader.
            serializer.Serialize(stream, data);

            // Close the file.
            stream.Close();

            // Dispose the container, to commit changes.
            container.Dispose();
        }
        #endregion

        /// <summary>
        /// Creates the sprite batch and loads the fonts, loading-screen textures, level music and
        /// shader effects. It then queues the remaining graphics on the worker thread and begins
        /// the first level behind a loading screen.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            hudFont = Content.Load<SpriteFont>("Fonts/Hud");
            creditsFont = Content.Load<SpriteFont>("Fonts/credits");

            //loading screens
            m_LOAD_default0 = Content.Load<Texture2D>("LoadingScreens/Load_Default0");
            // The six default loading screens, one advice screen and one picture screen are loaded
            // here, up front, so a loading screen can be drawn while the rest of the graphics
            // load.
            m_LOAD_default1 = Content.Load<Texture2D>("LoadingScreens/Load_Default1");
            m_LOAD_default2 = Content.Load<Texture2D>("LoadingScreens/Load_Default2");
            m_LOAD_default3 = Content.Load<Texture2D>("LoadingScreens/Load_Default3");
            m_LOAD_default4 = Content.Load<Texture2D>("LoadingScreens/Load_Default4");
            m_LOAD_default5 = Content.Load<Texture2D>("LoadingScreens/Load_Default5");

            m_LOAD_advice01 = Content.Load<Texture2D>("LoadingScreens/Load_Advice01");

            m_LOAD_pic10 = Content.Load<Texture2D>("LoadingScreens/Load_Pic10");

            // All nine level music fields load the same "Sounds/heart" asset.
            level01_musicEffect = Content.Load<SoundEffect>("Sounds/heart");
            level02_musicEffect = Content.Load<SoundEffect>("Sounds/heart");
            level03_musicEffect = Content.Load<SoundEffect>("Sounds/heart");
            level11_musicEffect = Content.Load<SoundEffect>("Sounds/heart");
            level12_musicEffect = Content.Load<SoundEffect>("Sounds/heart");
            level13_musicEffect = Content.Load<SoundEffect>("Sounds/heart");
            level21_musicEffect = Content.Load<SoundEffect>("Sounds/heart");
            level22_musicEffect = Content.Load<SoundEffect>("Sounds/heart");
            level23_musicEffect = Content.Load<SoundEffect>("Sounds/heart");

            // Each field still gets its own instance, so Update can set the pitch of one level's
            // track without affecting the others.
            level01_musicInstance = level01_musicEffect.CreateInstance();
            level02_musicInstance = level02_musicEffect.CreateInstance();
            level03_musicInstance = level03_musicEffect.CreateInstance();
            level11_musicInstance = level11_musicEffect.CreateInstance();
            level12_musicInstance = level12_musicEffect.CreateInstance();
            level13_musicInstance = level13_musicEffect.CreateInstance();
            level21_musicInstance = level21_musicEffect.CreateInstance();
            level22_musicInstance = level22_musicEffect.CreateInstance();
            level23_musicInstance = level23_musicEffect.CreateInstance();

            // The tracks loop so they keep playing for as long as a level lasts.
            level01_musicInstance.IsLooped = true;
            level02_musicInstance.IsLooped = true;
            level03_musicInstance.IsLooped = true;
            level11_musicInstance.IsLooped = true;
            level12_musicInstance.IsLooped = true;
            level13_musicInstance.IsLooped = true;
            level21_musicInstance.IsLooped = true;
            level22_musicInstance.IsLooped = true;
            level23_musicInstance.IsLooped = true;

            // Every track starts at half volume. Update only ever changes pitch, never volume.
            level01_musicInstance.Volume = 0.5f;
            level02_musicInstance.Volume = 0.5f;
            level03_musicInstance.Volume = 0.5f;
            level11_musicInstance.Volume = 0.5f;
            level12_musicInstance.Volume = 0.5f;
            level13_musicInstance.Volume = 0.5f;
            level21_musicInstance.Volume = 0.5f;
            level22_musicInstance.Volume = 0.5f;
            level23_musicInstance.Volume = 0.5f;

            //shader stuff
            lightenEffect = Content.Load<Effect>("Effects/Lighten");
            // The parameter handles cached below are the only way Update reaches these shaders.
            // The handles must be assigned before the first Update that runs with the map
            // inactive.
            darkenEffect = Content.Load<Effect>("Effects/Darken");
            grayscaleEffect = Content.Load<Effect>("Effects/GrayScale");

            // The distortion, position-offset and gray-factor parameters all come from the
            // grayscale effect.
            DistortFXParam = grayscaleEffect.Parameters["DistortFX"];
            PosXAdjustFXParam = grayscaleEffect.Parameters["PosXAdjustFX"];
            PosYAdjustFXParam = grayscaleEffect.Parameters["PosYAdjustFX"];
            GrayFactorFXParam = grayscaleEffect.Parameters["GrayFactorFX"];

            // The light width and height parameters come from the darken effect instead.
            LightHeightFXParam = darkenEffect.Parameters["LightHeightFX"];
            LightWidthFXParam = darkenEffect.Parameters["LightWidthFX"];

            // The low and high factor parameters also belong to the grayscale effect, not the
            // darken one.
            LowFactorFXParam = grayscaleEffect.Parameters["LowFactorFX"];
            HighFactorFXParam = grayscaleEffect.Parameters["HighFactorFX"];

            // ShaderTexture is created with the same width, height and surface format as the
            // cloned render target, so the two can be used together.
            ShaderRenderTarget = CloneRenderTarget(GraphicsDevice, 1);
            ShaderTexture = new Texture2D(GraphicsDevice, ShaderRenderTarget.Width, ShaderRenderTarget.Height, false, ShaderRenderTarget.Format);

            //initialize discovery timers
            m_discoveredBrainrechargeTimer = TimeSpan.Zero;
            // The ten discovery timers start at zero before any trap discovery is handled in
            // Update.
            m_discoveredPhaseshiftTimer = TimeSpan.Zero;
            m_discoveredFanTimer = TimeSpan.Zero;
            m_discoveredFlashlightTimer = TimeSpan.Zero;
            m_discoveredHoverboardTimer = TimeSpan.Zero;
            m_discoveredCloudTimer = TimeSpan.Zero;
            m_discoveredUmbrellaTimer = TimeSpan.Zero;
            m_discoveredStopTimer = TimeSpan.Zero;
            m_discoveredLadderTimer = TimeSpan.Zero;
            m_discoveredBombTimer = TimeSpan.Zero;

            //load all the graphics in a separate thread
            thread.AddTask(new TaskFunction(LoadAllRemainingGraphics), null, null);

            // The loading screen starts while the queued graphics task runs on the worker thread.
            // Update keeps input off until m_AllGraphicsLoaded is true.
            BeginLoadingScreen();

            // The first level is started right away. Its content is loaded here in LoadContent,
            // not in Update.
            LoadNextLevel();
        }

        /// <summary>
        /// Runs one frame: input, presence, menu and music checks, checkpoint latching, sanity
        /// effects, save/load handling, trap discoveries, credits timing, the level update and the
        /// shader parameters. While the map is inactive, sanity 1 or lower gives a music pitch of
        /// 0, 2 gives -0.1, 3 gives -0.25, 4 gives -0.5 and 5 or more gives -0.8. Level numbers
        /// (levelIndex + 1) are grouped in threes onto nine tracks. For example, levelIndex 4 gives
        /// level 5, which bends the level02 track. Levels 10, 20 and 30 match no branch.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Get the input for our global instance of player's index
            controllingPlayerIndex = InputState.globalPlayerIndex;

            #region Gather Player Input

            // Input is ignored while a loading screen is up, while graphics are still loading, or
            // before a game has been started or loaded.
            if (!m_IsLoading
                && m_AllGraphicsLoaded
                && m_isGameStarted)
            {
                HandleInput();
            }

            #endregion

            // Presence, main menu and music checks run on every frame, including while loading.
            XboxLIVEPresence();

            MainMenuCheck();

            ChangeMusic();

            // The checkpoint flags latch: once the level reports a checkpoint, the game-level flag
            // stays true. Nothing in this method sets it back to false.
            if (level.Level10_Checkpoint) Level10_CPComplete = true;
            if (level.Level20_Checkpoint) Level20_CPComplete = true;
            if (level.Level30_Checkpoint) Level30_CPComplete = true;

            //make sanity change music
            if (!IsMapActive)
            {
                //get sanity levels from the level to check against shader and music
                if (level.SanityLevel <= 1)
                    m_musicSanity = 0;
                else if (level.SanityLevel == 2)
                    m_musicSanity = -0.1f;
                else if (level.SanityLevel == 3)
                    m_musicSanity = -0.25f;
                else if (level.SanityLevel == 4)
                    m_musicSanity = -0.5f;
                else if (level.SanityLevel >= 5)
                    m_musicSanity = -0.8f;

                //set sanity music based on current level
                if (levelIndex + 1 == 1 || levelIndex + 1 == 4 || levelIndex + 1 == 7)
                    level01_musicInstance.Pitch = m_musicSanity;
                else if (levelIndex + 1 == 2 || levelIndex + 1 == 5 || levelIndex + 1 == 8)
                    level02_musicInstance.Pitch = m_musicSanity;
                else if (levelIndex + 1 == 3 || levelIndex + 1 == 6 || levelIndex + 1 == 9)
                    level03_musicInstance.Pitch = m_musicSanity;
                else if (levelIndex + 1 == 11 || levelIndex + 1 == 14 || levelIndex + 1 == 17)
                    level11_musicInstance.Pitch = m_musicSanity;
                else if (levelIndex + 1 == 12 || levelIndex + 1 == 15 || levelIndex + 1 == 18)
                    level12_musicInstance.Pitch = m_musicSanity;
                else if (levelIndex + 1 == 13 || levelIndex + 1 == 16 || levelIndex + 1 == 19)
                    level13_musicInstance.Pitch = m_musicSanity;
                else if (levelIndex + 1 == 21 || levelIndex + 1 == 24 || levelIndex + 1 == 27)
                    level21_musicInstance.Pitch = m_musicSanity;
                else if (levelIndex + 1 == 22 || levelIndex + 1 == 25 || levelIndex + 1 == 28)
                    level22_musicInstance.Pitch = m_musicSanity;
                else if (levelIndex + 1 == 23 || levelIndex + 1 == 26 || levelIndex + 1 == 29)
                    level23_musicInstance.Pitch = m_musicSanity;
            }

            // Any of the three menu flags set to 1 sends control to NewSaveLoad on this frame.
            if (MenuScreen.NewGameActive == 1
                || MenuScreen.SaveGameActive == 1
                || MenuScreen.LoadGameActive == 1)
            {
                NewSaveLoad();
            }
            
            // Trap discoveries are processed every frame, whether or not a menu is open.
            TrapDiscoveries(gameTime);

            // Copying the flag every frame keeps PlayingCredits current, so a save captures
            // whether the credits are running.
            PlayingCredits = m_playCredits;

            // The credits timer adds elapsed seconds only while the credits play. This method
            // never resets it.
            if (m_playCredits)
                m_creditsTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // The level advances only with no menu open, a started game and no loading in
            // progress. A menu count below zero is treated as a broken invariant and throws.
            if (MenuScreen.ActiveMenuCount == 0
             && m_isGameStarted
             && !m_IsLoading)
            {
                level.Update(gameTime);
            }
            else if (MenuScreen.ActiveMenuCount < 0)
            {
                throw new ArgumentOutOfRangeException("MenuScreen.ActiveMenuCount", "Active Menu Count has dropped below zero.");
            }

            // The shader values are recomputed only when the map is not active. While it is
            // active, the effects keep whatever values they were last given.
            if (!IsMapActive)
            {
                // DistortFX moves back and forth. From 0 it rises while sanity is not 1, and stops
                // rising at 10, 25 or 40 for sanity 2, 3 or 4, or at 50 in any case. It then falls
                // back toward 0. For example, at sanity 3 it climbs 0.005 per frame and takes 5000
                // frames to reach 25.
                if (DistortFX <= 0)
                {
                    if (level.SanityLevel != 1)
                        DistortFX_Raise = true;
                }
                else if (level.SanityLevel == 2 && DistortFX >= 10
                    || level.SanityLevel == 3 && DistortFX >= 25
                    || level.SanityLevel == 4 && DistortFX >= 40
                    || DistortFX >= 50)
                    DistortFX_Raise = false;

                // At sanity 1 the distortion is never allowed to rise, whatever the check above
                // decided.
                if (level.SanityLevel == 1)
                    DistortFX_Raise = false;

                if (DistortFX_Raise)
                    DistortFX += 0.005f;
                else if (!DistortFX_Raise)
                {
                    // At sanity 1 the distortion falls six times faster (0.03 instead of 0.005 per
                    // frame), so it clears quickly.
                    if (level.SanityLevel == 1)
                        DistortFX -= 0.03f;
                    else
                        DistortFX -= 0.005f;
                }

                // The offset grows with both camera position and distortion. For example,
                // CameraPosX 320 with DistortFX 25 gives (320 / 16) * (25 / 50) = 10.
                PosXAdjustFX = ((level.CameraPosX / 16) * (DistortFX / 50));
                PosYAdjustFX = ((level.CameraPosY / 16) * (DistortFX / 50));

                //Sanity Adjustments
                if (level.SanityLevel == 1)
                {
                    // Sanity 1 and 2 pull the gray factor down toward 0 by 0.1 per frame. They
                    // also move the low and high factors toward 1 by 0.005 per frame.
                    if (GrayFactorFX > 0)
                        GrayFactorFX -= 0.1f;
                    if (LowFactorFX > 1)
                        LowFactorFX -= 0.005f;
                    else if (LowFactorFX < 1)
                        LowFactorFX += 0.005f;
                    if (HighFactorFX > 1)
                        HighFactorFX -= 0.005f;
                    else if (HighFactorFX < 1)
                        HighFactorFX += 0.005f;
                }
                else if (level.SanityLevel == 2)
                {
                    if (GrayFactorFX > 0)
                        GrayFactorFX -= 0.1f;
                    if (LowFactorFX > 1)
                        LowFactorFX -= 0.005f;
                    else if (LowFactorFX < 1)
                        LowFactorFX += 0.005f;
                    if (HighFactorFX > 1)
                        HighFactorFX -= 0.005f;
                    else if (HighFactorFX < 1)
                        HighFactorFX += 0.005f;
                }
                else if (level.SanityLevel == 3)
                {
                    // At sanity 3 the gray factor rises slowly toward 20 by 0.01 per frame, and
                    // drops faster by 0.1 if it is above 20.
                    if (GrayFactorFX < 20)
                        GrayFactorFX += 0.01f;
                    else if (GrayFactorFX > 20)
                        GrayFactorFX -= 0.1f;
                    if (LowFactorFX > 1)
                        LowFactorFX -= 0.005f;
                    else if (LowFactorFX < 1)
                        LowFactorFX += 0.005f;
                    if (HighFactorFX > 1)
                        HighFactorFX -= 0.005f;
                    else if (HighFactorFX < 1)
                        HighFactorFX += 0.005f;
                }
                else if (level.SanityLevel == 4)
                {
                    if (GrayFactorFX < 20)
                        GrayFactorFX += 0.01f;
                    else if (GrayFactorFX > 20)
                        GrayFactorFX -= 0.1f;
                    // At sanity 4 and 5 the low factor moves toward 0.5 and the high factor toward
                    // 2, which widens the gap between them.
                    if (LowFactorFX > 0.5)
                        LowFactorFX -= 0.005f;
                    else if (LowFactorFX < 0.5)
                        LowFactorFX += 0.005f;
                    if (HighFactorFX > 2)
                        HighFactorFX -= 0.005f;
                    else if (HighFactorFX < 2)
                        HighFactorFX += 0.005f;
                }
                else if (level.SanityLevel == 5)
                {
                    // At sanity 5 the gray factor only rises. The clamp below holds it at 20.
                    if (GrayFactorFX < 20)
                        GrayFactorFX += 0.01f;
                    if (LowFactorFX > 0.5)
                        LowFactorFX -= 0.005f;
                    else if (LowFactorFX < 0.5)
                        LowFactorFX += 0.005f;
                    if (HighFactorFX > 2)
                        HighFactorFX -= 0.005f;
                    else if (HighFactorFX < 2)
                        HighFactorFX += 0.005f;
                }

                // The clamps fix the final ranges: gray 0 to 20, distortion 0 to 50, low 0 to 1,
                // high 1 to 2. This keeps a step such as the 0.03 distortion drop from pushing a
                // value below zero.
                GrayFactorFX = MathHelper.Clamp(GrayFactorFX, 0, 20);
                DistortFX = MathHelper.Clamp(DistortFX, 0, 50);
                LowFactorFX = MathHelper.Clamp(LowFactorFX, 0, 1);
                HighFactorFX = MathHelper.Clamp(HighFactorFX, 1, 2);

                // The clamped values are written through the handles cached in LoadContent, so the
                // next draw uses them.
                DistortFXParam.SetValue(DistortFX);
                PosXAdjustFXParam.SetValue(PosXAdjustFX);
                PosYAdjustFXParam.SetValue(PosYAdjustFX);
                GrayFactorFXParam.SetValue(GrayFactorFX);
                LowFactorFXParam.SetValue(LowFactorFX);
                HighFactorFXParam.SetValue(HighFactorFX);
            }

            // The base Game update runs last, after all of this frame's game state has been
            // changed.
            base.Update(gameTime);
        }
    }
}
