/*
 * Keeps a list of open UI objects, reached through the shared Instance, and on each Escape press
 * hides the most recently added one. Hiding goes through UIWindows.SetVisible when that component
 * is present; otherwise the object is deactivated. ExitWindows leaves the entry in the list until
 * ReMoveGo is called, so without that call Escape keeps targeting the same object.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;

namespace FrameWorkHelper
{
    public class QuickExitUIFrameWork : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last instance to wake overwrites it.
        /// </summary>
        public static QuickExitUIFrameWork Instance;

        private List<GameObject> UIList;
        /// <summary>
        /// 初始化
        /// </summary>
        private void Awake()
        {
            Instance = this;
            UIList = new List<GameObject>();
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ExitWindows();
            }
        }
        /// <summary>
        /// 添加UI
        /// </summary>
        public void AddGo(GameObject gameObject)
        {
            // Creates the list if AddGo runs before Awake.
            if (UIList == null)
            {
                UIList = new List<GameObject>();
            }
            UIList.Add(gameObject);
        }

        public void ReMoveGo(GameObject gameObject)
        {
            if (UIList == null)
            {
                UIList = new List<GameObject>();
            }
            // Removing an object that was never added only logs a message.
            if (this.UIList.Contains(gameObject))
            {
                UIList.Remove(gameObject);
            }
            else
            {
                Debug.Log("出错");
            }

        }
        /// <summary>
        /// 退出关闭menu
        /// </summary>
        private void ExitWindows()
        {
            if (UIList.Count == 0)
            {

                return;
            }
            GameObject go = UIList[UIList.Count - 1];

            UIWindows window = go.GetComponent<UIWindows>();

            if (window != null)
            {
                window.SetVisible(false);
            }
            else
            {
                go.gameObject.SetActive(false);
            }


        }




    }



}
