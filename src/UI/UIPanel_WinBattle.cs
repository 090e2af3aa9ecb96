/*
 * A victory popup with the same four sections and grow and shrink tween as the defeat popup, but
 * with no auto close and no rate limit: any left-button press closes it. Each entry hides every
 * section, turns one on and fills it from character 1 and JingJiHelper rankings, showing gains
 * with a leading +. The arena, bounty and world boss entries return early when DontShowTanChuang
 * is set, while EnterForJieSuan always shows.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    public class UIPanel_WinBattle : UIWindows
    {
        /// <summary>
        /// Both vectors are used as localScale: Open starts from the tiny TarGetPosition and grows
        /// to OriginalPosition, and Close shrinks back.
        /// </summary>
        [Header("开关动效")]
        [SerializeField]
        private Vector3 TarGetPosition = new Vector3(0.01f, 0.01f, 0.01f);
        [SerializeField]
        private Vector3 OriginalPosition = new Vector3(1f, 1f, 1f);
        [SerializeField]
        private GameObject TweenGO;

        [Header("竞技")]
        [SerializeField]
        private GameObject JingJi_GO;
        [SerializeField]
        private UILabel FenShuChangela;
        [SerializeField]
        private UILabel Cur_JiFen;
        [SerializeField]
        private UILabel Cur_PaiMing;
        [SerializeField]
        private UILabel Cha_Name;

        [Header("悬赏")]
        [SerializeField]
        private GameObject XuanShang_GO;
        [SerializeField]
        private UILabel XuanShang_CurDamage;
        [SerializeField]
        private UILabel XuanShang_MaxDamage;
        [SerializeField]
        private UILabel XuanShang_PaiMing;

        [Header("结算")]
        [SerializeField]
        private GameObject JieSuan_GO;

        [Header("世界")]
        [SerializeField]
        private GameObject World_GO;
        [SerializeField]
        private UILabel World_CurDamage;
        [SerializeField]
        private UILabel World_MaxDamage;
        [SerializeField]
        private UILabel World_PaiMing;

        public void Open()
        {
            CloseOK = false;
            TweenGO.transform.localScale = TarGetPosition;
            iTween.ScaleTo(TweenGO, iTween.Hash(
                "scale", OriginalPosition, "Time", 0.25f, "IsLocal", true, "ignoretimescale", true));
        }
        public void Close()
        {
            iTween.ScaleTo(TweenGO, iTween.Hash(
                "scale", TarGetPosition, "Time", 0.15f, "IsLocal", true, "ignoretimescale", true));
        }

        public override void SetVisible(bool state)
        {
            // Hide requests on an inactive panel are dropped, so no close tween starts on a hidden
            // object.
            if (!gameObject.activeInHierarchy && !state) return;
            StopAllCoroutines();
            if (state)
            {
                base.SetVisible(true);
                Open();
            }
            else
            {
                Close();
                // The base hide is given 0.16, slightly more than the 0.15-second close tween.
                base.SetVisible(false, 0.16f);
            }
        }
        private void OnDisable()
        {
            StopAllCoroutines();
        }
        /// <summary>
        /// Cleared by Open and set by the first press, so a held button hides the popup once. A
        /// direct SetVisible(false) leaves it unchanged.
        /// </summary>
        bool CloseOK;
        void Update()
        {
            //滴答滴答
            if (Input.GetMouseButton(0) && !CloseOK)
            {
                CloseOK = true;
                SetVisible(false);
            }
        }

        private void HideAll()
        {
            JieSuan_GO.gameObject.SetActive(false);
            JingJi_GO.gameObject.SetActive(false);
            XuanShang_GO.gameObject.SetActive(false);
            World_GO.gameObject.SetActive(false);
        }
        float timer = -100;
        public void EnterThisPanelForJingJi(int FenShuChange, Character_NPC character_NPC)
        {
            if (OverAllData_Controller.PlayerSetting_OnGame.DontShowTanChuang)
                return;
            HideAll();
            JingJi_GO.SetActive(true);
            Cha_Name.text = character_NPC.StringName;
            SetVisible(true);
            // Example: FenShuChange 12 is shown as "+12".
            FenShuChangela.text = string.Format("+{0}", FenShuChange);
            Cur_JiFen.text = OverAllData_Controller.Cha_Dic[1].JingJiJiFen.ToString();
            Cur_PaiMing.text = JingJiHelper.JingJi_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]).ToString();

        }
        public void EnterThisPanelForXuanShang(System.Numerics.BigInteger Damage)
        {
            if (OverAllData_Controller.PlayerSetting_OnGame.DontShowTanChuang)
                return;
            HideAll();
            XuanShang_GO.gameObject.SetActive(true);
            SetVisible(true);

            // The current damage and character 1's stored XuanShang_Damage both get a + prefix
            // after shortening.
            XuanShang_CurDamage.text = "+" + FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(Damage);
            XuanShang_MaxDamage.text = "+" + FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(OverAllData_Controller.Cha_Dic[1].XuanShang_Damage); ;
            XuanShang_PaiMing.text = JingJiHelper.XuanShang_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]).ToString();
        }

        public void EnterForWorldBoss(System.Numerics.BigInteger Damage)
        {
            if (OverAllData_Controller.PlayerSetting_OnGame.DontShowTanChuang)
                return;
            // SetVisible comes before HideAll here, but both run in the same call, so the sections
            // are set before any frame is drawn.
            SetVisible(true);
            HideAll();
            World_GO.gameObject.SetActive(true);
            World_CurDamage.text = "+" + FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(Damage);
            World_MaxDamage.text = "+" + FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(OverAllData_Controller.Cha_Dic[1].World_Boss_Damage); ;
            World_PaiMing.text = JingJiHelper.WorldBoss_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]).ToString();
        }

        /// <summary>
        /// This entry skips the DontShowTanChuang check and shows only the settled section.
        /// </summary>
        public void EnterForJieSuan()
        {
            SetVisible(true);
            HideAll();
            JieSuan_GO.gameObject.SetActive(true);
        }
    }
}
