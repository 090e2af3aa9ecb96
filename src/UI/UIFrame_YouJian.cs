/*
 * One row in the mail list. SetThisFrame activates the row, shows the record's name and time,
 * toggles the claimed and unclaimed markers and clears the highlight. Setstate highlights the row
 * by switching its background between white and clear.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.YouJianSystem;

namespace SyviTec.UI
{
    public class UIFrame_YouJian : MonoBehaviour
    {
        /// <summary>
        /// UIPanel_YouJian reads this on click to learn which record the row shows.
        /// </summary>
        public YouJianData_Record Cur_YouJian;
        [SerializeField]
        private UIButton Back;
        [SerializeField]
        private UILabel YouJianName;
        [SerializeField]
        private UILabel YouJian_Time;
        [SerializeField]
        private GameObject UnGet;
        [SerializeField]
        private GameObject HadGet;
        public void SetThisFrame(YouJianData_Record youJianData_Record)
        {
            gameObject.SetActive(true);
            Cur_YouJian = youJianData_Record;
            YouJianName.text = Cur_YouJian.GetName();
            YouJian_Time.text = Cur_YouJian.Time;
            UnGet.gameObject.SetActive(!Cur_YouJian.HadGet);
            HadGet.gameObject.SetActive(Cur_YouJian.HadGet);
            Setstate(false);


        }
        public void Setstate(bool State)
        {
            Back.defaultColor = State ? Color.white : Color.clear;
        }
    }
}
