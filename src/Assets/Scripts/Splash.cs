/*
 * Title screen. Each time it is enabled, a coroutine hides all its elements, sets the skybox and
 * starts splash music, then reveals the logo and buttons one group at a time.
 * UI.Instance.ScreenButtonsActive is cleared at the start of that reveal and set again only at its
 * end. Every button handler checks the flag, so presses during the animation do nothing.
 * Navigation handlers switch screens by activating the target under UI.Instance.Screens and
 * deactivating this one, which replays the reveal the next time the splash is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Prime31;

public class Splash : MonoBehaviour {
    /// <summary>
    /// Seconds between reveal steps. There are nine such waits after the initial 0.5 s, so a full
    /// reveal takes about 0.5 + 9 × 0.07 = 1.13 s of scaled time.
    /// </summary>
    private const float TURN_ON_INTERVAL = 0.07f;
    public Image GameLogo;
    public Button PlayButton;
    public Button AchievementsButton;
    public Button LeaderboardsButton;
    public Button LikeButton;
    public Button FollowButton;
    public Button MoreGamesButton;
    public Button SettingsButton;
    public Button CreditsButton;
    public Button QuitButton;
    public Text CopyrightSign;
    public Text CopyrightNotice;
    public Button MsgBox;

    /// <summary>
    /// Runs on every enable, not just the first. If the GameObject is deactivated mid-reveal, Unity
    /// stops the coroutine, and ScreenButtonsActive stays false until a later reveal completes.
    /// </summary>
    private void OnEnable() {
        // Start the splash screen that animates the buttons appearing.
        StartCoroutine("DoSplashScreenOn");
    }

    /// <summary>
    /// Hides the message box when the screen is left; the next reveal also hides it before deciding
    /// whether to show it.
    /// </summary>
    private void OnDisable() {
        MsgBox.gameObject.SetActive(false);
    }

    IEnumerator DoSplashScreenOn() {
        // Cleared before anything is hidden, so every handler ignores presses until the last step
        // of this coroutine. QuitButton is not toggled here and keeps the active state the scene
        // gives it.
        UI.Instance.ScreenButtonsActive = false;
        RenderSettings.skybox = Game.Instance.SkyboxMaterial;
        GameLogo.gameObject.SetActive(false);
        PlayButton.gameObject.SetActive(false);
        AchievementsButton.gameObject.SetActive(false);
        LeaderboardsButton.gameObject.SetActive(false);
        LikeButton.gameObject.SetActive(false);
        FollowButton.gameObject.SetActive(false);
        MoreGamesButton.gameObject.SetActive(false);
        SettingsButton.gameObject.SetActive(false);
        CreditsButton.gameObject.SetActive(false);
        CopyrightNotice.gameObject.SetActive(false);
        CopyrightSign.gameObject.SetActive(false);
        MsgBox.gameObject.SetActive(false);
        SoundManager.Instance.PlayBgMusic_SplashScreen();
        // WaitForSeconds counts scaled time, so at a Time.timeScale of 0 the reveal would not
        // advance. Stop resets the scale to 1 before re-showing this screen.
        yield return new WaitForSeconds(0.5f);
        GameLogo.gameObject.SetActive(true);
        yield return new WaitForSeconds(TURN_ON_INTERVAL);
        PlayButton.gameObject.SetActive(true);
        yield return new WaitForSeconds(TURN_ON_INTERVAL);
        AchievementsButton.gameObject.SetActive(true);
        LeaderboardsButton.gameObject.SetActive(true);
        yield return new WaitForSeconds(TURN_ON_INTERVAL);
        LikeButton.gameObject.SetActive(true);
        yield return new WaitForSeconds(TURN_ON_INTERVAL);
        FollowButton.gameObject.SetActive(true);
        yield return new WaitForSeconds(TURN_ON_INTERVAL);
        MoreGamesButton.gameObject.SetActive(true);
        yield return new WaitForSeconds(TURN_ON_INTERVAL);
        SettingsButton.gameObject.SetActive(true);
        yield return new WaitForSeconds(TURN_ON_INTERVAL);
        CreditsButton.gameObject.SetActive(true);
        yield return new WaitForSeconds(TURN_ON_INTERVAL);
        CopyrightNotice.gameObject.SetActive(true);
        CopyrightSign.gameObject.SetActive(true);
        yield return new WaitForSeconds(TURN_ON_INTERVAL);
        // The message box appears only when this Game flag is set, and only after every other
        // element has been revealed.
        if (Game.Instance.ShowWeldelinCompanyMsgs) {
            MsgBox.gameObject.SetActive(true);
        }
        // Set only here, at the very end, which re-enables every handler on this screen.
        UI.Instance.ScreenButtonsActive = true;
    }

    public void PlayButtonPressed() {
        if (UI.Instance.ScreenButtonsActive) {
            SoundManager.Instance.PlayRandomCubeSound();
            UI.Instance.Screens.SingleCoOpOrVersus.gameObject.SetActive(true);
            UI.Instance.Screens.Splash.gameObject.SetActive(false);
        }
    }

    public void AchievementsButtonPressed() {
        // Requires both the button flag and the Amazon platform; on any other platform the press
        // does nothing, and no sound is played in either case.
        if (UI.Instance.ScreenButtonsActive && App.Instance.AndroidPlatform == App.androidPlatform.Amazon) {
            SA_AmazonGameCircleManager.instance.ShowAchievementsOverlay();
        }
    }

    public void LeaderboardsButtonPressed() {
        if (UI.Instance.ScreenButtonsActive) {
            SoundManager.Instance.PlayRandomCubeSound();
            if (App.Instance.AndroidPlatform == App.androidPlatform.Amazon) {
                SA_AmazonGameCircleManager.instance.ShowLeaderboardsOverlay();
            }
        }
    }

    public void LoginToFacebookButtonPressed() {
        if (UI.Instance.ScreenButtonsActive) {
            SoundManager.Instance.PlayRandomCubeSound();
        }
    }

    public void ShareOnFacebookButtonPressed() {
        if (UI.Instance.ScreenButtonsActive) {
            SoundManager.Instance.PlayRandomCubeSound();
        }
    }

    /// <summary>
    /// The url comes from the caller and is opened unchanged.
    /// </summary>
    public void LikeButtonPressed(string url) {
        if (UI.Instance.ScreenButtonsActive) {
            SoundManager.Instance.PlayRandomCubeSound();
            Application.OpenURL(url);
        }
    }

    public void FollowButtonPressed(string url) {
        if (UI.Instance.ScreenButtonsActive) {
            SoundManager.Instance.PlayRandomCubeSound();
            Application.OpenURL(url);
        }
    }

    public void MoreGamesButtonPressed() {
        if (UI.Instance.ScreenButtonsActive) {
            SoundManager.Instance.PlayRandomCubeSound();
            UI.Instance.Screens.MoreGames.gameObject.SetActive(true);
            UI.Instance.Screens.Splash.gameObject.SetActive(false);
        }
    }

    public void SettingsButtonPressed() {
        if (UI.Instance.ScreenButtonsActive) {
            SoundManager.Instance.PlayRandomCubeSound();
            UI.Instance.Screens.Settings.gameObject.SetActive(true);
            UI.Instance.Screens.Splash.gameObject.SetActive(false);
        }
    }

    public void CreditsButtonPressed() {
        if (UI.Instance.ScreenButtonsActive) {
            SoundManager.Instance.PlayRandomCubeSound();
            UI.Instance.Screens.Credits.gameObject.SetActive(true);
            UI.Instance.Screens.Splash.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Application.Quit has no effect in the Unity editor, so there only the sound plays.
    /// </summary>
    public void QuitButtonPressed() {
        if (UI.Instance.ScreenButtonsActive) {
            SoundManager.Instance.PlayRandomCubeSound();
            Application.Quit();
        }
    }
}
