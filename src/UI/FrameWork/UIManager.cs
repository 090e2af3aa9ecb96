/*
 * Keeps a registry of every UIWindows in the loaded scenes, including inactive ones. The registry
 * is filled once in Init and keyed by each window's concrete class name. GetUIWindows<T> looks a
 * window up by the name of T.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI.FrameWork
{
    public class UIManager : FrameWorkHelper.MonoSingleton<UIManager>
    {

        public Dictionary<string, UIWindows> UIWindowsDic;

        public GameObject MainUI;

        public GameObject BattleUI;

        public Camera UIcamera;

        public override void Init()
        {

            UIWindowsDic = new Dictionary<string, UIWindows>();

            UIWindows[] windowsArray = FindObjectsOfType<UIWindows>(true);//true 包含Disable的组件

            for (int i = 0; i < windowsArray.Length; i++)
            {
                UIWindowsAdd(windowsArray[i]);
            }

        }

        public void UIWindowsAdd(UIWindows uIWindows)
        {
            // Dictionary.Add throws on a duplicate key, so two windows of the same class cannot
            // both be registered.
            UIWindowsDic.Add((uIWindows.GetType()).Name, uIWindows);
        }

        public T GetUIWindows<T>() where T : UIWindows
        {
            var key = typeof(T).Name;
            // Returns null when no window under exactly T's class name exists. A subclass is
            // registered under its own name, so it is not found through its base type.
            if (!UIWindowsDic.ContainsKey(key))
            {
                return null;
            }
            return UIWindowsDic[key] as T;

        }
    }
}
