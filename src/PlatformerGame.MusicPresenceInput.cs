/*
 * Keeps music, Xbox LIVE presence and per-frame input in step with the current level or world map.
 * All three methods share fields such as levelIndex, IsMapActive, PreviousLevel and livesIndex.
 * ChangeMusic waits for loading to finish and then starts the matching track once, and
 * XboxLIVEPresence turns the same levelIndex into a presence mode and value. HandleInput reads
 * keyboard and gamepad, runs the leave-level prompt, pause, HUD and trap-info toggles, and on
 * death, timeout or exit reloads the level, advances, rolls credits or resets the whole run. Map
 * and level loads are not done inline: HandleInput begins the loading screen and queues LoadMap or
 * LoadNextLevel on the worker thread, each guarded by a queued flag so it is added at most once
 * while that flag stays set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SirBobsAdventure
{
    public partial class PlatformerGame : Microsoft.Xna.Framework.Game
    {
        // presence modes shown on Xbox LIVE
        private const GamerPresenceMode PresenceOnMap = (GamerPresenceMode)15;
        /// <summary>
        /// The modes are raw integer casts of GamerPresenceMode. In XboxLIVEPresence, normal levels
        /// use PresenceInLevel with a value, levels 9, 19 and 29 use PresenceAtBoss, indexes from
        /// 200 up use PresenceInStore, and any other unmatched index uses PresenceOther.
        /// </summary>
        private const GamerPresenceMode PresenceInLevel = (GamerPresenceMode)9;
        private const GamerPresenceMode PresenceAtBoss = (GamerPresenceMode)34;
        private const GamerPresenceMode PresenceInStore = (GamerPresenceMode)58;
        private const GamerPresenceMode PresenceOther = (GamerPresenceMode)46;

        /// <summary>
        /// Works on the end of loading, not on its state: m_WasLoading latches true on any call
        /// where m_IsLoading is set. A track starts only on the first call after m_IsLoading
        /// clears, and then the latch is reset, so repeated calls start music once per load rather
        /// than on every call.
        /// </summary>
        private void ChangeMusic()
        {// change music to match level

            // set to isloading - true
            if (m_IsLoading) m_WasLoading = true;
            // The latch is cleared even when the map is active or no case matches the index. In
            // that case nothing plays, and only a new load can trigger music again.
            if (m_WasLoading && !m_IsLoading)
            {
            // if level is loaded, play music
                if (!IsMapActive)
                {
                    // Tracks come in groups of three per world: 0–8 cycle level01/02/03, 10–18
                    // cycle level11/12/13 and 20–28 cycle level21/22/23. Indexes 9, 19 and 29 play
                    // the looping song instead. For example, levelIndex 14 is (14 − 10) mod 3 = 1
                    // into its world, so level12_musicInstance plays. Indexes outside 0–29, such
                    // as −1 or store indexes, start nothing.
                    if (levelIndex == 0)
                    {
                        // MediaPlayer is stopped first so a Song still going from a boss level or
                        // the credits does not play over the SoundEffectInstance track.
                        MediaPlayer.Stop();
                        // The pitch comes from m_musicSanity and is written on every start, so a
                        // reused instance always picks up the value current at load time.
                        level01_musicInstance.Pitch = m_musicSanity;
                        level01_musicInstance.Play();
                    }
                    else if (levelIndex == 1)
                    {
                        MediaPlayer.Stop();
                        level02_musicInstance.Pitch = m_musicSanity;
                        level02_musicInstance.Play();
                    }
                    else if (levelIndex == 2)
                    {
                        MediaPlayer.Stop();
                        level03_musicInstance.Pitch = m_musicSanity;
                        level03_musicInstance.Play();
                    }
                    else if (levelIndex == 3)
                    {
                        MediaPlayer.Stop();
                        level01_musicInstance.Pitch = m_musicSanity;
                        level01_musicInstance.Play();
                    }
                    else if (levelIndex == 4)
                    {
                        MediaPlayer.Stop();
                        level02_musicInstance.Pitch = m_musicSanity;
                        level02_musicInstance.Play();
                    }
                    else if (levelIndex == 5)
                    {
                        MediaPlayer.Stop();
                        level03_musicInstance.Pitch = m_musicSanity;
                        level03_musicInstance.Play();
                    }
                    else if (levelIndex == 6)
                    {
                        MediaPlayer.Stop();
                        level01_musicInstance.Pitch = m_musicSanity;
                        level01_musicInstance.Play();
                    }
                    else if (levelIndex == 7)
                    {
                        MediaPlayer.Stop();
                        level02_musicInstance.Pitch = m_musicSanity;
                        level02_musicInstance.Play();
                    }
                    else if (levelIndex == 8)
                    {
                        MediaPlayer.Stop();
                        level03_musicInstance.Pitch = m_musicSanity;
                        level03_musicInstance.Play();
                    }
                    // Play boss music
                    else if (levelIndex == 9)
                    {
                        // Boss levels use the MediaPlayer Song path instead of a
                        // SoundEffectInstance. IsRepeating is set before Play so the song loops
                        // for the whole level. ContentManager returns its cached asset when the
                        // same name is loaded again.
                        MediaPlayer.IsRepeating = true;
                        MediaPlayer.Play(Content.Load<Song>("Sounds/86_darknight_0126"));
                    }
                    else if (levelIndex == 10)
                    {
                        MediaPlayer.Stop();
                        level11_musicInstance.Pitch = m_musicSanity;
                        level11_musicInstance.Play();
                    }
                    else if (levelIndex == 11)
                    {
                        MediaPlayer.Stop();
                        level12_musicInstance.Pitch = m_musicSanity;
                        level12_musicInstance.Play();
                    }
                    else if (levelIndex == 12)
                    {
                        MediaPlayer.Stop();
                        level13_musicInstance.Pitch = m_musicSanity;
                        level13_musicInstance.Play();
                    }
                    else if (levelIndex == 13)
                    {
                        MediaPlayer.Stop();
                        level11_musicInstance.Pitch = m_musicSanity;
                        level11_musicInstance.Play();
                    }
                    else if (levelIndex == 14)
                    {
                        MediaPlayer.Stop();
                        level12_musicInstance.Pitch = m_musicSanity;
                        level12_musicInstance.Play();
                    }
                    else if (levelIndex == 15)
                    {
                        MediaPlayer.Stop();
                        level13_musicInstance.Pitch = m_musicSanity;
                        level13_musicInstance.Play();
                    }
                    else if (levelIndex == 16)
                    {
                        MediaPlayer.Stop();
                        level11_musicInstance.Pitch = m_musicSanity;
                        level11_musicInstance.Play();
                    }
                    else if (levelIndex == 17)
                    {
                        MediaPlayer.Stop();
                        level12_musicInstance.Pitch = m_musicSanity;
                        level12_musicInstance.Play();
                    }
                    else if (levelIndex == 18)
                    {
                        MediaPlayer.Stop();
                        level13_musicInstance.Pitch = m_musicSanity;
                        level13_musicInstance.Play();
                    }
                    // Play boss music again
                    else if (levelIndex == 19)
                    {
                        // Same looping song and handling as levelIndex 9.
                        MediaPlayer.IsRepeating = true;
                        MediaPlayer.Play(Content.Load<Song>("Sounds/86_darknight_0126"));
                    }
                    else if (levelIndex == 20)
                    {
                        MediaPlayer.Stop();
                        level21_musicInstance.Pitch = m_musicSanity;
                        level21_musicInstance.Play();
                    }
                    else if (levelIndex == 21)
                    {
                        MediaPlayer.Stop();
                        level22_musicInstance.Pitch = m_musicSanity;
                        level22_musicInstance.Play();
                    }
                    else if (levelIndex == 22)
                    {
                        MediaPlayer.Stop();
                        level23_musicInstance.Pitch = m_musicSanity;
                        level23_musicInstance.Play();
                    }
                    else if (levelIndex == 23)
                    {
                        MediaPlayer.Stop();
                        level21_musicInstance.Pitch = m_musicSanity;
                        level21_musicInstance.Play();
                    }
                    else if (levelIndex == 24)
                    {
                        MediaPlayer.Stop();
                        level22_musicInstance.Pitch = m_musicSanity;
                        level22_musicInstance.Play();
                    }
                    else if (levelIndex == 25)
                    {
                        MediaPlayer.Stop();
                        level23_musicInstance.Pitch = m_musicSanity;
                        level23_musicInstance.Play();
                    }
                    else if (levelIndex == 26)
                    {
                        MediaPlayer.Stop();
                        level21_musicInstance.Pitch = m_musicSanity;
                        level21_musicInstance.Play();
                    }
                    else if (levelIndex == 27)
                    {
                        MediaPlayer.Stop();
                        level22_musicInstance.Pitch = m_musicSanity;
                        level22_musicInstance.Play();
                    }
                    else if (levelIndex == 28)
                    {
                        MediaPlayer.Stop();
                        level23_musicInstance.Pitch = m_musicSanity;
                        level23_musicInstance.Play();
                    }
                    else if (levelIndex == 29)
                    {
                        MediaPlayer.IsRepeating = true;
                        MediaPlayer.Play(Content.Load<Song>("Sounds/86_darknight_0126"));
                    }
                }
                // reset "was loading" to false
                m_WasLoading = false;
            }
        }

        /// <summary>
        /// Writes presence for the gamer signed in on controllingPlayerIndex. SignedInGamers yields
        /// null when nobody is signed in on that index, and the check guards every property write
        /// below.
        /// </summary>
        private void XboxLIVEPresence()
        {
            if (Gamer.SignedInGamers[controllingPlayerIndex] != null)
            {
                // On the map only the mode changes; PresenceValue keeps whatever the last level
                // wrote.
                if (IsMapActive)
                    Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceOnMap;

                else {
                        // Normal levels report PresenceValue = levelIndex + 1, a one-based level
                        // number; for example, levelIndex 23 gives 24. Levels 9, 19 and 29 switch
                        // to PresenceAtBoss and leave the value untouched. Indexes of 200 or more
                        // take the store mode, and anything else, such as −1 or 30–199, takes
                        // PresenceOther.
                        if (levelIndex == 0)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 1; }// add level name and number
                        else if (levelIndex == 1)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 2; }
                        else if (levelIndex == 2)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 3; }
                        else if (levelIndex == 3)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 4; }
                        else if (levelIndex == 4)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 5; }
                        else if (levelIndex == 5)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 6; }
                        else if (levelIndex == 6)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 7; }
                        else if (levelIndex == 7)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 8; }
                        else if (levelIndex == 8)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 9; }
                        else if (levelIndex == 9)
                            Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceAtBoss;// boss
                        else if (levelIndex == 10)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 11; }
                        else if (levelIndex == 11)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 12; }
                        else if (levelIndex == 12)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 13; }
                        else if (levelIndex == 13)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 14; }
                        else if (levelIndex == 14)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 15; }
                        else if (levelIndex == 15)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 16; }
                        else if (levelIndex == 16)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 17; }
                        else if (levelIndex == 17)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 18; }
                        else if (levelIndex == 18)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 19; }
                        else if (levelIndex == 19)
                            Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceAtBoss;
                        else if (levelIndex == 20)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 21; }
                        else if (levelIndex == 21)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 22; }
                        else if (levelIndex == 22)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 23; }
                        else if (levelIndex == 23)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 24; }
                        else if (levelIndex == 24)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 25; }
                        else if (levelIndex == 25)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 26; }
                        else if (levelIndex == 26)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 27; }
                        else if (levelIndex == 27)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 28; }
                        else if (levelIndex == 28)
                        { Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInLevel; Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceValue = 29; }
                        else if (levelIndex == 29)
                            Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceAtBoss;
                        else if (levelIndex >= 200)
                            Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceInStore;
                        else
                            Gamer.SignedInGamers[controllingPlayerIndex].Presence.PresenceMode = PresenceOther;

                }
            }
        }

        /// <summary>
        /// Most actions fire on a press, not while a key is held: a press is a key or button that
        /// is down now and was up in the state saved on the previous call. Continue, pause and trap
        /// info instead read held state and handle repeats in their own way.
        /// </summary>
        private void HandleInput()
        {
            // Each device is read twice. These locals feed the held-state checks, while the
            // keyboardcurrentState and gamepadcurrentState fields carry across calls for press
            // detection.
            KeyboardState keyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(controllingPlayerIndex);
            // The old field value must be copied out before the field is overwritten. Swapping the
            // two lines would make previous and current equal, and no press would ever register.
            GamePadState last_gamepadcurrentState = gamepadcurrentState;
            gamepadcurrentState = GamePad.GetState(controllingPlayerIndex);

            // Same previous/current pattern as the gamepad, for the keyboard.
            KeyboardState last_keyboardcurrentState = keyboardcurrentState;
            keyboardcurrentState = Keyboard.GetState();

            // exit back to map?
            if (!IsMapActive)
            {
                // first test 
                //    this is to prevent clicking through multiple dialogs
                // then open dialog
                if (!m_LeaveLevel && (keyboardcurrentState.IsKeyDown(Keys.M) && last_keyboardcurrentState.IsKeyUp(Keys.M) ||
                    gamepadcurrentState.Buttons.Back == ButtonState.Pressed && last_gamepadcurrentState.Buttons.Back == ButtonState.Released))
                { m_LeaveLevel = true; }

                // then listen for input on whether to leave level
                else if (m_LeaveLevel)
                {
                    // Confirm is only tested in this else branch, so the press that opens the
                    // prompt cannot also confirm it. Space or A has to be pressed again on a later
                    // call.
                    if (keyboardcurrentState.IsKeyDown(Keys.Space) && last_keyboardcurrentState.IsKeyUp(Keys.Space) || 
                        gamepadcurrentState.Buttons.A == ButtonState.Pressed && last_gamepadcurrentState.Buttons.A == ButtonState.Released)
                    {
                        // Leaving a level costs a life only while at least 5 lives remain, as
                        // the leave prompt shows. Below that the count is left as is.
                        if (livesIndex >= 5) livesIndex--;

                        // PreviousLevel holds one value, so at most one of these matches. Leaving
                        // store level 201–203 with its chest unlocked takes one from
                        // PlayerHealthIncrease.
                        if (PreviousLevel == 201 && level.Chest01Unlocked) PlayerHealthIncrease--;
                        if (PreviousLevel == 202 && level.Chest02Unlocked) PlayerHealthIncrease--;
                        if (PreviousLevel == 203 && level.Chest03Unlocked) PlayerHealthIncrease--;

                        levelIndex = -1;    // it should be set to -1 since in LoadMap(), this is == to previous level
                        
                        // levelIndex is already −1 when the loading screen begins and the task is
                        // queued, so LoadMap on the worker thread sees the cleared index.
                        BeginLoadingScreen();
                        
                        // m_isLoadMapTaskQueued stays set after queuing. Until it is cleared,
                        // further confirm presses during loading add no second LoadMap task.
                        if (!m_isLoadMapTaskQueued)
                        {
                            thread.AddTask(LoadMap, null, null);
                            m_isLoadMapTaskQueued = true;
                        }
                    }

                    // cancel
                    else if (keyboardcurrentState.IsKeyDown(Keys.Escape) && last_keyboardcurrentState.IsKeyUp(Keys.Escape) || 
                        gamepadcurrentState.Buttons.B == ButtonState.Pressed && last_gamepadcurrentState.Buttons.B == ButtonState.Released)
                        m_LeaveLevel = false;
                }
            }
            else m_LeaveLevel = false;// weird, but saves me crash later


            // This is held state: it stays true on every call while Space or A is down. It becomes
            // a single press only through the comparison with wasContinuePressed in the branch
            // below.
            bool continuePressed = (keyboardState.IsKeyDown(Keys.Space) || gamePadState.IsButtonDown(Buttons.A));


            if (!IsMapActive)
            {
                // H or Y flips m_ShowHUD once per press, and only inside a level.
                if (keyboardcurrentState.IsKeyDown(Keys.H) && last_keyboardcurrentState.IsKeyUp(Keys.H) || gamepadcurrentState.Buttons.Y == ButtonState.Pressed && last_gamepadcurrentState.Buttons.Y == ButtonState.Released)
                {
                    if (m_ShowHUD) m_ShowHUD = false;
                    else m_ShowHUD = true;
                }
            }

            // Escape or Start is checked as held, but ActiveMenuCount == 0 keeps another
            // PauseMenuScreen from being added while any menu counts as active.
            if ((keyboardState.IsKeyDown(Keys.Escape) || gamePadState.IsButtonDown(Buttons.Start)) && MenuScreen.ActiveMenuCount==0)
            {
                // controllingPlayerIndex is passed with the screen so the pause menu is tied to
                // the same controller.
                screenManager.AddScreen(new PauseMenuScreen(), controllingPlayerIndex);
            }

            // go to next level, 
            // when continue was just pressed, or on the map or a level above 90, unless the credits are playing
            if ((continuePressed && !wasContinuePressed || IsMapActive || levelIndex > 90) && !m_playCredits)
            {
                // bob died
                if (!level.Player.IsAlive)
                {
                    // we have lives, remove a live and reset
                    if (livesIndex > 0)
                    {
                        // The enclosing branch runs on a fresh continue press, or on every call
                        // while on the map or with levelIndex above 90, and never while credits
                        // play. Here the player is dead with lives left. Score and money are
                        // copied from the level first, then a life is taken, the level is reloaded
                        // and StartNewLife is called on it.
                        scoreIndex = level.Score;
                        moneyIndex = level.Money;
                        livesIndex--;
                        // The reload runs directly in this call, unlike the reset and next-level
                        // paths, which go through the worker thread.
                        ReloadCurrentLevel();
                        level.StartNewLife();
                    }
                        // reload first world map and remove lives
                    else
                    {
                        // Out of lives, the run resets: every store and level gate flag is
                        // cleared, the game returns to the first map with 4 lives and no health
                        // bonus, and LoadNextLevel is queued. The timeout branch below repeats
                        // this same reset, so the two must be changed together.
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

                        levelIndex = -1;    // it should be set to -1 since in LoadMap(), this is == to previous level
                        PreviousLevel = 0;  // this is to return to map again
                        livesIndex = 4;
                        PlayerHealthIncrease = 0;
                        // levelIndex, PreviousLevel, lives and the health bonus are all reset
                        // before loading begins and the task is queued, so LoadNextLevel reads the
                        // reset values.
                        BeginLoadingScreen();

                        // Queued at most once while m_isLoadNextLevelTaskQueued stays set, so
                        // pressing continue again during loading adds no duplicate task.
                        if (!m_isLoadNextLevelTaskQueued)
                        {
                            thread.AddTask(LoadNextLevel, null, null);
                            m_isLoadNextLevelTaskQueued = true;
                        }

                    }
                }
                // if the level timer runs out
                else if (level.TimeRemaining == TimeSpan.Zero)
                {
                    // to reach a level exit, or a world gate you need to complete bonus for completion
                    if (level.ReachedExit || level.ReachedLevelGate > 0)// second case is for gate completion
                    {
                        // but if you reach at least an exit, mark progress
                        if (level.ReachedExit)
                        {
                            // This block runs once TimeRemaining is exactly zero and the player
                            // reached the exit or a level gate (ReachedLevelGate > 0). Only the
                            // exit marks progress, keyed by PreviousLevel; for example,
                            // PreviousLevel 17 sets LevelGate17Completed. Store levels 201–203
                            // count only with their chest unlocked. Without the chest the chain
                            // falls through, no numeric case matches, and nothing is marked.
                            if      (PreviousLevel == 201 && level.Chest01Unlocked) StoreGate01Completed = true;
                            else if (PreviousLevel == 202 && level.Chest02Unlocked) StoreGate02Completed = true;
                            else if (PreviousLevel == 203 && level.Chest03Unlocked) StoreGate03Completed = true;

                            else if (PreviousLevel == 1) LevelGate01Completed = true;
                            else if (PreviousLevel == 2) LevelGate02Completed = true;
                            else if (PreviousLevel == 3) LevelGate03Completed = true;
                            else if (PreviousLevel == 4) LevelGate04Completed = true;
                            else if (PreviousLevel == 5) LevelGate05Completed = true;
                            else if (PreviousLevel == 6) LevelGate06Completed = true;
                            else if (PreviousLevel == 7) LevelGate07Completed = true;
                            else if (PreviousLevel == 8) LevelGate08Completed = true;
                            else if (PreviousLevel == 9) LevelGate09Completed = true;
                            else if (PreviousLevel == 10) LevelGate10Completed = true;
                            else if (PreviousLevel == 11) LevelGate11Completed = true;
                            else if (PreviousLevel == 12) LevelGate12Completed = true;
                            else if (PreviousLevel == 13) LevelGate13Completed = true;
                            else if (PreviousLevel == 14) LevelGate14Completed = true;
                            else if (PreviousLevel == 15) LevelGate15Completed = true;
                            else if (PreviousLevel == 16) LevelGate16Completed = true;
                            else if (PreviousLevel == 17) LevelGate17Completed = true;
                            else if (PreviousLevel == 18) LevelGate18Completed = true;
                            else if (PreviousLevel == 19) LevelGate19Completed = true;
                            else if (PreviousLevel == 20) LevelGate20Completed = true;
                            else if (PreviousLevel == 21) LevelGate21Completed = true;
                            else if (PreviousLevel == 22) LevelGate22Completed = true;
                            else if (PreviousLevel == 23) LevelGate23Completed = true;
                            else if (PreviousLevel == 24) LevelGate24Completed = true;
                            else if (PreviousLevel == 25) LevelGate25Completed = true;
                            else if (PreviousLevel == 26) LevelGate26Completed = true;
                            else if (PreviousLevel == 27) LevelGate27Completed = true;
                            else if (PreviousLevel == 28) LevelGate28Completed = true;
                            else if (PreviousLevel == 29) LevelGate29Completed = true;
                            else if (PreviousLevel == 30) LevelGate30Completed = true;
                        }//end if reached exit


                        // Once LevelGate30Completed is true, credits start instead of a load.
                        // m_playCredits makes the outer condition false on later calls, so this
                        // branch stops handling continue, map or level events.
                        if (LevelGate30Completed)
                        {
                            m_playCredits = true;
                            // Vibration is zeroed, and the same song as the boss levels is set to
                            // loop as credits music.
                            GamePad.SetVibration(controllingPlayerIndex, 0f, 0f);
                            MediaPlayer.IsRepeating = true;
                            MediaPlayer.Play(Content.Load<Song>("Sounds/86_darknight_0126"));
                        }
                        else
                        {
                            // Score and money are copied from the level into scoreIndex and
                            // moneyIndex before the next-level load is queued.
                            scoreIndex = level.Score;
                            moneyIndex = level.Money;
                            BeginLoadingScreen();


                            // load next level
                            if (!m_isLoadNextLevelTaskQueued)
                            {
                                // Same at-most-once guard as the other LoadNextLevel queue.
                                thread.AddTask(LoadNextLevel, null, null);
                                m_isLoadNextLevelTaskQueued = true;
                            }
                        }
                    }
                    // remove a live and continue with same level if
                    // did not reached exit or did not timed out (but chose to exit map)
                    else if (livesIndex > 0)
                    {
                        // Time ran out without reaching an exit or gate, and lives remain. A life
                        // is taken and the level reloaded, here without the StartNewLife call the
                        // death branch makes.
                        scoreIndex = level.Score;
                        moneyIndex = level.Money;
                        livesIndex--;
                        ReloadCurrentLevel();
                    }
                    // reload first world map and remove lives
                    else
                    {
                        // Identical to the out-of-lives reset in the death branch above.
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

                        levelIndex = -1;    // it should be set to -1 since in LoadMap(), this is == to previous level
                        PreviousLevel = 0;  // this is to return to map again
                        livesIndex = 4;
                        PlayerHealthIncrease = 0;
                        BeginLoadingScreen();

                        if (!m_isLoadNextLevelTaskQueued)
                        {
                            thread.AddTask(LoadNextLevel, null, null);
                            m_isLoadNextLevelTaskQueued = true;
                        }
                    }
                }
            }// end if contiuePressed
            // Runs on every call, even when the branch above is skipped, so a continue held across
            // many calls counts as one press. m_displayTrapInfo below is recomputed from held
            // state on each call, so it turns off as soon as X, DPadUp and LeftTrigger are all
            // released.
            wasContinuePressed = continuePressed;

            // Show enemy trap names while the button is held
            m_displayTrapInfo = ((keyboardState.IsKeyDown(Keys.X)) ||
                                          (gamePadState.IsButtonDown(Buttons.DPadUp)) ||
                                          (gamePadState.IsButtonDown(Buttons.LeftTrigger)));


        }
    }
}
