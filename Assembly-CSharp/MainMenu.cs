/*
 * Draws an immediate-mode menu with separate panels (main buttons, options, audio, video), chosen
 * by the bool flags mainmenu, optons, Audiob and Videob. Start picks the first panel from
 * ismainmenu, OnGUI redraws every pass and flips the flags when buttons are clicked, and
 * ChangeLanguage swaps the label strings that OnGUI reads. The title, two link buttons and two
 * language buttons are drawn on every panel.
 */
using UnityEngine;
using System;

[Serializable]
[ExecuteInEditMode]
public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// When false, the menu opens straight on the options panel instead of the main buttons.
    /// </summary>
    public bool ismainmenu = true;

    /// <summary>
    /// Passed to ChangeLanguage by the top-left button; only "eng" and "rus" change the labels.
    /// </summary>
    public string firstlang = "eng";

    public Texture2D firstlangtexture;

    public string secondlang = "rus";

    public Texture2D secondlangtexture;

    public string newgamelevelname;

    /// <summary>
    /// The label strings below are read by OnGUI each pass and overwritten by ChangeLanguage; these
    /// starting values match its "eng" branch.
    /// </summary>
    string newgame = "New Game";

    string options = "Options";

    string exit = "Exit";

    string Audio = "Audio";

    bool Audiob;

    string volume = "Volume";

    string video = "Video";

    bool Videob;

    string quality = "Quality";

    string back = "Back";

    string title = "BARIS2";

    string saythanx = "http://studio.example";

    string sub = "Like on Facebook";

    /// <summary>
    /// Panel flags: each OnGUI pass tests them in the order main, options, audio, video, so a click
    /// can set a later flag within the same pass.
    /// </summary>
    bool mainmenu;

    bool optons;

    public GUIStyle Buttonz;

    public GUIStyle Buttonzs;

    public GUISkin Slider;

    public GUIStyle Textz;

    public void Start(){
        if(ismainmenu == true)
            mainmenu = true;
        else
            optons = true;
    }

    public void OnGUI() {

        string[] resnames = QualitySettings.names;

        GUI.Label(new Rect((Screen.width - 300)/2, 10,300,100), title, Textz);

        if (GUI.Button(new Rect(1, Screen.height-52,270,50), saythanx,Buttonzs)) {

            Application.OpenURL("http://studio.example/");

        }

        if (GUI.Button(new Rect(Screen.width-271, Screen.height-52,270,50), sub,Buttonzs)) {

            Application.OpenURL("https://www.facebook.com/examplestudio");

        }

        if (GUI.Button(new Rect(1, 1,50,50), firstlangtexture)) {

            ChangeLanguage(firstlang);

        }

        if (GUI.Button(new Rect(1, 51,50,50), secondlangtexture)) {

            ChangeLanguage(secondlang);

        }

        // Buttons are centered and stacked with integer halving; on a 1280x720 screen x is 490 and
        // the tops are 335, 385 and 435, so the 50-high buttons touch.
        if(mainmenu == true){

            if (GUI.Button(new Rect((Screen.width - 300) /2, (Screen.height - 50)/2,300,50), newgame,Buttonz)) {

                // An empty or null name falls back to build index 1.
                if (string.IsNullOrEmpty(newgamelevelname))
                    Application.LoadLevel(1);
                else
                    Application.LoadLevel(newgamelevelname);

            }

            if (GUI.Button(new Rect((Screen.width - 300) /2, (Screen.height + 51)/2,300,50), options,Buttonz)) {

                optons = true;

            }

            if (GUI.Button(new Rect((Screen.width - 300) /2, (Screen.height + 151)/2,300,50), exit,Buttonz)) {

                Application.Quit();

            }
        }

        // Clearing mainmenu hides the main buttons from the next pass on; because this block runs
        // after them, clicking Options shows this panel in the same pass.
        if(optons){

            mainmenu = false;

            if (GUI.Button(new Rect((Screen.width - 200) /2, (Screen.height - 150)/2,200,50), Audio,Buttonz)) {

                Audiob = true;

            }

            if (GUI.Button(new Rect((Screen.width - 200) /2, (Screen.height - 49)/2,200,50), video,Buttonz)) {

                Videob = true;

            }

            if (GUI.Button(new Rect((Screen.width - 200) /2, Screen.height - 51,200,50), back,Buttonz)) {

                // The main block has already run this pass, so the main buttons reappear on the
                // next one.
                optons = false;

                mainmenu = true;

            }
        }

        if(Audiob){

            // Keeps the options panel hidden while audio is shown, since optons is tested again on
            // every pass.
            optons = false;

            GUI.Label(new Rect((Screen.width - 300)/2, (Screen.height - 200)/2,300,100), volume, Textz);

            GUI.skin = Slider;

            // The slider writes the global listener volume directly, in the range 0 to 1.
            AudioListener.volume = GUI.HorizontalSlider(new Rect((Screen.width - 500)/2, Screen.height/2,500,100), AudioListener.volume, 0.0F, 1.0F);

            if (GUI.Button(new Rect((Screen.width - 200) /2, Screen.height - 51,200,50), back,Buttonz)) {

                Audiob = false;

                optons = true;

            }

        }

        if(Videob){

            optons = false;

            GUI.Label(new Rect((Screen.width - 300)/2, (Screen.height - 400)/2,300,100), quality, Textz);

            GUILayout.BeginArea(new Rect((Screen.width - 200) /2, (Screen.height - 200)/2,200,350));

            GUILayout.BeginVertical ();

            // One button per quality level; the loop index is the level passed to SetQualityLevel,
            // and true also applies the costly changes.
            for (int i=0;i < resnames.Length; i++) {

                if (GUILayout.Button (resnames[i],Buttonz,GUILayout.Height(50))) {

                    QualitySettings.SetQualityLevel (i,true);

                }

            }

            GUILayout.EndVertical ();

            GUILayout.EndArea ();

            if (GUI.Button(new Rect((Screen.width - 200) /2, Screen.height - 51,200,50), back,Buttonz)) {

                Videob = false;

                optons = true;

            }

        }

    }

    /// <summary>
    /// Compares lang exactly against "eng" and "rus"; any other value, including null, changes
    /// nothing.
    /// </summary>
    public void ChangeLanguage(string lang){

        if(lang == "eng"){

            newgame = "New Game";

            options = "Options";

            exit = "Exit";

            Audio = "Audio";

            volume = "Volume";

            video = "Video";

            quality = "Quality";

            back = "Back";

            title = "BARIS2";

            saythanx = "http://studio.example";

            sub = "Like on Facebook";

        }

        if(lang == "rus"){

            newgame = "Новая игра";

            options = "Опции";

            exit = "Выход";

            Audio = "Аудио";

            volume = "Громкость";

            video = "Видео";

            quality = "Качество";

            back = "Назад";

            title = "Барыш2";

            saythanx = "http://studio.example";

            sub = "Как на Facebook";

        }

    }
}
