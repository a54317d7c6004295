/*
 * Runs an immediate-mode pause menu and level-complete menu from OnGUI, which Unity calls every
 * GUI event. Each pass first checks the pause button and the Escape key. A pause sets isPause,
 * freezes time and mutes audio, and the pause dialog is then redrawn until its resume button
 * clears isPause. Whenever enemylength1.pass is true, the completion panel is drawn as well. Every
 * button in both panels restores audio, and most restore time before they resume, return to scene
 * 0, reload the scene or load the next one.
 */
using System;
[Serializable]
public class mainscript : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture texPause;
    public UnityEngine.GUISkin guiSkin;
    /// <summary>
    /// Screen size in pixels, read once in the constructor, and every rectangle is a fraction of
    /// it. On a 1280x720 screen the pause button sits at x=1152, y=7.2 and is 77.76 pixels square.
    /// </summary>
    private float SW;
    private float SH;
    public UnityEngine.Texture Paused;
    public UnityEngine.Texture LeveLCompleteTex;
    public UnityEngine.AudioClip buttonClick;
    public void Start()
    {
        // Time.timeScale is global and survives scene loads, so a scene entered from a frozen menu
        // would otherwise start paused.
        UnityEngine.Time.timeScale = 1F;
    }

    /// <summary>
    /// Called from OnGUI, as GUI calls work only there.
    /// </summary>
    public void Pause()
    {
        // Both sides use screen height, which keeps the button square on any aspect ratio.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(SW * 0.9F, SH * 0.01F, SH * 0.108F, SH * 0.108F), texPause, guiSkin.customStyles[0]) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            // A timeScale of 0 halts physics and delta-time motion, while OnGUI keeps running so
            // the dialog still responds.
            UnityEngine.Time.timeScale = 0F;
            isPause = true;
            UnityEngine.PlayerPrefs.SetInt("Pause", 1);
            // The sound plays only when the stored "SoundOn" string is exactly "True". A missing
            // key reads as an empty string and stays silent.
            if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True") GetComponent<UnityEngine.AudioSource>().PlayOneShot(buttonClick, 2);
            UnityEngine.AudioListener.volume = 0F;
        }
    }

    /// <summary>
    /// Must be called on every GUI pass while isPause holds, because immediate-mode controls exist
    /// only for the pass that draws them. Resume, restart and home are stacked at 30%, 44% and 58%
    /// of the screen height.
    /// </summary>
    public virtual void DrawPauseDialog()
    {
        UnityEngine.Time.timeScale = 0F;
        // The font size is a tenth of the screen width, for example 128 on a 1280-wide screen.
        guiSkin.customStyles[0].fontSize = UnityEngine.Screen.width / 10;
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(SW * 0.25F, SH * 0.1F, SW * 0.5F, SH * 0.8F), Paused);
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(SW * 0.33F, SH * 0.58F, SW * 0.32F, SH * 0.1F), "", guiSkin.customStyles[3]))
        {
            // Load only starts the device activity indicator, and the level load follows right
            // away.
            StartCoroutine_Auto(Load());
            UnityEngine.Application.LoadLevel(0);
            UnityEngine.AudioListener.volume = 1F;
            if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True") GetComponent<UnityEngine.AudioSource>().PlayOneShot(buttonClick, 2);
        }

        // Clearing isPause stops OnGUI from drawing this dialog on the next pass.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(SW * 0.33F, SH * 0.3F, SW * 0.32F, SH * 0.1F), "", guiSkin.customStyles[1]))
        {
            UnityEngine.Time.timeScale = 1F;
            isPause = false;
            if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True") GetComponent<UnityEngine.AudioSource>().PlayOneShot(buttonClick, 2);
            UnityEngine.AudioListener.volume = 1F;
        }

        // Reloads the current scene by its build index.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(SW * 0.33F, SH * 0.44F, SW * 0.32F, SH * 0.1F), "", guiSkin.customStyles[2]))
        {
            UnityEngine.Time.timeScale = 1F;
            StartCoroutine_Auto(Load());
            UnityEngine.AudioListener.volume = 1F;
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
            if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True") GetComponent<UnityEngine.AudioSource>().PlayOneShot(buttonClick, 2);
        }
    }

    /// <summary>
    /// Home, restart and next-level buttons sit at 35%, 49% and 63% of the height. This runs on
    /// every GUI pass while the pass flag holds, and each run rewrites "LevelClear" and keeps time
    /// frozen.
    /// </summary>
    public virtual void LeveLComplete()
    {
        UnityEngine.PlayerPrefs.SetInt("LevelClear", 1);
        UnityEngine.Time.timeScale = 0F;
        guiSkin.customStyles[0].fontSize = UnityEngine.Screen.width / 10;
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(SW * 0.25F, SH * 0.1F, SW * 0.5F, SH * 0.8F), LeveLCompleteTex);
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(SW * 0.33F, SH * 0.35F, SW * 0.32F, SH * 0.1F), "", guiSkin.customStyles[1]))
        {
            StartCoroutine_Auto(Load());
            UnityEngine.Application.LoadLevel(0);
            UnityEngine.AudioListener.volume = 1F;
            if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True") GetComponent<UnityEngine.AudioSource>().PlayOneShot(buttonClick, 2);
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(SW * 0.33F, SH * 0.49F, SW * 0.32F, SH * 0.1F), "", guiSkin.customStyles[2]))
        {
            StartCoroutine_Auto(Load());
            UnityEngine.Time.timeScale = 1F;
            UnityEngine.AudioListener.volume = 1F;
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
            if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True") GetComponent<UnityEngine.AudioSource>().PlayOneShot(buttonClick, 2);
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(SW * 0.33F, SH * 0.63F, SW * 0.32F, SH * 0.1F), "", guiSkin.customStyles[4]))
        {
            StartCoroutine_Auto(Load());
            UnityEngine.Time.timeScale = 1F;
            UnityEngine.AudioListener.volume = 1F;
            // Loads the following build index: from scene 2 it loads scene 3.
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel + 1);
            if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True") GetComponent<UnityEngine.AudioSource>().PlayOneShot(buttonClick, 2);
        }
    }

    public bool isPause;
    public virtual void OnGUI()
    {
        // Pause runs first, so a click or Escape in this pass opens the dialog in the same pass.
        Pause();
        if (isPause) DrawPauseDialog();
        // Lower depth draws in front, so OnGUI scripts with a depth below 1 appear over these
        // panels.
        UnityEngine.GUI.depth = 1;
        // The completion panel is drawn after the pause dialog, so it lies on top when both show.
        if (enemylength1.pass)
        {
            UnityEngine.PlayerPrefs.SetInt("LevelClear", 1);
            LeveLComplete();
        }
    }

    /// <summary>
    /// Shows the large spinner, then yields a single zero-second wait.
    /// </summary>
    public virtual System.Collections.IEnumerator Load()
    {
        UnityEngine.Handheld.SetActivityIndicatorStyle(UnityEngine.AndroidActivityIndicatorStyle.Large);
        UnityEngine.Handheld.StartActivityIndicator();
        yield return new UnityEngine.WaitForSeconds(0F);
    }

    public mainscript()
    {
        SW = UnityEngine.Screen.width;
        SH = UnityEngine.Screen.height;
    }

}
