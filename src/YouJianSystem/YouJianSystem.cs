/*
 * Models in-game mail: default mails configured in a ScriptableObject asset, one record per mail
 * with attached props, and a manager list where new mail is inserted at the front. GetYouJian
 * delivers each enabled default once, recording its Default_Index in AllDefault, then caps the
 * list at 100 entries by claiming and dropping the overflow. Claiming a mail pays its props to the
 * game recorder at most once, guarded by HadGet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FrameWorkHelper;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.YouJianSystem
{
    [System.Serializable]
    public class DefaultYouJian
    {
        public int Default_Index;
        public int Name_ID;
        public int Text_ID;
        public int Params_1;
        public List<PropRecorder> propRecorders;
        /// <summary>
        /// Only entries with Use set are delivered by GetYouJian; new entries default to true.
        /// </summary>
        public bool Use = true;
    }
    [System.Serializable]
    [CreateAssetMenu(fileName = "预设邮件文件", menuName = "数据编辑/预设邮件")]
    public class DefaultYouJian_Config: ScriptableObject
    {
        public List<DefaultYouJian> defaultYouJiansList;
    }

    [System.Serializable]
    public class YouJianData_Record
    {
        public int Name;
        public int Text;
        public List<PropRecorder> Prop;
        public bool HadGet;
        public string Time;
        public int Params;

   
        /// <summary>
        /// Time is stamped from the local clock at creation. Name and Text are numeric parts of
        /// localization keys, and Params fills the {0} placeholder in both strings.
        /// </summary>
        public YouJianData_Record(int _name,int _text,int _params,params PropRecorder[] propRecorders)
        {
            Time = System.DateTime.Now.ToString("yyyy/M/d-HH:mm");
            Name = _name;
            Text =_text;
            Params = _params; 
            Prop = propRecorders.ToList<PropRecorder>();
        }
        public string GetDes()
        {
          // Example: Text 3 looks up the key "YouJian_Des_3", and Params is then substituted into
          // that text's {0}.
          return string.Format( FrameWorkHelper.TextHelper.GetTureText( string.Format("YouJian_Des_{0}", Text)),Params);
        }
        public string GetName()
        {
            return string.Format(FrameWorkHelper.TextHelper.GetTureText(string.Format("YouJian_Name_{0}", Name)),Params);
        }
        /// <summary>
        /// Returns early once the mail has been claimed, so repeated calls pay its props only once.
        /// </summary>
        public void GetProp()
        {
            if(HadGet)
            {
                return;
            }
            HadGet = true;
            OverAllData_Controller.GameRecorder.ChangeProp(Prop, true);
        }
       
    }

    [Serializable]

    public class YouJianManager
    {
        public int  MaxCount;
        public List<YouJianData_Record> YouJianList;

        public List<int> AllDefault;
     
        public YouJianManager(int _MaxCount)
        {
            MaxCount = _MaxCount;
            YouJianList = new List<YouJianData_Record>();
            AllDefault = new List<int>();
        }

        public List<YouJianData_Record> GetYouJian()
        {

            foreach (var item in ConfigDataControllerCenter.Instance.DefaultYouJian_Config.defaultYouJiansList)
            {
                if(item.Use)
                {
                    // Defaults whose index ContainIndex finds in AllDefault are skipped, which
                    // keeps a default from being delivered again on later calls.
                    if (!AllDefault.ContainIndex(item.Default_Index))
                    {
                        AllDefault.Add(item.Default_Index);
                        AddJingJiBattleRecord(new YouJianData_Record(item.Name_ID, item.Text_ID, item.Params_1, item.propRecorders.ToArray()));
                    }
                }
              
            }

            // 只显示前面100份简介
            if (YouJianList.Count > 100)
            {
                try
                {
                    // New mail is inserted at index 0, so the entries past index 99 are the
                    // oldest. Example: with 103 mails, the entries at indices 100 to 102 have
                    // their props claimed and are then removed. Any exception during trimming is
                    // caught and discarded, and the list is still returned.
                    int Remove_ = YouJianList.Count - 100;
                    List<YouJianData_Record> remove = YouJianList.GetRange(100, Remove_);
                    foreach (var item in remove)
                    {
                        item.GetProp();
                        YouJianList.Remove(item);
                    }
                }
                catch (Exception)
                {
                }

            }

            return YouJianList;
        }

        /// <summary>
        /// Inserts at the front, keeping the newest mail first; default mails are delivered through
        /// this method too.
        /// </summary>
        public void AddJingJiBattleRecord(YouJianData_Record youJianData_Record)
        {
          
            YouJianList.Insert(0, youJianData_Record);
        }

        /// <summary>
        /// Removes every mail that has already been claimed.
        /// </summary>
        public void RemoveAllGet()
        {
            YouJianList.RemoveAll(a => a.HadGet);
        }

    }




}
