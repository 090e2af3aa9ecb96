/*
 * Shows and drives the making block for the character stored at key 1 in Cha_Dic. Refresh picks up
 * that character, and SetData redraws the cost, the experience bar, the level and either the make
 * button or the progress fill. The make button checks props first, then either opens the buy flow
 * or starts making and redraws. Update tracks the red point while the button is visible.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_MakeEquip : UnityEngine.MonoBehaviour
    {
        [SerializeField]
        private Character_NPC CurNPC;

        [SerializeField]
        private UIFrame_Object_MatCost UIFrame_Object_MatCost;

        [SerializeField]
        private UIFrame_Sprite_Fill ExpSlider;

        [SerializeField]
        private UILabel Exp_Label;

        [SerializeField]
        private UILabel LianQi_Level;

        [SerializeField]
        private UIButton LianQiButton;

        [SerializeField]
        private UIFrame_Sprite_Fill DogingSprite;

        [SerializeField]
        private UI_CheckBox AutoMake;

        [SerializeField]
        private GameObject MakeRedPoint;
        private void Awake()
        {
            UIEventListener.Get(LianQiButton.gameObject).onClick = new UIEventListener.VoidDelegate((GameObject a) => Do());
            UIEventListener.Get(AutoMake.gameObject).onClick = new UIEventListener.VoidDelegate((GameObject a) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.AutoMake = !OverAllData_Controller.PlayerSetting_OnGame.AutoMake;

                Refresh();
            });
        }
        private void Do()
        {
            // The required props come from the same GetLianQiRemandProp call that SetData shows in
            // the cost frame; when they fall short, the purchase flow opens and nothing starts.
            if (!OverAllData_Controller.GameRecorder.CheckPropEnough(CurNPC.EquipManager.GetLianQiRemandProp()))
            {
                PropHelper.CheckPropAndBuy(1);
                return;
            }
            CurNPC.EquipManager.OpenDoing();

            SetData();
        }
        public void Refresh()
        {
            // The serialized CurNPC is replaced here, so Do acts on this character once Refresh
            // has run.
            CurNPC = OverAllData_Controller.Cha_Dic[1];
            SetData();
        }

        private void SetData()
        {
            UIFrame_Object_MatCost.SetThisFrame(CurNPC.EquipManager.GetLianQiRemandProp());

            // The fill is experience over the amount needed for the next level, so 30 of 120 fills
            // a quarter; the label below casts both values to long, which drops fractions only
            // from the text.
            ExpSlider.SetFillAmount(CurNPC.EquipManager.LianQiExp / CurNPC.EquipManager.LianQiExp_LevelUp_Remand);

            Exp_Label.text = $"{(long)CurNPC.EquipManager.LianQiExp}/{(long)CurNPC.EquipManager.LianQiExp_LevelUp_Remand}";

            LianQi_Level.text = $"Lv{CurNPC.EquipManager.LianQiLevel}";

            // While Doing is set, the button is hidden, which also stops Update from refreshing
            // the red point, and the progress fill shows JinDu over MaxJinDu.
            if (CurNPC.EquipManager.Doing)
            {
                LianQiButton.gameObject.SetActive(false);
                DogingSprite.gameObject.SetActive(true);

                DogingSprite.SetFillAmount(CurNPC.EquipManager.JinDu / CurNPC.EquipManager.MaxJinDu);
            }
            else
            {
                LianQiButton.gameObject.SetActive(true);
                DogingSprite.gameObject.SetActive(false);
            }
            AutoMake.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoMake);


        }

        private void Update()
        {
            if (LianQiButton.gameObject.activeInHierarchy)
            {
                MakeRedPoint.gameObject.SetActive(Tips_Check_Function.CanMake_RedPoint());
            }
        }
    }
}
