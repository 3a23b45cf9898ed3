using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
#if __ANDROID__  || __MACOS__ || __IOS__
using HelperClass;
#endif
#if __IOS__
using Google.Analytics;
#endif

namespace SirBobsAdventure {
/// <summary>
/// This is the main type for your game
/// </summary>
public partial class PlatformerGame : Microsoft.Xna.Framework.Game
{
    private void LoadAllRemainingGraphics ()
    {
        // REMAINING SOUND EFFECTS:
        // freelife, trapselect
        freelifeSound = Content.Load<SoundEffect>("Sounds/modern_alert_24");
        m_trapSelectSound = Content.Load<SoundEffect>("Sounds/TrapSelect");
        level01_musicEffect = Content.Load<SoundEffect>("Sounds/70_landscape_0132");
        level02_musicEffect = Content.Load<SoundEffect>("Sounds/70_abetterworld_0155");
        level03_musicEffect = Content.Load<SoundEffect>("Sounds/70_lulatree_0220");
        level11_musicEffect = Content.Load<SoundEffect>("Sounds/47_insanity_0400");
        level12_musicEffect = Content.Load<SoundEffect>("Sounds/70_lunapark_0232");
        level13_musicEffect = Content.Load<SoundEffect>("Sounds/21_modernatmosphere_0118");
        level21_musicEffect = Content.Load<SoundEffect>("Sounds/135_chillfactor_0130");
        level22_musicEffect = Content.Load<SoundEffect>("Sounds/136_orbital_0170");
        level23_musicEffect = Content.Load<SoundEffect>("Sounds/70_morningsun_0140");

        level01_musicInstance = level01_musicEffect.CreateInstance();
        level02_musicInstance = level02_musicEffect.CreateInstance();
        level03_musicInstance = level03_musicEffect.CreateInstance();
        level11_musicInstance = level11_musicEffect.CreateInstance();
        level12_musicInstance = level12_musicEffect.CreateInstance();
        level13_musicInstance = level13_musicEffect.CreateInstance();
        level21_musicInstance = level21_musicEffect.CreateInstance();
        level22_musicInstance = level22_musicEffect.CreateInstance();
        level23_musicInstance = level23_musicEffect.CreateInstance();

        level01_musicInstance.IsLooped = true;
        level02_musicInstance.IsLooped = true;
        level03_musicInstance.IsLooped = true;
        level11_musicInstance.IsLooped = true;
        level12_musicInstance.IsLooped = true;
        level13_musicInstance.IsLooped = true;
        level21_musicInstance.IsLooped = true;
        level22_musicInstance.IsLooped = true;
        level23_musicInstance.IsLooped = true;
        
        level01_musicInstance.Volume = 0.5f;
        level02_musicInstance.Volume = 0.5f;
        level03_musicInstance.Volume = 0.5f;
        level11_musicInstance.Volume = 0.5f;
        level12_musicInstance.Volume = 0.5f;
        level13_musicInstance.Volume = 0.5f;
        level21_musicInstance.Volume = 0.5f;
        level22_musicInstance.Volume = 0.5f;
        level23_musicInstance.Volume = 0.5f;

        // LOADING SCREENS
        m_LOAD_advice02 = Content.Load<Texture2D>("LoadingScreens/Load_Advice02");
        m_LOAD_advice03 = Content.Load<Texture2D>("LoadingScreens/Load_Advice03");
        m_LOAD_advice04 = Content.Load<Texture2D>("LoadingScreens/Load_Advice04");
        m_LOAD_advice05 = Content.Load<Texture2D>("LoadingScreens/Load_Advice05");
        m_LOAD_advice06 = Content.Load<Texture2D>("LoadingScreens/Load_Advice06");
        m_LOAD_advice07 = Content.Load<Texture2D>("LoadingScreens/Load_Advice07");
        m_LOAD_advice08 = Content.Load<Texture2D>("LoadingScreens/Load_Advice08");
        m_LOAD_advice09 = Content.Load<Texture2D>("LoadingScreens/Load_Advice09");
        m_LOAD_advice10 = Content.Load<Texture2D>("LoadingScreens/Load_Advice10");
        m_LOAD_pic01 = Content.Load<Texture2D>("LoadingScreens/Load_Pic01");
        m_LOAD_pic02 = Content.Load<Texture2D>("LoadingScreens/Load_Pic02");
        m_LOAD_pic03 = Content.Load<Texture2D>("LoadingScreens/Load_Pic03");
        m_LOAD_pic04 = Content.Load<Texture2D>("LoadingScreens/Load_Pic04");
        m_LOAD_pic05 = Content.Load<Texture2D>("LoadingScreens/Load_Pic05");
        m_LOAD_pic06 = Content.Load<Texture2D>("LoadingScreens/Load_Pic06");
        m_LOAD_pic07 = Content.Load<Texture2D>("LoadingScreens/Load_Pic07");
        m_LOAD_pic08 = Content.Load<Texture2D>("LoadingScreens/Load_Pic08");
        m_LOAD_pic09 = Content.Load<Texture2D>("LoadingScreens/Load_Pic09");

        m_LoadingScreensAreLoaded = true;

        // STORY OVERLAYS
        story01Overlay = Content.Load<Texture2D>("Overlays/story01");
        story02Overlay = Content.Load<Texture2D>("Overlays/story02");
        story03Overlay = Content.Load<Texture2D>("Overlays/story03");
        story04Overlay = Content.Load<Texture2D>("Overlays/story04");
        story05Overlay = Content.Load<Texture2D>("Overlays/story05");
        story06Overlay = Content.Load<Texture2D>("Overlays/story06");
        story07Overlay = Content.Load<Texture2D>("Overlays/story07");
        story08Overlay = Content.Load<Texture2D>("Overlays/story08");
        story09Overlay = Content.Load<Texture2D>("Overlays/story09");
        story10Overlay = Content.Load<Texture2D>("Overlays/story10");
        story11Overlay = Content.Load<Texture2D>("Overlays/story11");
        story12Overlay = Content.Load<Texture2D>("Overlays/story12");
        story13Overlay = Content.Load<Texture2D>("Overlays/story13");
        story14Overlay = Content.Load<Texture2D>("Overlays/story14");
        story15Overlay = Content.Load<Texture2D>("Overlays/story15");
        story16Overlay = Content.Load<Texture2D>("Overlays/story16");
        story17Overlay = Content.Load<Texture2D>("Overlays/story17");
        story18Overlay = Content.Load<Texture2D>("Overlays/story18");
        story19Overlay = Content.Load<Texture2D>("Overlays/story19");
        story20Overlay = Content.Load<Texture2D>("Overlays/story20");
        story21Overlay = Content.Load<Texture2D>("Overlays/story21");
        story22Overlay = Content.Load<Texture2D>("Overlays/story22");
        story23Overlay = Content.Load<Texture2D>("Overlays/story23");
        story24Overlay = Content.Load<Texture2D>("Overlays/story24");
        story25Overlay = Content.Load<Texture2D>("Overlays/story25");
        story26Overlay = Content.Load<Texture2D>("Overlays/story26");
        story27Overlay = Content.Load<Texture2D>("Overlays/story27");
        story28Overlay = Content.Load<Texture2D>("Overlays/story28");
        story29Overlay = Content.Load<Texture2D>("Overlays/story29");
        story30Overlay = Content.Load<Texture2D>("Overlays/story30");

        // LEVEL OVERLAYS
        level01Overlay = Content.Load<Texture2D>("Overlays/level01");
        level02Overlay = Content.Load<Texture2D>("Overlays/level02");
        level03Overlay = Content.Load<Texture2D>("Overlays/level03");
        level04Overlay = Content.Load<Texture2D>("Overlays/level04");
        level05Overlay = Content.Load<Texture2D>("Overlays/level05");
        level06Overlay = Content.Load<Texture2D>("Overlays/level06");
        level07Overlay = Content.Load<Texture2D>("Overlays/level07");
        level08Overlay = Content.Load<Texture2D>("Overlays/level08");
        level09Overlay = Content.Load<Texture2D>("Overlays/level09");
        level10Overlay = Content.Load<Texture2D>("Overlays/level10");
        level11Overlay = Content.Load<Texture2D>("Overlays/level11");
        level12Overlay = Content.Load<Texture2D>("Overlays/level12");
        level13Overlay = Content.Load<Texture2D>("Overlays/level13");
        level14Overlay = Content.Load<Texture2D>("Overlays/level14");
        level15Overlay = Content.Load<Texture2D>("Overlays/level15");
        level16Overlay = Content.Load<Texture2D>("Overlays/level16");
        level17Overlay = Content.Load<Texture2D>("Overlays/level17");
        level18Overlay = Content.Load<Texture2D>("Overlays/level18");
        level19Overlay = Content.Load<Texture2D>("Overlays/level19");
        level20Overlay = Content.Load<Texture2D>("Overlays/level20");
        level21Overlay = Content.Load<Texture2D>("Overlays/level21");
        level22Overlay = Content.Load<Texture2D>("Overlays/level22");
        level23Overlay = Content.Load<Texture2D>("Overlays/level23");
        level24Overlay = Content.Load<Texture2D>("Overlays/level24");
        level25Overlay = Content.Load<Texture2D>("Overlays/level25");
        level26Overlay = Content.Load<Texture2D>("Overlays/level26");
        level27Overlay = Content.Load<Texture2D>("Overlays/level27");
        level28Overlay = Content.Load<Texture2D>("Overlays/level28");
        level29Overlay = Content.Load<Texture2D>("Overlays/level29");
        level30Overlay = Content.Load<Texture2D>("Overlays/level30");

        //DEAD/DIED/LOSE
        loseOverlay = Content.Load<Texture2D>("Overlays/you_lose3");
        diedOverlay = Content.Load<Texture2D>("Overlays/you_died3");
        gameoverOverlay = Content.Load<Texture2D>("Overlays/gameover");
        leavelevelOverlay = Content.Load<Texture2D>("Overlays/LeaveLevel");
        leavelevel2Overlay = Content.Load<Texture2D>("Overlays/LeaveLevel2");
        m_endcreditsTexture = Content.Load<Texture2D>("Backgrounds/EndCredits1");

        // COIN CHEST OVERLAYS
        chestFailedTexture = Content.Load<Texture2D>("Overlays/ChestFailed");
        chestSuccessTexture = Content.Load<Texture2D>("Overlays/ChestSuccess");

        // HUD 
        hudBGbottom = Content.Load<Texture2D>("Backgrounds/BottomHUD/BottomHudEmpty");
        trapSelectTexture = Content.Load<Texture2D>("Backgrounds/BottomHUD/TrapSelect1");
        hudItemInUse = Content.Load<Texture2D>("Backgrounds/BottomHUD/ItemInUse");
        hudBrainrechargeEmpty = Content.Load<Texture2D>("Backgrounds/BottomHUD/BrainrechargeEmptyHUDIcon");
        hudBrainrechargeFull = Content.Load<Texture2D>("Backgrounds/BottomHUD/BrainrechargeFullHUDIcon");
        hudPhaseshiftEmpty = Content.Load<Texture2D>("Backgrounds/BottomHUD/PhaseshiftEmptyHUDIcon");
        hudPhaseshiftFull = Content.Load<Texture2D>("Backgrounds/BottomHUD/PhaseshiftFullHUDIcon");
        hudFanEmpty = Content.Load<Texture2D>("Backgrounds/BottomHUD/FanEmptyHUDIcon");
        hudFanFull = Content.Load<Texture2D>("Backgrounds/BottomHUD/FanFullHUDIcon");
        hudFlashlightEmpty = Content.Load<Texture2D>("Backgrounds/BottomHUD/FlashlightEmptyHUDIcon");
        hudFlashlightFull = Content.Load<Texture2D>("Backgrounds/BottomHUD/FlashlightFullHUDIcon");
        hudHoverboardEmpty = Content.Load<Texture2D>("Backgrounds/BottomHUD/HoverboardEmptyHUDIcon");
        hudHoverboardFull = Content.Load<Texture2D>("Backgrounds/BottomHUD/HoverboardFullHUDIcon");
        hudCloudEmpty = Content.Load<Texture2D>("Backgrounds/BottomHUD/CloudEmptyHUDIcon");
        hudCloudFull = Content.Load<Texture2D>("Backgrounds/BottomHUD/CloudFullHUDIcon");
        hudUmbrellaEmpty = Content.Load<Texture2D>("Backgrounds/BottomHUD/UmbrellaEmptyHUDIcon");
        hudUmbrellaFull = Content.Load<Texture2D>("Backgrounds/BottomHUD/UmbrellaFullHUDIcon");
        hudStopEmpty = Content.Load<Texture2D>("Backgrounds/BottomHUD/StopEmptyHUDIcon");
        hudStopFull = Content.Load<Texture2D>("Backgrounds/BottomHUD/StopFullHUDIcon");
        hudLadderEmpty = Content.Load<Texture2D>("Backgrounds/BottomHUD/LadderEmptyHUDIcon");
        hudLadderFull = Content.Load<Texture2D>("Backgrounds/BottomHUD/LadderFullHUDIcon");
        hudBombEmpty = Content.Load<Texture2D>("Backgrounds/BottomHUD/BombEmptyHUDIcon");
        hudBombFull = Content.Load<Texture2D>("Backgrounds/BottomHUD/BombFullHUDIcon");

        // TRAP DISCOVERED TEXTURES
        m_discoveredbrainrechargeTexture = Content.Load<Texture2D>("Traps/BrainrechargeDiscovered");
        m_discoveredphaseshiftTexture = Content.Load<Texture2D>("Traps/PhaseshiftDiscovered");
        m_discoveredfanTexture = Content.Load<Texture2D>("Traps/FanDiscovered");
        m_discoveredflashlightTexture = Content.Load<Texture2D>("Traps/FlashlightDiscovered");
        m_discoveredhoverboardTexture = Content.Load<Texture2D>("Traps/HoverboardDiscovered");
        m_discoveredcloudTexture = Content.Load<Texture2D>("Traps/CloudDiscovered");
        m_discoveredumbrellaTexture = Content.Load<Texture2D>("Traps/UmbrellaDiscovered");
        m_discoveredstopTexture = Content.Load<Texture2D>("Traps/StopDiscovered");
        m_discoveredladderTexture = Content.Load<Texture2D>("Traps/LadderDiscovered");
        m_discoveredbombTexture = Content.Load<Texture2D>("Traps/TimeBombDiscovered");

        // HealthBar Textures
        healthbar30Texture = Content.Load<Texture2D>("Backgrounds/HealthBar3_0");
        healthbar31Texture = Content.Load<Texture2D>("Backgrounds/HealthBar3_1");
        healthbar32Texture = Content.Load<Texture2D>("Backgrounds/HealthBar3_2");
        healthbar33Texture = Content.Load<Texture2D>("Backgrounds/HealthBar3_3");
        healthbar40Texture = Content.Load<Texture2D>("Backgrounds/HealthBar4_0");
        healthbar41Texture = Content.Load<Texture2D>("Backgrounds/HealthBar4_1");
        healthbar42Texture = Content.Load<Texture2D>("Backgrounds/HealthBar4_2");
        healthbar43Texture = Content.Load<Texture2D>("Backgrounds/HealthBar4_3");
        healthbar44Texture = Content.Load<Texture2D>("Backgrounds/HealthBar4_4");
        healthbar50Texture = Content.Load<Texture2D>("Backgrounds/HealthBar5_0");
        healthbar51Texture = Content.Load<Texture2D>("Backgrounds/HealthBar5_1");
        healthbar52Texture = Content.Load<Texture2D>("Backgrounds/HealthBar5_2");
        healthbar53Texture = Content.Load<Texture2D>("Backgrounds/HealthBar5_3");
        healthbar54Texture = Content.Load<Texture2D>("Backgrounds/HealthBar5_4");
        healthbar55Texture = Content.Load<Texture2D>("Backgrounds/HealthBar5_5");
        healthbar60Texture = Content.Load<Texture2D>("Backgrounds/HealthBar6_0");
        healthbar61Texture = Content.Load<Texture2D>("Backgrounds/HealthBar6_1");
        healthbar62Texture = Content.Load<Texture2D>("Backgrounds/HealthBar6_2");
        healthbar63Texture = Content.Load<Texture2D>("Backgrounds/HealthBar6_3");
        healthbar64Texture = Content.Load<Texture2D>("Backgrounds/HealthBar6_4");
        healthbar65Texture = Content.Load<Texture2D>("Backgrounds/HealthBar6_5");
        healthbar66Texture = Content.Load<Texture2D>("Backgrounds/HealthBar6_6");

        // BOSS HEALTH TEXTURES
        bosshealthTexture = Content.Load<Texture2D>("Sprites/EasyBoss/BossHealthMeter");

        // BOB HEALTH TEXTURES
        bobphase1Texture = Content.Load<Texture2D>("Sprites/Player/3DBobPhase1");
        bobphase2Texture = Content.Load<Texture2D>("Sprites/Player/3DBobPhase2");
        bobphase3Texture = Content.Load<Texture2D>("Sprites/Player/3DBobPhase3");
        bobphase4Texture = Content.Load<Texture2D>("Sprites/Player/3DBobPhase4");
        bobphase5Texture = Content.Load<Texture2D>("Sprites/Player/3DBobPhase5");

        // COIN TEXTURES
        hudcoinsTexture = Content.Load<Texture2D>("Sprites/NewGem");

        // LIVES TEXTURES
        hudlivesTexture = Content.Load<Texture2D>("Backgrounds/HUD_Lives");

        // ENEMYCOUNT TEXTURES
        hudenemiesTexture = Content.Load<Texture2D>("Backgrounds/HUD_Enemies");

        // KEY TEXTURES
        hudkeysTexture = Content.Load<Texture2D>("Powerups/Key1");

        // VORTEX BACKGROUND FOR MENU
        m_vortexMapBGTexture = Content.Load<Texture2D>("Backgrounds/Vortex1");
        m_vortexEasyBGTexture = Content.Load<Texture2D>("Backgrounds/EasyVortex3");
        m_vortexMediumBGTexture = Content.Load<Texture2D>("Backgrounds/MediumVortex1");
        m_vortexHardBGTexture = Content.Load<Texture2D>("Backgrounds/HardVortex1");

        m_AllGraphicsLoaded = true;
    }

    private void MainMenuCheck()
    {
        // we only want to do all this ONE time when we first enter the mainmenu
        if (MenuScreen.MainMenuUp)
        {
            if (!m_MainMenuChecked) // only do this the first time (when menus stack, we don't want this to be repeated)
            {
                // we want to stop all background music each time we return to the main menu
                level01_musicInstance.Stop();
                level02_musicInstance.Stop();
                level03_musicInstance.Stop();
                level11_musicInstance.Stop();
                level12_musicInstance.Stop();
                level13_musicInstance.Stop();
                level21_musicInstance.Stop();
                level22_musicInstance.Stop();
                level23_musicInstance.Stop();
                // main menu music
                MediaPlayer.Stop();
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Play(Content.Load<Song>("Sounds/87_constellations_0169"));
                // this occurs only when the main screen is first visited, so the music stays paused
                // if the splash screen hasn't been played yet, or else it would play before the game
                // finished loading
                if (!WasSplashScreenPlayed)
                    MediaPlayer.Pause();

                m_MainMenuChecked = true;
            }

            if (WasSplashScreenPlayed && !m_isMenuMusicEnabled)
            {
                MediaPlayer.Resume();
                m_isMenuMusicEnabled = true;
            }
        }
        else
            m_MainMenuChecked = false;
    }
}
}
