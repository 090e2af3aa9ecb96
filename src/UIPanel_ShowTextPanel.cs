/*
 * Window that appends text lines to its UITextList, either one string or each string of a list in
 * order.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using UnityEngine.Events;

namespace SyviTec
{
public class UIPanel_ShowTextPanel : UIWindows
{
    [SerializeField]
    UITextList UITextList;
    public void ShowString(string Text)
    {
        UITextList.Add(Text);
    }

    public void ShowString(List<string> Text)
    {
        for (int i = 0; i < Text.Count; i++)
        {
            ShowString(Text[i]);
        }
    }
}
}
