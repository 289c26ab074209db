/*
 * Plays the "rewardedVideo" placement when it is ready. Only a view watched to the end sends
 * movie_btn to the assigned score object. Skipped or failed views, or an ad that isn't ready,
 * grant nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
    public GameObject score;
    /// <summary>
    /// ユーザーがリワード広告を見るアクション
    /// </summary>
    public void ShowRewardedAd()
    {
        //広告が表示可能であれば
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // Unity Ads passes the outcome to HandleShowResult when the ad closes or fails.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            //動画広告の再生
            Advertisement.Show("rewardedVideo", options);
        }
    }

    /// <summary>
    /// 広告視聴後のアクション
    /// </summary>
    /// <param name="result">結果</param>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            //広告を最後まで視聴したら
            case ShowResult.Finished:
                //スコアスクリプトのmovie_btnメッセージを送る
                score.SendMessage("movie_btn");
                break;
            //広告表示がスキップされたら
            case ShowResult.Skipped:
                break;
            //広告表示が失敗すると
            case ShowResult.Failed:
                break;
        }
    }
}
