/*
 * Holds the run's score, coins, combo and special gauge; it loads the saved totals from
 * PlayerPrefs at Start and writes them back in Save. Other objects change these values through
 * AddPoint, AddCoin, AddGage, AddCombo and EndCombo, often by SendMessage. Each frame, Update
 * refreshes the labels and slider, tracks the high score and maps the combo to a tier. The tier
 * sets the gauge multiplier, the rank effect and a milestone flag, and once per tier it unlocks an
 * extra enemy generator. GameController reads gage, newscore and the flag fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    
    /// <summary>
    /// Running total saved under z_count; Save adds the run's score to it.
    /// </summary>
    int zombie_count;
    float _value;
    private Animator animator;
    Slider _Slider;
    public Text scoreText;
    public Text highScoreText;

    public Text cointext;

    public Text gagetext;

    public Text combotext;

    int score;

    int highScore;

    int coin;

    string GageKey = "gage";

    string CoinKey = "coin";

    /// <summary>
    /// Public so GameController can reset it to 0 once it reaches 100; it is saved between runs
    /// under the gage key.
    /// </summary>
    public float gage;

    public int combo;

    private float combofactor;

    /// <summary>
    /// Set once the live score passes the loaded high score, and never cleared within this scene.
    /// </summary>
    public bool newscore;

     public GameObject rankeff;

    public Text bonustext;

    public GameObject gagecolor;

    /// <summary>
    /// Each flag marks a tier that has already unlocked its generator, so the activation and the
    /// PlayerPrefs write happen once per tier per scene load.
    /// </summary>
    bool enemyrank2;
     bool enemyrank3;
     bool enemyrank4;
     bool enemyrank5;
     bool enemyrank6;

    /// <summary>
    /// Set when the combo first reaches each tier and never cleared, so GetScreen can reward a tier
    /// reached at any point in the run, even after the combo drops.
    /// </summary>
    public bool flagD;
    public bool flagC;
    public bool flagB;
    public bool flagA;
    public bool flagS;

    public GameObject enemygenerator2;

    public GameObject enemygenerator3;

    public GameObject enemygenerator4;

    public GameObject enemygenerator5;
    public GameObject boss;

    public GameObject CoinGet_eff;

    public GameObject CoinGet_image;

    public Text CoinGet;

    public GameObject shere_btn;

    string highScoreKey = "highScore";

    private void Awake()
    {
       animator = GetComponent<Animator>(); 
        // Looked up by name once in Awake; an active object named Slider must exist by then, or
        // Update fails.
        _Slider = GameObject.Find("Slider").GetComponent<Slider>();
    }
    public Animator GetAnimator()
    {

        return animator;
        
    }
    // Start is called before the first frame update
    void Start()
    {

      Initalize();
      combofactor = 1f;
    }

    // Update is called once per frame
    void Update()
    {
      
       // Maps a gauge of 0 to 100 onto a slider value of 0 to 1. Anything above 100 shows as empty
       // until GameController resets the gauge: 104 gives 1.04, which is shown as 0.
       _value = gage /100f;

       if(_value> 1f){
           _value = 0;
       }

       _Slider.value = _value;

       

       gagetext.text =  gage.ToString() + "%" ;

       cointext.text = coin.ToString() + "G" ;

       combotext.text = combo.ToString() + "combo" ;

       // Example: with a loaded high score of 50, a score of 51 raises highScore to 51 and sets
       // newscore.
       if(highScore < score){

           highScore = score;
           newscore =true;
       }

       scoreText.text = score.ToString();

       highScoreText.text = "TOP:" + highScore.ToString();

       if(combo <= 0){
                 GetAnimator().SetBool("combo_anime",false);
       }else if(combo > 0){
                  GetAnimator().SetBool("combo_anime",true);
       }

       // These score thresholds switch on the same generators as the combo tiers, and SetActive is
       // called again every frame once a threshold is reached.
       if(score >= 20){
           enemygenerator2.SetActive(true);
       }
       
       if(score >= 60){
           enemygenerator3.SetActive(true);
       }
       
       if(score >= 150){
           enemygenerator4.SetActive(true);
       }
       
       if(score >= 300){
           enemygenerator5.SetActive(true);
       }
       
       if(score >= 666){
           boss.SetActive(true);
       }
       
       // Tiers: 0–9 gives ×1, 10–29 ×1.25 (D), 30–49 ×1.5 (C), 50–99 ×1.7 (B), 100–299 ×1.9 (A)
       // and 300 or more ×2.5 (S). A negative combo matches no tier and keeps the previous factor.
       if(combo >= 0 && combo < 10){
          
           combofactor = 1f;
           bonustext.text = string.Empty;
           gagecolor.GetComponent<Image>().color = new Color32(100,200,255,255);


            rankeff.SetActive(false);
   

        }else if(combo >= 10 && combo < 30){

            combofactor = 1.25f;
            bonustext.text = "Bonus!×125%";
           
            gagecolor.GetComponent<Image>().color = new Color(0.25f,0.5f,1f,1f);
            // rankeff is switched on only in this tier; the higher tiers send their rank message
            // on the assumption that the combo passed through this tier on the way up.
            rankeff.SetActive(true);
            rankeff.SendMessage("rank_d");
                flagD = true;
            // The return ends Update early, which changes nothing because this branch is the last
            // work Update does.
            if(enemyrank2){
                return;
            }else{
              enemygenerator2.SetActive(true);

              
                PlayerPrefs.SetInt("ENEMYRELEASE1",1);

                enemyrank2 = true;
            }
         

        }else if(combo >= 30 && combo < 50){

             combofactor = 1.5f;
             bonustext.text = "Bonus!×150%";
            
            gagecolor.GetComponent<Image>().color = new Color32(60,200,0,255);
             rankeff.SendMessage("rank_c");
             flagC = true;
             if(enemyrank3){
                return;
            }else{
              enemygenerator3.SetActive(true);
                
                PlayerPrefs.SetInt("ENEMYRELEASE2",1);

                 enemyrank3 = true;
            }
            
        }else if(combo >= 50 && combo<100){

             combofactor = 1.7f;
             rankeff.SendMessage("rank_b");
            flagB = true;   
             bonustext.text = "Bonus!×170%";
            
             gagecolor.GetComponent<Image>().color = new Color32(255,0,255,255);
             if(enemyrank4){
                return;
            }else{
              enemygenerator4.SetActive(true);
             
               PlayerPrefs.SetInt("ENEMYRELEASE3",1);

                enemyrank4 = true;
            }
            
        }else if(combo >= 100 && combo < 300){

             combofactor = 1.9f;

             rankeff.SendMessage("rank_a");
            flagA = true;
             bonustext.text = "Bonus!×190%";
            
              gagecolor.GetComponent<Image>().color = new Color32(255,180,0,255);

            if(enemyrank5){
                return;
            }else{
              enemygenerator5.SetActive(true);

              
               PlayerPrefs.SetInt("ENEMYRELEASE4",1);

                enemyrank5 = true;
            }
            
        }else if(combo >= 300){
             
             combofactor = 2.5f;
             rankeff.SendMessage("rank_s");
            flagS = true;   
             bonustext.text = "Bonus!×250%";
             gagecolor.GetComponent<Image>().color = new Color32(100,60,255,255);

            if(enemyrank6){
                return;
            }else{
              boss.SetActive(true);

                
                 PlayerPrefs.SetInt("ENEMYRELEASE5",1);

                enemyrank6 = true;
            }
            
        }
    }

    /// <summary>
    /// Reloads the saved totals; score and combo are left alone, so they keep their in-run values.
    /// </summary>
    private void Initalize(){

            zombie_count = PlayerPrefs.GetInt("z_count", 0);

            gage = PlayerPrefs.GetFloat(GageKey, 0f);

            coin = PlayerPrefs.GetInt(CoinKey, 0);  

            highScore = PlayerPrefs.GetInt(highScoreKey, 0);   

    }

    public void AddCoin(int coinpoint){

        coin += coinpoint;

    }

    public void AddPoint(int point){

        score += point;

    }
    /// <summary>
    /// Scales the gain by the current tier: AddGage(10) at combo 35 adds 15.
    /// </summary>
    public void AddGage(int gagepoint){
        gage += gagepoint*combofactor;
    }

    public void AddCombo(int combopoint){
        combo += combopoint;
    }

    public void EndCombo(){
        combo = 0;
    }

    /// <summary>
    /// Adds this run's score to z_count, writes the gauge, coins and high score, flushes
    /// PlayerPrefs to disk and reloads them. Because zombie_count is reloaded with the updated
    /// value, a second call adds the same score again.
    /// </summary>
    public void Save(){

        zombie_count = zombie_count + score;

        PlayerPrefs.SetInt("z_count", zombie_count);

        PlayerPrefs.SetFloat(GageKey, gage);

        PlayerPrefs.SetInt(CoinKey, coin);

        PlayerPrefs.SetInt(highScoreKey, highScore);

        PlayerPrefs.Save();

        Initalize();
    }

    /// <summary>
    /// Grants 30 to 99 coins, because int Random.Range excludes 100. The coins are added to the
    /// saved count, not the in-memory one, and written straight to PlayerPrefs. Hiding shere_btn
    /// stops repeat presses from this screen, and the effect shows the amount.
    /// </summary>
    public void movie_btn(){
        
        coin = PlayerPrefs.GetInt(CoinKey, 0); 
        int get_point = Random.Range(30,100);
        coin = coin + get_point;

        PlayerPrefs.SetInt(CoinKey, coin);

        shere_btn.SetActive(false);

        CoinGet_eff.SetActive(true);

        CoinGet.text = get_point.ToString() + "G GET!";

        CoinGet_image.SendMessage("arrival");

    }
}
