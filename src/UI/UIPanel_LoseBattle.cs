/*
 * A defeat popup with four sections: arena, bounty, world boss and an already-settled notice. It
 * grows and shrinks TweenGO with iTween on unscaled time. Each mode entry hides every section with
 * HideAll, turns one on and fills its labels from character 1 and from JingJiHelper rankings.
 * Update closes the popup on a left-button press, or after 3 unscaled seconds on the
 * EnterThisPanel path. The arena, bounty and world boss entries return early when
 * DontShowTanChuang is set.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.JingJiSystem;
namespace SyviTec.UI
{
    public class UIPanel_LoseBattle : UIWindows
    {
        /// <summary>
        /// Both vectors are used as localScale, not positions: the panel grows from the tiny scale
        /// in Open and shrinks back to it in Close, and OriginalPosition is full size.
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

        [Header("已结算")]
        [SerializeField]
        private GameObject JieSuan_GO;


        [Header("世界BOSS")]
        [SerializeField]
        private GameObject World_GO;
        [SerializeField]
        private UILabel World_CurDamage;
        [SerializeField]
        private UILabel World_MaxDamage;
        [SerializeField]
        private UILabel World_PaiMing;

        /// <summary>
        /// Unscaled seconds since the last Open. Update compares it with 3 for the auto close.
        /// </summary>
        private float timerCul;
        /// <summary>
        /// Time.time of the last accepted EnterThisPanel. The starting value of -100 lets the first
        /// call pass CheckOk.
        /// </summary>
        private float timer = -100;
        /// <summary>
        /// Set once a close is triggered, so a held button calls SetVisible(false) only once; Open
        /// clears it.
        /// </summary>
        private bool CloseOK;
        //是否自动关闭
        private bool AutoClose;
        public void Open()
        {
            CloseOK = false;
            //同步自动关闭
            timerCul = 0;

            TweenGO.transform.localScale = TarGetPosition;
            iTween.ScaleTo(TweenGO, iTween.Hash(
                "scale", OriginalPosition, "Time", 0.25f, "IsLocal", true, "ignoretimescale", true));
        }
        /// <summary>
        /// Accepts at most one call per 40 seconds of Time.time, and a refused call does not move
        /// the timer. Example: accepted at 10 s, refused at 45 s, accepted at 50 s. Time.time stops
        /// while timeScale is 0.
        /// </summary>
        public bool CheckOk()
        {
            if (Time.time - timer < 40)
            {
                return false;
            }
            else
            {
                timer = Time.time;
                return true;
            }
        }
        public void Close()
        {
            iTween.ScaleTo(TweenGO, iTween.Hash(
                "scale", TarGetPosition, "Time", 0.15f, "IsLocal", true, "ignoretimescale", true));
        }

        public void EnterThisPanel()
        {
            if (!CheckOk())
                return;
            // CheckOk has already restarted the 40-second window when ShowAny_1 turns this call
            // away.
            if (UIContoller_OnlyOnePanel.Instance.ShowAny_1())
                return;
            // Only this entry enables the 3-second auto close. The arena, bounty and world boss
            // entries clear AutoClose, so their results stay until a click.
            AutoClose = true;
            SetVisible(true);
            // HideAll runs after SetVisible, so this path shows the frame with every section
            // hidden.
            HideAll();
        }
        public override void SetVisible(bool state)
        {
            // A hide request on an inactive panel is ignored, so no close tween starts on a hidden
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
                // The base hide is given 0.16, slightly more than the 0.15-second close tween
                // above.
                base.SetVisible(false, 0.16f);
            }
        }
        private void OnDisable()
        {
            StopAllCoroutines();
        }
        private void Update()
        {
            //滴答滴答
            this.timerCul += Time.unscaledDeltaTime;
            // && binds tighter than ||, so the popup closes when the left button is down and no
            // close is pending, or when AutoClose is on, no close is pending and more than 3
            // seconds have passed.
            if (Input.GetMouseButton(0) && !CloseOK ||
                 (AutoClose && !CloseOK && timerCul > 3.0f))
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
        public void EnterThisPanelForJingJi(int FenShuChange, Character_NPC Enemy)
        {
            if (OverAllData_Controller.PlayerSetting_OnGame.DontShowTanChuang)
                return;
            AutoClose = false;
            HideAll();
            JingJi_GO.gameObject.SetActive(true);
            Cha_Name.text = Enemy.StringName;
            // Example: FenShuChange 12 is shown as "-12".
            FenShuChangela.text = string.Format("-{0}", FenShuChange);
            Cur_JiFen.text = OverAllData_Controller.Cha_Dic[1].JingJiJiFen.ToString();
            Cur_PaiMing.text = JingJiHelper.JingJi_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]).ToString();
            SetVisible(true);
        }
        public void EnterThisPanelForXuanShang(System.Numerics.BigInteger Damage)
        {
            if (OverAllData_Controller.PlayerSetting_OnGame.DontShowTanChuang)
                return;
            AutoClose = false;
            HideAll();
            XuanShang_GO.gameObject.SetActive(true);
            SetVisible(true);
            // The current damage and character 1's stored XuanShang_Damage are shortened with
            // TranslateNumsToSuoXie, with no sign added.
            XuanShang_CurDamage.text = ToolClass.TranslateNumsToSuoXie(Damage);
            XuanShang_MaxDamage.text = ToolClass.TranslateNumsToSuoXie(OverAllData_Controller.Cha_Dic[1].XuanShang_Damage);
            XuanShang_PaiMing.text = JingJiHelper.XuanShang_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]).ToString();
        }


        /// <summary>
        /// This entry skips the DontShowTanChuang check and leaves AutoClose as the previous entry
        /// set it.
        /// </summary>
        public void EnterForEmpty()
        {
            HideAll();
            JieSuan_GO.gameObject.SetActive(true);
            SetVisible(true);
        }
        public void EnterForWorldBoss(System.Numerics.BigInteger Damage)
        {
            if (OverAllData_Controller.PlayerSetting_OnGame.DontShowTanChuang)
                return;
            AutoClose = false;
            HideAll();
            SetVisible(true);
            World_GO.gameObject.SetActive(true);
            World_CurDamage.text = ToolClass.TranslateNumsToSuoXie(Damage);
            World_MaxDamage.text = ToolClass.TranslateNumsToSuoXie(OverAllData_Controller.Cha_Dic[1].World_Boss_Damage);
            World_PaiMing.text = JingJiHelper.WorldBoss_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]).ToString();
        }
    }
}
