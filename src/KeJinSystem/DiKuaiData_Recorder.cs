/*
 * Tracks one tile's remaining HP and owning faction, reading max HP from config data keyed by ID;
 * when attacks drop HP to zero or below, the tile refills and changes hands.
 */
using System;
using FrameWorkHelper;
using UI;
using UI.FrameWork;
using UnityEngine;
using SyviTec.UI;

namespace SyviTec.KeJinSystem
{
	[Serializable]
	public class DiKuaiData_Recorder
	{
		public int ID;
		public long RemandHP;
		public ZhenYing ZhenYingBelong;

		public DiKuaiData_Recorder(int Index)
		{
			this.ID = Index;
		}

		public DiKuaiData_Recorder()
		{
		}
		
		public DiKuaiSettingData GetSettingData
		{
			get
			{
				return ConfigDataControllerCenter.Instance.diKuaiConfigData_Dic[this.ID];
			}
		}
		
		public long MaxHP
		{
			get
			{
				return this.GetSettingData.MaxHP();
			}
		}

		public void Initail(ZhenYing zhenYing)
		{
			this.ZhenYingBelong = zhenYing;
			this.RemandHP = this.GetSettingData.MaxHP();
		}

		public void BeAttack(long Damage, PlayerZhengDouRecord playerZhengDouRecord)
		{
			this.RemandHP -= Damage;
			if (this.RemandHP <= 0L)
			{
				// Overkill is discarded because HP resets to full MaxHP; with no attacker record,
				// the tile keeps its current owner.
				this.Initail(playerZhengDouRecord != null ? playerZhengDouRecord.CurZhengYing : this.ZhenYingBelong);
				OverAllData_Controller.GameRecorder.GetZhengDouData().CheckDaBenYing();
				if (playerZhengDouRecord != null)
				{
					// The capture reward of 100 is granted only when an attacker record exists.
					playerZhengDouRecord.GongXun += 100L;
					if (playerZhengDouRecord.Cha_ID == 1)
					{
						MonoSingleton<UIManager>.Instance.GetUIWindows<UIAnima_JiPoAnim>().EnterThisPanel(100, TextHelper.GetTureText("UI_367"));
					}
				}
			}
		}
	}
}
