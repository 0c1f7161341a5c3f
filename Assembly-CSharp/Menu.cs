/*
 * Draws a four-screen immediate-mode menu (main, options, controls and credits), where each screen
 * is a method and the MenuComponent delegate holds whichever one is current. Start points the
 * delegate at the main screen, and OnGUI invokes it on every GUI event. Buttons switch screens by
 * reassigning the delegate, so the new screen is drawn from the next OnGUI call. Each screen
 * applies guiSkin and draws a 400 by 600 panel centred on the screen. The options screen also
 * pushes gameVolume into AudioListener.volume and picks a quality level.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public GUISkin guiSkin;
 

    /// <summary>
    /// Holds the current screen. It is null until Start runs, and button handlers reassign it to
    /// switch screens.
    /// </summary>
    public MenuComponentMethod MenuComponent;
    public AudioClip buttonClickedSfx;
    /// <summary>
    /// Volume on a 0 to 10 scale, set by the options slider and divided by 10 for
    /// AudioListener.volume, so 10 gives 1.0 and 5 gives 0.5.
    /// </summary>
    public float gameVolume = 10.0f;
    public static float volume;

    /// <summary>
    /// Images drawn as the two link buttons on the credits screen.
    /// </summary>
    public Texture2D FBIcon;
    public Texture2D webIcon;

    public string PlayGameLevel = string.Empty;



    void Start()
    {
        // Stores MainMenuComponent in the delegate through a method group conversion. OnGUI calls
        // the delegate, so it must be set before the first GUI event.
        MenuComponent = MainMenuComponent;

        

    }

    public void MainMenuComponent()
    {
        GUI.skin = guiSkin;

        GUI.BeginGroup(new Rect(0.0f, 0.0f, 1920.0F, 1200.0F)); // This should cover the entire screen.
        // The backdrop panel is 400 wide and 600 high, centred by subtracting half its size, so on
        // a 1280 by 720 screen it starts at (440, 60). Screen.width / 2 is integer division, so
        // odd sizes round down.
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 300, 400f, 600f), string.Empty);


        // The five 200 by 50 buttons are centred horizontally and stacked 55 pixels apart (50
        // height plus a 5 pixel gap), from 140 above centre to 80 below it.
        if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) - 140, 200f, 50f), "Play Game"))
        {
            ButtonClickSfx();
           
            // With no PlayGameLevel name this loads the scene at build index 1, so the build scene
            // order decides which level starts.
            if (string.IsNullOrEmpty(PlayGameLevel))
                Application.LoadLevel (1);
            else
                Application.LoadLevel (PlayGameLevel);
            
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) - 85, 200f, 50f), "Options"))
        {
            ButtonClickSfx();
           // Only the delegate changes here. The rest of this call still draws the main menu, and
           // the options screen appears on the next OnGUI call.
           MenuComponent = SettingsComponent;
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) - 30, 200f, 50f), "Controls"))
        {
            ButtonClickSfx();
            MenuComponent = ControlsComponent;
        }
        if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) + 25, 200f, 50f), "Credits"))
        {
            ButtonClickSfx();
            MenuComponent = CreditsComponent;
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) + 80, 200f, 50f), "Exit"))
        {
            ButtonClickSfx();
            // Application.Quit has no effect in the editor, only in a built player.
            Application.Quit();
        }
        GUI.EndGroup();
    }

    public void SettingsComponent()
    {
        GUI.skin = guiSkin;

        GUI.BeginGroup(new Rect(00.0f, 00.0f, 1920.0F, 1200.0F)); // This should cover the entire screen.
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 300, 400f, 600f), string.Empty);
        GUI.Box(new Rect((Screen.width / 2) - 195, (Screen.height / 2) - 295, 390f, 25f), "Volume Settings");
       
       
        // The listener volume is set from gameVolume before the slider handles this event's input,
        // so a drag reaches the audio on the following OnGUI call.
        AudioListener.volume = gameVolume / 10f;
        gameVolume = GUI.HorizontalSlider(new Rect((Screen.width / 2) - 195, (Screen.height / 2) - 260, 390f, 25f), gameVolume, 0f, 10f);


        GUI.Box(new Rect((Screen.width / 2) - 195, (Screen.height / 2) - 240, 390f, 25f), "Graphic Settings");
        // Each quality button passes an index into the project's quality level list, 0 to 3 from
        // Low to Ultra, so the labels match only if that list is ordered this way.
        if (GUI.Button(new Rect((Screen.width / 2) - 195, (Screen.height / 2) - 200, 390f, 25f), "Low"))
        
          
        
        {
            ButtonClickSfx();
            QualitySettings.SetQualityLevel(0);
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 195, (Screen.height / 2) - 170, 390f, 25f), "Medium"))
        {
            ButtonClickSfx();
            QualitySettings.SetQualityLevel(1);
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 195, (Screen.height / 2) - 140, 390f, 25f), "High"))
        {
            ButtonClickSfx();
            QualitySettings.SetQualityLevel(2);
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 195, (Screen.height / 2) - 110, 390f, 25f), "Ultra"))
               {
            ButtonClickSfx();
            QualitySettings.SetQualityLevel(3);
        }

        // The Back button sits 240 below centre, near the bottom of the 600 high panel, and the
        // controls and credits screens use the same position.
        if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) + 240, 200f, 50f), "Back"))
        {
            ButtonClickSfx();
            MenuComponent = MainMenuComponent;
        }
        GUI.EndGroup();
    }

    
    public void ControlsComponent()
    {
        GUI.skin = guiSkin;

        GUI.BeginGroup(new Rect(0.0f, 0.0f, 1920.0F, 1200.0F)); // This should cover the entire screen.
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 300, 400f, 600f), string.Empty);
        // Each instruction line is its own box, offset 20 pixels below the one before. The boxes
        // overlap, and each later box is drawn over the earlier ones.
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 285, 400f, 500f), " use Left Touchpad to move");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 265, 400f, 500f), " use Right Touchpad to look around");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 245, 650f, 650f), " Buttons on Right in order from top Projectiles, Aim, Reload, Shoot ");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 225, 520f, 520f), " Arrow Buttons to Switch weapons ");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 205, 520f, 520f), " Flashlight Button on Left of screen ");

        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 175, 395f, 500f), " MapSystem");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 155, 395f, 500f), " green arrow pointers for health pack ");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 135, 395f, 500f), " tan arrow pointer for weapons table ");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 115, 395f, 500f), " Red arrows for aproaching Zombies");
        

        if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) + 240, 200f, 50f), "Back"))
        {
            ButtonClickSfx();
            MenuComponent = MainMenuComponent;
        }
        GUI.EndGroup();
    }

    public void CreditsComponent()
    {
        GUI.skin = guiSkin;

        GUI.BeginGroup(new Rect(0.0f, 0.0f, 1920.0F, 1200.0F)); // This should cover the entire screen.
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 300, 400f, 600f), string.Empty);
        // Credit lines are overlapping boxes stepping down by 20 or 30 pixels, each later box
        // drawn over the earlier ones.
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 295, 750f, 1000f), "Praise be to Allah for making me complete my Game successfully Alhamdulillah");
        
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 265, 520f, 520f), " Game Developer : Sam Doe  (ExampleStudio)");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 235, 430f, 500f), " Idea & Game concept by My sons Alex & Robin");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 205, 395f, 500f), " Thanks to ");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 175, 520f, 520f), " My Russian friend KitFriend for FPS Kit Mobile");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 155, 395f, 500f), " KitAuthor for fps kit");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 135, 520f, 520f), " Manufactura K4 for Tropical Nature Pack ");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 115, 395f, 500f), " kolmich for KGFMapSystem ");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 95, 720f, 520f), " Eros International,Illuminati Films,D2R Films,Eros Music & Go Goa Gone team ");
        GUI.Box(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 65, 520f, 520f), " Game Inspired on Goa Goa Gone Movie ");
      

       
        
        if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) + 240, 200f, 50f), "Back"))
        {
            ButtonClickSfx();
            MenuComponent = MainMenuComponent;
        }

        // The two link buttons are placed 170 pixels above the bottom of the screen rather than
        // relative to the centre. Unlike the other buttons, they play no click sound before
        // Application.OpenURL opens the page.
        if (GUI.Button(new Rect((Screen.width / 2) - 100, Screen.height -170f , 70f, 70f), FBIcon))
        {
           Application.OpenURL("https://www.facebook.com/ExampleStudio");

        }

        if (GUI.Button(new Rect((Screen.width / 2) +30, Screen.height - 170f, 70f, 70f), webIcon))
        {
            Application.OpenURL("http://studio.example/");

        }
        GUI.EndGroup();
    }

  

    /// <summary>
    /// Plays the click clip through the AudioSource on this GameObject, so one must be attached.
    /// PlayOneShot lets quick repeated clicks layer instead of cutting each other off.
    /// </summary>
    private void ButtonClickSfx()
    {
        audio.PlayOneShot(buttonClickedSfx);
        
    }
    /// <summary>
    /// Unity calls OnGUI once per GUI event (layout, repaint and input), often several times per
    /// frame, so the current screen is rebuilt and its buttons checked on each call.
    /// </summary>
    public void OnGUI()
    {
        MenuComponent();
    }

    /// <summary>
    /// The parameterless signature shared by all four screen methods, so any of them can be stored
    /// in MenuComponent.
    /// </summary>
    public delegate void MenuComponentMethod();
}
