/*
 * Runs a revive prompt. Enabling it freezes game time. SuerHF spends 12 gold to restore the
 * player's life once HadHuiFu gets a true result. CloseThis declines the offer, unfreezes time and
 * clears canbuylife.
 */
using UnityEngine;

public class LifeMes : MonoBehaviour {
    public PlayerControl player;

    public GameObject chongzhi;

    private void OnEnable() {
        Time.timeScale = 0;
    }

    private void SuerHF() {
        // 12 is the revive price, and HadHuiFu also deducts it locally on success. A shortfall
        // offers a recharge instead of sending the request.
        if (UserBo.ub.userVRmb < 12) {
            if (Localization.language == "中文") {
                PopupPanel.Ask(chongzhi, "Jinruchongzhi", "金砖不足以恢复生命,是否前往充值？");
            }
            else {
                PopupPanel.Ask(chongzhi, "Jinruchongzhi", "Need more gold,Recharge now?");
            }

            return;
        }

        SocketSend.SendMSG84(UserBo.ub.userId);

        StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "HadHuiFu"));
    }

    private void HadHuiFu(bool T) {
        if (T) {
            UserBo.ub.userVRmb -= 12;

            player.LIFE = player.OldLife;

            // Life is back to full, so the bar fill becomes 1. Multiplying by 1.0f makes the ratio
            // a float division.
            player.xuetiao.fillAmount = player.LIFE / (player.OldLife * 1.0f);

            Time.timeScale = 1;

            gameObject.SetActive(false);
        }
        else if (Localization.language == "中文") {
            // On failure the popup routes back to SuerHF, so a retry repeats both the gold check
            // and the request.
            PopupPanel.Ask(gameObject, "SuerHF", "网络连接失败，是否重试？");
        }
        else {
            PopupPanel.Ask(gameObject, "SuerHF", "Network connection failed, try again?");
        }
    }

    private void CloseThis() {

        player.canbuylife = false;

        Time.timeScale = 1;

        gameObject.SetActive(false);
    }
}
