/*
 * Handles the game's level flow: it counts down item-discovery display timers, asks for a storage
 * device before starting a new game or saving or loading, and swaps the active Level between the
 * overworld map and the individual levels. NewSaveLoad is polled repeatedly. It uses
 * GameStorageRequested and GameStorageFound as a small state machine around the asynchronous Guide
 * storage selector, and it consumes the menu's request counters only once a connected device
 * exists. LoadMap and LoadNextLevel follow the same sequence: reset the film-filter effects, stop
 * the level music, choose an XML path, dispose the old Level and build a new one from the shared
 * gate-completion flags, then clear the loading flags and copy score and money across.
 * LoadNextLevel alternates between the two: from a non-map level it loads a map, and from the map
 * it picks a level from the gate the player reached. ReloadCurrentLevel only resets timers and
 * sanity on the existing Level.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace SirBobsAdventure
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class PlatformerGame : Microsoft.Xna.Framework.Game
    {
        // discoveries display duration
        private void TrapDiscoveries(GameTime gameTime)
        {
            // Each timer is decremented only while its item is discovered and the timer is still
            // positive. The check happens before the subtraction, so the last frame can leave it
            // slightly negative: 10 ms remaining minus a 16 ms frame gives -6 ms, and after that
            // it stays there.
            if(m_brainrechargeDiscovered && m_discoveredBrainrechargeTimer > TimeSpan.Zero ) m_discoveredBrainrechargeTimer -= gameTime.ElapsedGameTime; 
            if (m_phaseshiftDiscovered && m_discoveredPhaseshiftTimer > TimeSpan.Zero) m_discoveredPhaseshiftTimer -= gameTime.ElapsedGameTime; 
            if (m_fanDiscovered && m_discoveredFanTimer > TimeSpan.Zero) m_discoveredFanTimer -= gameTime.ElapsedGameTime; 
            if (m_flashlightDiscovered && m_discoveredFlashlightTimer > TimeSpan.Zero) m_discoveredFlashlightTimer -= gameTime.ElapsedGameTime; 
            if (m_hoverboardDiscovered && m_discoveredHoverboardTimer > TimeSpan.Zero) m_discoveredHoverboardTimer -= gameTime.ElapsedGameTime; 
            if (m_cloudDiscovered && m_discoveredCloudTimer > TimeSpan.Zero) m_discoveredCloudTimer -= gameTime.ElapsedGameTime; 
            if (m_umbrellaDiscovered && m_discoveredUmbrellaTimer > TimeSpan.Zero) m_discoveredUmbrellaTimer -= gameTime.ElapsedGameTime; 
            if (m_stopDiscovered && m_discoveredStopTimer > TimeSpan.Zero) m_discoveredStopTimer -= gameTime.ElapsedGameTime; 
            if (m_ladderDiscovered && m_discoveredLadderTimer > TimeSpan.Zero) m_discoveredLadderTimer -= gameTime.ElapsedGameTime;
            if (m_bombDiscovered && m_discoveredBombTimer > TimeSpan.Zero) m_discoveredBombTimer -= gameTime.ElapsedGameTime;
        }

        #region SaveLoad

        /// <summary>
        /// Meant to be called every frame while a new, save or load request is pending. The
        /// selector result arrives asynchronously, so one call may only start the request, and a
        /// later call finishes it and acts on the menu flags.
        /// </summary>
        void NewSaveLoad()
        {
            // Any exception in this block is caught and discarded. State changed before the throw,
            // such as GameStorageRequested, keeps its value for the next poll.
            try
            {
                // GameStorageRequested stops a second selector from opening while one is already
                // pending. The IAsyncResult is kept in result so later polls can check it.
                if (!Guide.IsVisible && !GameStorageRequested)
                {//if error occurs here, it is because you are on Xbox360 w/o storage device connected ( and click New./Load/Save too soon after starting game.)
                    GameStorageRequested = true;
                    result = Guide.BeginShowStorageDeviceSelector(controllingPlayerIndex, null, null);
                }

                // GameStorageFound ensures EndShowStorageDeviceSelector is called only once per
                // request. Later polls reuse the stored device.
                if (result.IsCompleted && !GameStorageFound)
                {
                    GameStorageFound = true;
                    device = Guide.EndShowStorageDeviceSelector(result);
                }

                // The menu flags act as counters: each is acted on only when it equals 1 and is
                // then decremented, so a request is consumed once. If several are set together,
                // they run in the order new, save, load within the same call.
                if (device != null && device.IsConnected)
                {
                    if (MenuScreen.NewGameActive == 1)
                    {
                        MenuScreen.NewGameActive--;
                        IsMapActive = true;
                        // PreviousLevel is otherwise set only by the gate branches of
                        // LoadNextLevel. Resetting it to 0 here means the next Level is built
                        // without a prior gate number.
                        PreviousLevel = 0;
                        NewGame();
                    }

                    if (MenuScreen.SaveGameActive == 1)
                    {
                        MenuScreen.SaveGameActive--;
                        SaveGame(device);
                    }

                    if (MenuScreen.LoadGameActive == 1)
                    {
                        MenuScreen.LoadGameActive--;
                        IsMapActive = true;
                        PreviousLevel = 0;
                        LoadGame(device);
                    }
                }
                else
                {
                    // Reached when the selector finished but gave no device, or the chosen device
                    // is no longer connected. Clearing both flags makes the next poll open the
                    // selector again.
                    if (GameStorageRequested && GameStorageFound)
                    {
                        // If our storage request has completed and we don't have a connected storage device,
                        // start over and ask for one again.
                        GameStorageRequested = false;
                        GameStorageFound = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Always builds the overworld from NewMap_03.xml with IsMapActive forced to true, whatever
        /// was active before. It does not touch levelIndex, unlike LoadNextLevel.
        /// </summary>
        void LoadMap()
        {
            // set volume
            MediaPlayer.Volume = 0.40f;

            // initialise film filter effects
            GrayFactorFX = 0.0f;
            // Both film-filter inputs go back to zero so effects from the previous level do not
            // carry onto the map.
            DistortFX = 0.0f;

            // choose the map level for then content pipeline to load
            string levelPath;

            // set the map type activation flags accordingly
            IsMapActive = true;
            // The map-type flag is set before the Level is constructed because IsMapActive is
            // passed into the constructor.
            m_IsDefaultScreenOn = false;

            // All nine per-level music instances are stopped so that only the map song plays
            // below.
            level01_musicInstance.Stop();
            level02_musicInstance.Stop();
            level03_musicInstance.Stop();
            level11_musicInstance.Stop();
            level12_musicInstance.Stop();
            level13_musicInstance.Stop();
            level21_musicInstance.Stop();
            level22_musicInstance.Stop();
            level23_musicInstance.Stop();

            // choose and play the map try from the first track
            
            MediaPlayer.IsRepeating = true;
            // MediaPlayer looping is switched on before Play so the map track repeats until
            // another song replaces it.
            MediaPlayer.Play(Content.Load<Song>("Sounds/87_constellations_0169"));            

            // load the map
            levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/NewMap_03.xml");
            // The old Level is disposed before the field is overwritten, which releases its
            // resources rather than leaving them to the new instance.
            if (level != null)
                level.Dispose();
            // The argument list must match the Level constructor's parameter order exactly. The
            // store and level gate flags carry the player's progress into the map.
            level = new Level(Services, 
                levelPath, 
                levelIndex, 
                IsMapActive, 
                livesIndex,
                StoreGate01Completed,
                StoreGate02Completed,
                StoreGate03Completed,
                LevelGate01Completed,
                LevelGate02Completed,
                LevelGate03Completed,
                LevelGate04Completed,
                LevelGate05Completed,
                LevelGate06Completed,
                LevelGate07Completed,
                LevelGate08Completed,
                LevelGate09Completed,
                LevelGate10Completed,
                LevelGate11Completed,
                LevelGate12Completed,
                LevelGate13Completed,
                LevelGate14Completed,
                LevelGate15Completed,
                LevelGate16Completed,
                LevelGate17Completed,
                LevelGate18Completed,
                LevelGate19Completed,
                LevelGate20Completed,
                LevelGate21Completed,
                LevelGate22Completed,
                LevelGate23Completed,
                LevelGate24Completed,
                LevelGate25Completed,
                LevelGate26Completed,
                LevelGate27Completed,
                LevelGate28Completed,
                LevelGate29Completed,
                LevelGate30Completed,
                PlayingCredits,
                PreviousLevel,
                PlayerHealthIncrease,
                Level10_CPComplete,
                Level20_CPComplete,
                Level30_CPComplete);

            // perform loading tasks
            m_IsLoading = false;
            // The loading flags are cleared only after the new Level exists, so code polling them
            // sees loading finish with a valid level in place. Clearing m_isLoadMapTaskQueued
            // stops the same load from running again.
            IsLoadingNow = false;
            m_isLoadMapTaskQueued = false;
            

            // reload current properties to the next level
            level.Score = scoreIndex;
            // Score and money are assigned after construction, so the values kept in scoreIndex
            // and moneyIndex overwrite whatever the new Level starts with.
            level.Money = moneyIndex;
        }


        /// <summary>
        /// Chooses the next Level from IsMapActive. When a non-map level is active, it loads a map
        /// (the tutorial map on the first run, otherwise NewMap_03). When the map is active, it
        /// loads the level or store for the gate the player reached, then flips IsMapActive so the
        /// next call goes the other way.
        /// </summary>
        void LoadNextLevel()
        {
            // set volume
            MediaPlayer.Volume = 0.40f;

            // initialise effects sent to the film filter post processor
            GrayFactorFX = 0.0f;
            DistortFX = 0.0f;

            // stop all level music sources
            level01_musicInstance.Stop();
            // Same stop sequence as LoadMap, so the new level starts with no leftover level music.
            level02_musicInstance.Stop();
            level03_musicInstance.Stop();

            level11_musicInstance.Stop();
            level12_musicInstance.Stop();
            level13_musicInstance.Stop();

            level21_musicInstance.Stop();
            level22_musicInstance.Stop();
            level23_musicInstance.Stop();
            
            // initialise core music degradation act by sanity to zero,
            // so we have only 1 chance to control (by generating % of previous sanity)
            // backup level musicall back to 100%
            m_musicSanity = 0;

            
          
            // level path to hold the xml to be loaded into the content pipeline
            string levelPath;

// critical block code which controls level/map progression

            if (IsMapActive == false)
            {
                // m_isGameStarted is not changed in this method, so this branch keeps loading
                // Test_02 as long as that flag stays false.
                if (m_isGameStarted == false)
                {
                    // first time played
                    // key map has npc help instructions
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/Test_02.xml");

                    // Setting IsMapActive here means the following call to this method takes the
                    // gate-selection branch.
                    IsMapActive = true;
                    m_IsDefaultScreenOn = true;
                }
                
                else
                { // just played the game before
                    // Unlike the first-run branch, this one starts the map song itself. The
                    // Test_02 branch leaves music to other code.
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/NewMap_03.xml");

                    IsMapActive = true;

                    // if the game was not started, at least it was being played before
                    // so we have the main prog music start up ;-)
                    MediaPlayer.IsRepeating = true;
                    // The map song is started only in this branch; the first-run branch above does
                    // not play it.
                    MediaPlayer.Play(Content.Load<Song>("Sounds/87_constellations_0169"));

                    m_IsDefaultScreenOn = false;
                }
            }
            else
            { // it is the main map

                // but keeping track level progression
                if (level.ReachedLevelGate > 0)
                    levelIndex = level.ReachedLevelGate - 2; // subtract from index as underlying level progression mechanism is based on a 0-based counter
               
                // store pickup vSt03
                if (level.ReachedLevelGate == 201)
                {
                    // Before this chain, a positive ReachedLevelGate sets levelIndex to the gate
                    // minus 2. Gate 201 gives 199, which becomes 200 after the increment below.
                    // The three store gates are tested first, so they win before any levelIndex
                    // alternative can match.
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/Store_01.xml");
                    // PreviousLevel records which gate was entered. It is passed into the Level
                    // constructor below and again whenever LoadMap rebuilds the map.
                    PreviousLevel = 201;
                }

                // store pickup vSt04
                else if (level.ReachedLevelGate == 202)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/Store_02.xml");
                    PreviousLevel = 202;
                }

                // store pickup vSt07
                else if (level.ReachedLevelGate == 203)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/Store_03.xml");
                    PreviousLevel = 203;
                }
                
                // 01 The Duke Web Site (gate 1)
                else if (level.ReachedLevelGate == 1 || levelIndex == -1)
                {
                    // Each level branch matches either the gate number or levelIndex equal to the
                    // gate minus 2. For example, gate 5 sets levelIndex to 3: checks 1 to 4 fail,
                    // this chain reaches the gate-5 test, loads level_05 and stores 5 in
                    // PreviousLevel. If ReachedLevelGate is 0 or less, levelIndex keeps its old
                    // value, and that value alone selects the level.
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_01.xml");
                    PreviousLevel = 1;
                }

                // 02 UK IP Web Page (gate 2) *
                else if (level.ReachedLevelGate == 2 || levelIndex == 0)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_02.xml");
                    PreviousLevel = 2;
                }

                // 03 Princeton Web Page (gate 3)
                else if (level.ReachedLevelGate == 3 || levelIndex == 1)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_03.xml");
                    PreviousLevel = 3;
                }

                // 04 The Google Map (gate 4)
                else if (level.ReachedLevelGate == 4 || levelIndex == 2)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_04.xml");
                    // The gate number and the file number are always the same. Adding a level
                    // means adding a branch with both the gate test and the matching levelIndex
                    // test.
                    PreviousLevel = 4;
                }

                // 05 The Elec Mag Page (gate 5)
                else if (level.ReachedLevelGate == 5 || levelIndex == 3)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_05.xml");
                    PreviousLevel = 5;
                }

                // 06 Bio Agritech Page (gate 6)
                else if (level.ReachedLevelGate == 6 || levelIndex == 4)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_06.xml");
                    PreviousLevel = 6;
                }

                // 07 Tchinese Page gate 7
                else if (level.ReachedLevelGate == 7 || levelIndex == 5)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_07.xml");
                    PreviousLevel = 7;
                }

                // 08 Chem Eng Profile (gate 8)
                else if (level.ReachedLevelGate == 8 || levelIndex == 6)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_08.xml");
                    PreviousLevel = 8;
                }

                // 09 Mech Eng (gate 9) 
                else if (level.ReachedLevelGate == 9 || levelIndex == 7)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_09.xml");
                    PreviousLevel = 9;
                }
                // 10 CMC (gate 10) *
                else if (level.ReachedLevelGate == 10 || levelIndex == 8)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_10.xml");
                    PreviousLevel = 10;
                }
                // 11 Hydrogen Helium Page (gate 11)
                else if (level.ReachedLevelGate == 11 || levelIndex == 9)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_11.xml");
                    PreviousLevel = 11;
                }
                // 12 Vector Calculator (gate 12)
                else if (level.ReachedLevelGate == 12 || levelIndex == 10)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_12.xml");
                    PreviousLevel = 12;
                }
                // 13 Math Web Site (gate 13)
                else if (level.ReachedLevelGate == 13 || levelIndex == 11)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_13.xml");
                    PreviousLevel = 13;
                }
                // 14 Duke Web Site Quotes Page (gate 14)
                else if (level.ReachedLevelGate == 14 || levelIndex == 12)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_14.xml");
                    PreviousLevel = 14;
                }
                // 15 Support Move Large module web page
                else if (level.ReachedLevelGate == 15 || levelIndex == 13)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_15.xml");
                    PreviousLevel = 15;
                }

                // 16 Support Moves Email
                else if (level.ReachedLevelGate == 16 || levelIndex == 14)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_16.xml");
                    PreviousLevel = 16;
                }

                // 17 ASUS Web Page
                else if (level.ReachedLevelGate == 17 || levelIndex == 15)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_17.xml");
                    PreviousLevel = 17;
                }
                // 18 Web Page
                else if (level.ReachedLevelGate == 18 || levelIndex == 16)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_18.xml");
                    PreviousLevel = 18;
                }
                // 19 Duke Translators Web PAge
                else if (level.ReachedLevelGate == 19 || levelIndex == 17)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_19.xml");
                    PreviousLevel = 19;
                }
                // 20 Web Page
                else if (level.ReachedLevelGate == 20 || levelIndex == 18)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_20.xml");
                    PreviousLevel = 20;
                }
                // 21 Web Page
                else if (level.ReachedLevelGate == 21 || levelIndex == 19)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_21.xml");
                    PreviousLevel = 21;
                }
                // 22 Web Page
                else if (level.ReachedLevelGate == 22 || levelIndex == 20)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_22.xml");
                    PreviousLevel = 22;
                }
                // 23 Web Page
                else if (level.ReachedLevelGate == 23 || levelIndex == 21)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_23.xml");
                    PreviousLevel = 23;
                }
                // 24 Web Page
                else if (level.ReachedLevelGate == 24 || levelIndex == 22)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_24.xml");
                    PreviousLevel = 24;
                }
                // 25 Web Page
                else if (level.ReachedLevelGate == 25 || levelIndex == 23)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_25.xml");
                    PreviousLevel = 25;
                }
                // 26 Graduation Web Page
                else if (level.ReachedLevelGate == 26 || levelIndex == 24)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_26.xml");
                    PreviousLevel = 26;
                }
                // 27 Email
                else if (level.ReachedLevelGate == 27 || levelIndex == 25)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_27.xml");
                    PreviousLevel = 27;
                }
                // 28 Email
                else if (level.ReachedLevelGate == 28 || levelIndex == 26)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_28.xml");
                    PreviousLevel = 28;
                }
                // 29 Graduation Web Page
                else if (level.ReachedLevelGate == 29 || levelIndex == 27)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_29.xml");
                    PreviousLevel = 29;
                }
                // 30 Your New Smart Devices Program
                else if (level.ReachedLevelGate == 30 || levelIndex == 28)
                {
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/level_30.xml");
                    // Gate 30 is the last level branch. Any gate or levelIndex that matches none
                    // of the tests falls to the else below and reloads NewMap_03, for example gate
                    // 0 with levelIndex 29.
                    PreviousLevel = 30;
                }

                else
                    levelPath = Path.Combine(StorageContainer.TitleLocation, "Content/Levels/NewMap_03.xml");


                // key progression code
                levelIndex = ++levelIndex; // increase level of progression counter
                // Runs on every map path, including that fallback, after levelIndex has been
                // increased by one (gate 5 gives 3, then 4). Clearing IsMapActive marks the Level
                // built below as a non-map level and sends the next call back to the map branch.
                IsMapActive = false;
                // The selected item goes back to BRAINRECHARGE each time a level is entered from
                // the map.
                m_previousItemSel = BRAINRECHARGE;
            }

            // Disposed only when a Level already exists. The map branch above reads
            // level.ReachedLevelGate without such a check, so that branch expects a Level to be
            // present.
            if (level != null)
                level.Dispose();
            // Receives levelIndex and IsMapActive after this method changed them, so the new Level
            // is built with the values for the level being entered rather than the one left.
            level = new Level(Services, 
                levelPath, 
                levelIndex, 
                IsMapActive, 
                livesIndex,
                StoreGate01Completed,
                StoreGate02Completed,
                StoreGate03Completed,
                LevelGate01Completed,
                LevelGate02Completed,
                LevelGate03Completed,
                LevelGate04Completed,
                LevelGate05Completed,
                LevelGate06Completed,
                LevelGate07Completed,
                LevelGate08Completed,
                LevelGate09Completed,
                LevelGate10Completed,
                LevelGate11Completed,
                LevelGate12Completed,
                LevelGate13Completed,
                LevelGate14Completed,
                LevelGate15Completed,
                LevelGate16Completed,
                LevelGate17Completed,
                LevelGate18Completed,
                LevelGate19Completed,
                LevelGate20Completed,
                LevelGate21Completed,
                LevelGate22Completed,
                LevelGate23Completed,
                LevelGate24Completed,
                LevelGate25Completed,
                LevelGate26Completed,
                LevelGate27Completed,
                LevelGate28Completed,
                LevelGate29Completed,
                LevelGate30Completed,
                PlayingCredits,
                PreviousLevel,
                PlayerHealthIncrease,
                Level10_CPComplete,
                Level20_CPComplete,
                Level30_CPComplete);

            // perform any loading tasks
            m_IsLoading = false;
            IsLoadingNow = false;
            // Clearing the queued flag marks this transition as done, so the same request is not
            // carried out twice.
            m_isLoadNextLevelTaskQueued = false;

            // reproduce the current properties to the next level
            level.Score = scoreIndex; // retain score
            // As in LoadMap, these assignments come after construction so the running totals
            // overwrite the new Level's starting values.
            level.Money = moneyIndex; // retain money
        }

        /// <summary>
        /// Resets a retry on the existing Level object: film effects, music sanity, the level
        /// clock, and the sanity state. Nothing is disposed or rebuilt, so anything else the Level
        /// holds keeps its current value.
        /// </summary>
        void ReloadCurrentLevel()
        {
            GrayFactorFX = 0.0f;
            DistortFX = 0.0f;

            m_musicSanity = 0;
            // The level clock restarts at 15 minutes regardless of how much time was left.
            level.TimeRemaining = TimeSpan.FromMinutes(15.0);
            
            // Sanity restarts at 1, with its timer set to 45 seconds.
            level.SanityLevel = 1;
            level.SanityTimer = TimeSpan.FromSeconds(45);
        }
        #endregion
    }
}
