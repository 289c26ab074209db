/*
 * Drives an enemy that walks left and is destroyed after lifeTime seconds. The trigger handler
 * sorts colliders by layer: player and boss are ignored, the attack line starts an attack
 * animation, the lance plays a push-back death, and any other layer is a hit that costs one life.
 * A survivor is knocked back, while a killed enemy feeds the Score object and plays a death
 * animation chosen by attack_type and a random roll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//攻撃判定、敵行動スクリプト（前から近づいてくる敵）
public class ZombiA : MonoBehaviour
{
    //Animator
    private Animator animator;
    //SPアニメーション
    public GameObject enemysprite;
    //コイン獲得エフェクト
    public GameObject coin_eff;
    //複数攻撃のシャッフル
    public int attack_type;
    //前方移動
    public float speed = 7f;
    //横方移動
    public float speedx = 7f;
    //敵の体力
    public int life = 1;
    //プレイヤー加算ポイント
    public int point = 1;
    //プレイヤー加算コインポイント
    public int coinpoint = 1;
    //プレイヤー加算ゲージポイント
    public int gagepoint = 1;
    //プレイヤー加算コンボゲージポイント
    public int combopoint = 1;
    //敵の消去時間
    public float lifeTime = 4f;

    //アニメーションを取得
    void Awake()
    {
        // enemysprite must be assigned and must carry the Animator that every trigger below uses.
        animator = enemysprite.GetComponent<Animator>();
    }

    public Animator GetAnimator()
    {
        return animator;
    }

    // Use this for initialization
    void Start()
    {
        //敵の複数攻撃シャッフル
        attack_type = PlayerPrefs.GetInt("at");

        //常に前方に移動
        GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, 0);
        //生存の最大時間
        Destroy(gameObject, lifeTime);
    }

    //被ダメージ時のノックバック
    IEnumerator remove()
    {
        // This follows the 17 push from a hit: it slows the push-back to 8, then resumes walking
        // at 8 rather than at speed.
        yield return new WaitForSeconds(0.2f);
        GetComponent<Rigidbody2D>().velocity = new Vector2(8f, 0);
        yield return new WaitForSeconds(0.1f);
        GetComponent<Rigidbody2D>().velocity = new Vector2(-8f, 0);
    }

    //衝突したレイヤー判定
    private void OnTriggerEnter2D(Collider2D col)
    {
        //衝突したレイヤー名を取得
        string layerName = LayerMask.LayerToName(col.gameObject.layer);

        //プレイヤーオブジェクトのときは
        if (layerName == "player")
        {
            return;
        }
        //Bossオブジェクトのときは
        if (layerName == "boss")
        {
            return;
        }
        //敵の攻撃ラインとの衝突だったら攻撃アニメーション
        if (layerName == "attackline1")
        {
            GetAnimator().SetTrigger("zombiA_attack");
            return;
        }
        //押し出し木の判定
        if (layerName == "lance")
        {
            GetAnimator().SetTrigger("dead_lance");
            // No life is lost here, and the lifeTime timer still removes the object.
            GetComponent<Rigidbody2D>().velocity = new Vector2(-speedx, 0);
            return;
        }

        //敵の体力を減らす
        life = life - 1;
        //既に倒されていたら何もしない
        if (life < 0)
        {
            return;
        }
        //体力が生きていたら
        if (life >= 1)
        {
            // With life 2, the first hit lands here and the next one falls through to the death
            // branch.
            GetComponent<Rigidbody2D>().velocity = new Vector2(17f, 0);
            GetAnimator().SetTrigger("zombiC_damage");
            StartCoroutine(remove());
            return;
        }
        //死亡時
        //10分の1の確率で、コインを獲得出来ます
        int rand = Random.Range(0, 10);

        //確率に当たったらエフェクトを表示する
        if (rand == 0)
        {
            // Random.Range(0, 10) yields 0 to 9, so a coin comes one kill in ten.
            coin_eff.SetActive(true);
            FindObjectOfType<Score>().AddCoin(coinpoint);
        }
        //プレイヤーの獲得得点加算
        FindObjectOfType<Score>().AddPoint(point);
        //プレイヤーの獲得ゲージポイント加算
        FindObjectOfType<Score>().AddGage(gagepoint);

        //プレイヤーのコンボゲージポイント加算
        FindObjectOfType<Score>().AddCombo(combopoint);
        //敵が死ぬときのアニメーション（2段階）が3パターンありそれをシャッフルする
        int deadnum = Random.Range(0, 3);
        // The roll of 0 to 2 picks the trigger suffix. For example, attack_type 1 with roll 2
        // fires dead_cut3.
        if (deadnum == 0)
        {
            switch (attack_type)
            {
                case 0:
                    GetAnimator().SetTrigger("dead_knock1");
                    break;
                case 1:
                    GetAnimator().SetTrigger("dead_cut1");
                    break;
                case 2:
                    GetAnimator().SetTrigger("dead_smash1");
                    break;
            }
            GetComponent<Rigidbody2D>().velocity = new Vector2(-speedx, 0);
        }
        else if (deadnum == 1)
        {
            switch (attack_type)
            {
                case 0:
                    GetAnimator().SetTrigger("dead_knock2");
                    break;
                case 1:
                    GetAnimator().SetTrigger("dead_cut2");
                    break;
                case 2:
                    GetAnimator().SetTrigger("dead_smash2");
                    break;
            }
            GetComponent<Rigidbody2D>().velocity = new Vector2(-speedx, 0);
        }
        else
        {
            switch (attack_type)
            {
                case 0:
                    GetAnimator().SetTrigger("dead_knock3");
                    break;
                case 1:
                    GetAnimator().SetTrigger("dead_cut3");
                    break;
                case 2:
                    GetAnimator().SetTrigger("dead_smash3");
                    break;
            }
            // Every branch sets the same -speedx velocity, even when attack_type matches no case.
            GetComponent<Rigidbody2D>().velocity = new Vector2(-speedx, 0);
        }


    }
}
