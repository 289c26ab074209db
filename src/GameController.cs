/*
 * Drives one run of the game through three states. Ready shows the title and dresser controls,
 * GameStart switches to Play and turns on the HUD and enemy generators, and LateUpdate then
 * watches the player and the Score gauge each frame. A full gauge pauses time and plays a cut-in
 * before splatter mode, which drops back to normal mode three seconds later. On death, GameOver
 * stops and hides every generator, ends the combo, grants at most one milestone reward and saves
 * through Score; Gameover2 shows the result buttons. Other buttons reload or switch scenes, and
 * pausing works by setting Time.timeScale to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{

    /// <summary>
    /// State is changed only by Ready, GameStart and GameOver, and only Play does per-frame work in
    /// LateUpdate.
    /// </summary>
    enum State
    {
        Ready,
        Play,
        GameOver
    }
    State state;

 
    public GameObject get_text;
    public GameObject item_name;

    public Text item_namer;

    public GameObject get_text2;
    public Text get_text2r;


    public GameObject get_btn;



    /// <summary>
    /// GetScreen reads these reward sprites by index 0 to 11, so the array needs at least twelve
    /// entries.
    /// </summary>
    public Sprite[] get_item;

    public SpriteRenderer GetSprite;

    public GameObject cutin;

    public PlayerController player;

    public GameObject enemygenerator;

    public GameObject enemygenerator2;

    public GameObject enemygenerator3;

    public GameObject enemygenerator4;

    public GameObject enemygenerator5;
    public GameObject boss;
    public boss bossflag;
    public logo logo;

    public Score score;

    public GameObject bar;
    public GameObject highscore;
    public GameObject nscore;
    public GameObject rank;

    public GameObject newrecord;

    public GameObject rankeff;

    public GameObject combo;

    public GameObject dress;

    public GameObject start;
    public GameObject playerdresser;

    public GameObject continue_btn;

    public GameObject etc_btn;

    public GameObject shere_btn;
    public GameObject gacha_btn;

    public GameObject stop_btn;

    public GameObject playerattack_btn;
    public GameObject playback_btn;

    public GameObject effectPrefab;


    public Vector3 effectRotation = new Vector3(0, 0, 0);


    /// <summary>
    /// These three objects are sent slow in Ready and GameOver and normal in GameStart.
    /// </summary>
    public GameObject scrollspeed;
    public GameObject scrollspeed2;
    public GameObject scrollspeed3;

    public GameObject config_window;

    public GameObject start_btn;
    public GameObject coin;

    public GameObject CoinGet_eff;


    // Start is called before the first frame update
    void Start()
    {

       
        // Time.timeScale is static and survives a scene reload, so a reload made while paused by
        // the stop button or the cut-in would otherwise start at zero.
        Time.timeScale = 1;

        Ready();

    }

    // Update is called once per frame
    void LateUpdate()
    {
        // LateUpdate runs after every Update, so in Play it sees the gauge that Score changed this
        // frame. A dead player takes priority over a full gauge.
        switch (state)
        {
            case State.Ready:

                break;

            case State.Play:

                if (player.IsDead())
                {
                    GameOver();
                }
                else
                {
                    // Example: a gauge of 96 plus AddGage(4) at factor 1.25 gives 101, which
                    // starts the cut-in and resets the gauge to 0 in the same frame.
                    if (score.gage >= 100f)
                    {

                        SplatterStart();

                        score.gage = 0f;
                    }
                }

                break;

            case State.GameOver:



                break;
        }

    }
    /// <summary>
    /// Sets the title layout: steering is off, the base generator is inactive, the start, dresser,
    /// gacha and rank elements are shown, and every HUD and result element is hidden.
    /// </summary>
    void Ready()
    {
        state = State.Ready;

        scrollspeed.SendMessage("slow");
        scrollspeed2.SendMessage("slow");
        scrollspeed3.SendMessage("slow");

        playerdresser.SendMessage("initialization");

        player.SetSteerActive(false);
        enemygenerator.SetActive(false);
        get_text.SetActive(false);
        rank.SetActive(true);
        nscore.SetActive(false);
        newrecord.SetActive(false);
        combo.SetActive(false);
        bar.SetActive(false);
        stop_btn.SetActive(false);
        highscore.SetActive(false);
        start.SetActive(true);
        dress.SetActive(true);
        gacha_btn.SetActive(true);
        continue_btn.SetActive(false);
        etc_btn.SetActive(false);
        shere_btn.SetActive(false);
        playerattack_btn.SetActive(false);
        playback_btn.SetActive(false);

        rankeff.SetActive(false);

        CoinGet_eff.SetActive(false);

    }

    public void GameStart()
    {
        state = State.Play;

        scrollspeed.SendMessage("normal");
        scrollspeed2.SendMessage("normal");
        scrollspeed3.SendMessage("normal");

        player.SetSteerActive(true);
        newrecord.SetActive(false);
        get_text.SetActive(false);
        player.Startmotion();

        logo.SendMessage("delete");

        nscore.SetActive(true);
        bar.SetActive(true);
        combo.SetActive(true);
        rank.SetActive(false);
        start.SetActive(false);
        dress.SetActive(false);
        gacha_btn.SetActive(false);
        stop_btn.SetActive(true);

        continue_btn.SetActive(false);

        etc_btn.SetActive(false);
        shere_btn.SetActive(false);
        playerattack_btn.SetActive(true);

       
        enemygenerator.SetActive(true);

        // The extra generators and the boss start active only when their saved ENEMYFLAG key is
        // exactly 1; any other value, including the default 0, leaves them off. Score can still
        // switch them on later in the run when score or combo thresholds are reached.
        int ENEMYFLAG1 = PlayerPrefs.GetInt("ENEMYFLAG1", 0);
        int ENEMYFLAG2 = PlayerPrefs.GetInt("ENEMYFLAG2", 0);
        int ENEMYFLAG3 = PlayerPrefs.GetInt("ENEMYFLAG3", 0);
        int ENEMYFLAG4 = PlayerPrefs.GetInt("ENEMYFLAG4", 0);
        int ENEMYFLAG5 = PlayerPrefs.GetInt("ENEMYFLAG5", 0);

        if (ENEMYFLAG1 == 1)
        { enemygenerator2.SetActive(true); }
        else { enemygenerator2.SetActive(false); }

        if (ENEMYFLAG2 == 1)
        { enemygenerator3.SetActive(true); }
        else { enemygenerator3.SetActive(false); }

        if (ENEMYFLAG3 == 1)
        { enemygenerator4.SetActive(true); }
        else { enemygenerator4.SetActive(false); }

        if (ENEMYFLAG4 == 1)
        { enemygenerator5.SetActive(true); }
        else { enemygenerator5.SetActive(false); }

        if (ENEMYFLAG5 == 1)
        { boss.SetActive(true); }
        else { boss.SetActive(false); }
        
    }

    /// <summary>
    /// The death is counted before GetScreen reads deadcnt, so the hundredth death itself can grant
    /// the Zombie reward: a stored 99 becomes 100 and passes the check.
    /// </summary>
    void GameOver()
    {
       int deadcnt = PlayerPrefs.GetInt("deadcnt", 0);
            ++deadcnt;
          PlayerPrefs.SetInt("deadcnt", deadcnt);
        state = State.GameOver;

        // All five generators are switched on, sent generatstop and then switched off, so each one
        // ends inactive whether or not it was unlocked this run.
        enemygenerator.SetActive(true);
        enemygenerator2.SetActive(true);
        enemygenerator3.SetActive(true);
        enemygenerator4.SetActive(true);
        enemygenerator5.SetActive(true);

        enemygenerator.SendMessage("generatstop");
        enemygenerator2.SendMessage("generatstop");
        enemygenerator3.SendMessage("generatstop");
        enemygenerator4.SendMessage("generatstop");
        enemygenerator5.SendMessage("generatstop");

        enemygenerator.SetActive(false);
        enemygenerator2.SetActive(false);
        enemygenerator3.SetActive(false);
        enemygenerator4.SetActive(false);
        enemygenerator5.SetActive(false);

        scrollspeed.SendMessage("slow");
        scrollspeed2.SendMessage("slow");
        scrollspeed3.SendMessage("slow");


        // EndCombo sets the combo to zero, so Score's next Update falls back to the base tier and
        // multiplier.
        score.SendMessage("EndCombo");
        combo.SetActive(false);
        start.SetActive(false);
        bar.SetActive(false);
        stop_btn.SetActive(false);
        rankeff.SetActive(false);

        playerattack_btn.SetActive(false);

        // GetScreen runs before Save, so its z_count checks see the total stored at the previous
        // game over. Example: with 990 stored and a score of 20, nothing is granted now; Save
        // writes 1010 and the 1000 reward comes at the next death. The 100 first-play coins are
        // added before Save, so Save persists them.
        GetScreen();

        score.Save();
    }
    /// <summary>
    /// The new-record badge follows score.newscore, and shere_btn appears only when the ad service
    /// reports that it is both initialized and ready. GetScreen calls this directly only when no
    /// reward was granted.
    /// </summary>
    void Gameover2() {


        if (score.newscore)
        {
            newrecord.SetActive(true);
        }
        else
        {
            newrecord.SetActive(false);
        }
        continue_btn.SetActive(true);
        etc_btn.SetActive(true);

        if (!(Advertisement.isInitialized && Advertisement.IsReady()))
        {

            shere_btn.SetActive(false);
        }
        else
        {
            shere_btn.SetActive(true);
        }

        highscore.SetActive(true);

        CoinGet_eff.SetActive(false);

    }

    /// <summary>
    /// Checks the milestone rewards in a fixed priority order and grants at most one per call. Each
    /// grant sets its PlayerPrefs flag to 1, so it is never offered again, and fills in the reward
    /// sprite and texts. When a reward is granted, only get_text is turned on and the other reward
    /// elements stay hidden.
    /// </summary>
    public void GetScreen() {

        item_name.SetActive(false);
        get_text.SetActive(false);
        get_btn.SetActive(false);
        get_text2.SetActive(false);



        // First play is first in the chain, so no other reward can be granted at the very first
        // game over.
        if (PlayerPrefs.GetInt("First_play", 0) == 0)
        {


            PlayerPrefs.SetInt("First_play", 1);

            get_text2r.text = "Thank you for playing! +100G for you!";

            item_namer.text = "You can play Gacha";

            GetSprite.sprite = get_item[11];
            get_text.SetActive(true);
            score.SendMessage("AddCoin",100);

            CoinGet_eff.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Head_flag01", 0) == 0 && PlayerPrefs.GetInt("deadcnt", 0) >= 100)
        {


            PlayerPrefs.SetInt("Head_flag01", 1);

            get_text2r.text = "Congatulations on getting Die 100 times!";

            item_namer.text = "Zombie";

            GetSprite.sprite = get_item[0];
            get_text.SetActive(true);
        }
        else if (score.flagD && PlayerPrefs.GetInt("Leg_flag12", 0) == 0)
        {

            PlayerPrefs.SetInt("Leg_flag12", 1);

            get_text2r.text = "Congatulations on getting Duty Princess!";

            item_namer.text = "Queen";

            GetSprite.sprite = get_item[1];
            get_text.SetActive(true);
        }
        else if (score.flagC && PlayerPrefs.GetInt("Arm_flag11", 0) == 0)
        {

            PlayerPrefs.SetInt("Arm_flag11", 1);

            get_text2r.text = "Congatulations on getting Crazy Princess!";

            item_namer.text = "Queen";

            GetSprite.sprite = get_item[2];
            get_text.SetActive(true);
        }
        else if (score.flagB && PlayerPrefs.GetInt("Body_flag04", 0) == 0)
        {

            PlayerPrefs.SetInt("Body_flag04", 1);

            get_text2r.text = "Congatulations on getting Bloody Princess!";

            item_namer.text = "Queen";

            GetSprite.sprite = get_item[3];
            get_text.SetActive(true);
        }
        else if (score.flagA && PlayerPrefs.GetInt("Weapon_flag16", 0) == 0)
        {

            PlayerPrefs.SetInt("Weapon_flag16", 1);

            get_text2r.text = "Congatulations on getting Absolutely Princess!";

            item_namer.text = "Queen Rod";

            GetSprite.sprite = get_item[4];
            get_text.SetActive(true);
        }
        else if (score.flagS && PlayerPrefs.GetInt("Head_flag02", 0) == 0)
        {

            PlayerPrefs.SetInt("Head_flag02", 1);

            get_text2r.text = "Congatulations on getting Splatter Princess!";

            item_namer.text = "Queen";

            GetSprite.sprite = get_item[5];
            get_text.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("z_count", 0) >= 1000 && PlayerPrefs.GetInt("Leg_flag15", 0) == 0)
        {

            PlayerPrefs.SetInt("Leg_flag15", 1);

            get_text2r.text = "You have defeated 1000 zombies!";

            item_namer.text = "Lamia";

            GetSprite.sprite = get_item[6];
            get_text.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("z_count", 0) >= 3000 && PlayerPrefs.GetInt("Leg_flag19", 0) == 0)
        {

            PlayerPrefs.SetInt("Leg_flag19", 1);

            get_text2r.text = "You have defeated 3000 zombies!";

            item_namer.text = "Centaur";

            GetSprite.sprite = get_item[7];
            get_text.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("z_count", 0) >= 5000 && PlayerPrefs.GetInt("Leg_flag17", 0) == 0)
        {

            PlayerPrefs.SetInt("Leg_flag17", 1);

            get_text2r.text = "You have defeated 5000 zombies!";

            item_namer.text = "Scylla";

            GetSprite.sprite = get_item[8];
            get_text.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("z_count", 0) >= 9999 && PlayerPrefs.GetInt("Leg_flag16", 0) == 0)
        {

            PlayerPrefs.SetInt("Leg_flag16", 1);

            get_text2r.text = "You have defeated 9999 zombies!";

            item_namer.text = "Spider";

            GetSprite.sprite = get_item[9];
            get_text.SetActive(true);
        }
        else if (bossflag.FlagSS && PlayerPrefs.GetInt("Head_flag18") == 0)
        {

          

            PlayerPrefs.SetInt("Head_flag18", 1);

            get_text2r.text = "Congatulations! You are the BEST PLAYER!";

            item_namer.text = "Succubus";

            GetSprite.sprite = get_item[10];
            get_text.SetActive(true);
        }
        else
        {
            Gameover2();
        }
      
    }

    /// <summary>
    /// Freezes the game with timeScale 0 and blocks pausing and steering while the cut-in plays.
    /// Turning the cut-in off and then on restarts it even if it was still active.
    /// </summary>
    private void SplatterStart()
    {
        stop_btn.SetActive(false);
        player.SetSteerActive(false);

        cutin.SetActive(false);
        cutin.SetActive(true);

        Time.timeScale = 0f;
    }

    /// <summary>
    /// Restores normal time and controls, sends splattermode to the base generator only and replays
    /// the effect object by turning it off and on.
    /// </summary>
    private void SplatterMode()
    {
        stop_btn.SetActive(true);
        player.SetSteerActive(true);
        Time.timeScale = 1;
        enemygenerator.SendMessage("splattermode");
        effectPrefab.SetActive(false);
        effectPrefab.SetActive(true);
        // Invoke runs on scaled time, which is 1 again here, so NormalMode follows three seconds
        // of play; NormalMode does nothing if the player has died in the meantime.
        Invoke("NormalMode", 3f);//3秒待つ

    }

    private void NormalMode()
    {
        if (player.IsDead())
        {
            return;
        }
        enemygenerator.SendMessage("normalmode");

    }

    /// <summary>
    /// Reloading by build index rebuilds every scene object, so any value not stored in PlayerPrefs
    /// is lost; Start then sets the time scale back to 1.
    /// </summary>
    public void Reload()
    {
     SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void dresserbutton()
    {
        SceneManager.LoadScene("Dresser");

    }

    public void gachabutton()
    {
        SceneManager.LoadScene("Gacha");

    }

    /// <summary>
    /// Pauses by setting timeScale to 0 and swaps the attack button for the playback button;
    /// playback reverses both changes.
    /// </summary>
    public void stopbutton()
    {

        playerattack_btn.SetActive(false);
        playback_btn.SetActive(true);

        Time.timeScale = 0f;
    }

    public void playback()
    {
        Time.timeScale = 1;

        playback_btn.SetActive(false);
        playerattack_btn.SetActive(true);
    }

    public void OnPushShare()
    {
        StartCoroutine(Share());
    }
    /// <summary>
    /// Requests a screenshot, waits until the end of the frame and then passes the share text, link
    /// and the image path in the persistent data folder to the share call.
    /// </summary>
    IEnumerator Share()
    {
        ScreenCapture.CaptureScreenshot("screenShot.png");

      
        yield return new WaitForEndOfFrame();
        // シェアの文章
        var shareText = "abcdefg";
        // シェアするURL（無くても良い。その際は引数から削除してください）
        var url = "http";
        // シェアする画像へのパス（なくても良い。その際は引数から削除してください）
        var textureUrl = Application.persistentDataPath + "/screenShot.png";
        // シェアを実行。

        SocialConnector.SocialConnector.Share(shareText, url, textureUrl);
    }

    /// <summary>
    /// Opens the settings window over the title screen, hiding the start, gacha, rank, dresser and
    /// coin elements, then sends open_window to the window.
    /// </summary>
    public void config_btn() {

         config_window.SetActive(true);
         start_btn.SetActive(false);
         gacha_btn.SetActive(false);
         rank.SetActive(false);
         dress.SetActive(false);
         coin.SetActive(false);
         config_window.SendMessage("open_window");
    }

   
}
