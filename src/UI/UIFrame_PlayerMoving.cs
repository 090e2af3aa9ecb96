/*
 * Places one moving player marker between two map locations. Idle records hide it; otherwise it
 * sets the head picture and a side-dependent frame, then moves the marker along the path by the
 * record's progress. Start and end come from the UIBlockPlayerMove passed in, looked up by current
 * and target seat. Only the record with Cha_ID 1 shows an arrow, rotated and stretched toward the
 * target.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    public class UIFrame_PlayerMoving : MonoBehaviour
    {
        [SerializeField]
        private UITexture Heads;
        [SerializeField]
        private UISprite Heads_Frame;


        [SerializeField]
        private UISprite JianTou;
        public void SetThisFrame(PlayerZhengDouRecord playerZhengDouRecord, UIBlockPlayerMove uIBlockPlayerMove)
        {
            if (playerZhengDouRecord.PlayerState == PlayerState.Idle)
            {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);

            var Index = playerZhengDouRecord.NPC.ZhenRongManager.GetFirstChaIndex();
            Heads.mainTexture = ConfigDataControllerCenter.Instance.GetSyviTecByIndex(Index).Pic_Head_S.texture;
            Heads_Frame.spriteName = playerZhengDouRecord.CurZhengYing == OverAllData_Controller.GameRecorder.GetZhengDouData().PlayZhenYing ? "标题按钮2" : "标题按钮4";

            //获取坐标，判断方向
            Transform pointStart = uIBlockPlayerMove.GetLocation(playerZhengDouRecord.Cha_Cur_Seat).transform;
            Transform pointEnd = uIBlockPlayerMove.GetLocation(playerZhengDouRecord.TargetSeat).transform;
            // The progress passed is UseTime divided by RemandTime; SetPosition clamps it before
            // use.
            SetPosition(transform, pointStart, pointEnd, playerZhengDouRecord.UseTime / playerZhengDouRecord.RemandTime);
            JianTou.gameObject.SetActive(playerZhengDouRecord.Cha_ID == 1);
            if (playerZhengDouRecord.Cha_ID == 1)
            {
                // The start here is the marker's own, already moved transform, so the arrow points
                // from the marker's current spot to the end and shortens as the marker nears it.
                SetDirection(JianTou, transform, pointEnd);
            }
        }

        /// <summary>
        /// 设置物体的世界位置，使其在给定的起点和终点之间移动，基于给定的百分比。
        /// </summary>
        /// <param name="transform">要设置位置的Transform。</param>
        /// <param name="pointStart">起点Transform。</param>
        /// <param name="pointEnd">终点Transform。</param>
        /// <param name="percent">移动百分比 (0-1)。</param>
        private void SetPosition(Transform transform, Transform pointStart, Transform pointEnd, float percent)
        {
            // Capping at 0.99 keeps the marker just short of the end point; for example, 1.5
            // becomes 0.99 and -0.2 becomes 0.
            if (percent > 0.99f)
                percent = 0.99f;
            if (percent < 0)
                percent = 0;
            // Interpolates local positions, which only line up when the marker and both points
            // share one parent space.
            Vector3 ptA = pointStart.localPosition;
            Vector3 ptB = pointEnd.localPosition - ptA;

            // For example, A=(0,0,0), B=(100,0,0) and percent 0.3 give (30,0,0).
            Vector3 ptC = ptA + ptB * percent;
            transform.localPosition = ptC;
        }

        // 方向辅助方法
        private void SetDirection(UISprite JianTou, Transform PointStart, Transform PointEnd)
        {
            Vector3 direction = PointEnd.localPosition - PointStart.localPosition;
            // 避免方向向量为零长度导致的异常
            if (direction.sqrMagnitude < 0.001f)
                return;

            // 计算Z轴旋转角度 (atan2计算出的是弧度，转换为度)
            float rotationZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

            // 设置箭头方向
            JianTou.transform.localEulerAngles = new Vector3(0, 0, rotationZ);
            // Width snaps down to a multiple of 35, with a minimum of 35. A distance of 100 gives
            // 2 and a width of 70; a distance of 20 gives 35.
            int JianTouChangDu = (int)(Vector3.Distance(PointStart.localPosition, PointEnd.localPosition) / 35);
            if (JianTouChangDu < 1)
            {
                JianTouChangDu = 1;
            }
            int Lengh = JianTouChangDu * 35;
            JianTou.width = Lengh;
        }
    } 
}
