/*
 * Renders one JingJi battle record. It shows the winner and loser names from Cha_Dic, and the
 * score change as +n when Win is true or -n otherwise.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    public class UIFrame_JingJiBattleRecord : MonoBehaviour
    {
        [SerializeField]
        private UILabel Player_1_Name;
        [SerializeField]
        private UILabel Player_2_Name;
        [SerializeField]
        private UILabel Win;
        [SerializeField]
        private UILabel Lose;
        public void SetThisFrame(JingJIBattleRecord jingJIBattleRecord)
        {
            gameObject.SetActive(true);
            Player_1_Name.text = OverAllData_Controller.Cha_Dic[jingJIBattleRecord.WinerID].StringName;
            Player_2_Name.text = OverAllData_Controller.Cha_Dic[jingJIBattleRecord.LoserID].StringName;
            Win.gameObject.SetActive(jingJIBattleRecord.Win);
            Lose.gameObject.SetActive(!jingJIBattleRecord.Win);
            // Both labels get text, but only the one matching Win is active. For example, a
            // JiFenChange of 12 shows +12 on a win and -12 on a loss.
            Win.text = $"+{jingJIBattleRecord.JiFenChange}";
            Lose.text = $"-{jingJIBattleRecord.JiFenChange}";
            // Writes back to the record object itself, setting Show to false once it has been
            // rendered.
            jingJIBattleRecord.Show = false;
        }
    } 
}
