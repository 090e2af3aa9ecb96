/*
 * Inventory browser: type tabs filter the owned items, which are paged 25 at a time into grid
 * frames, and the selected item's details go to a side block. EnterThisPanel shows the panel and
 * selects the first tab. A tab click sets CurrentChoosePropType, rebuilds the list and jumps to
 * page 1. Each page load reselects its first frame, or sends 0 to the side block when the page is
 * empty. Opening the panel also hides the strength view of UIPanel_ChangeEqui.
 */
using System;
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;
namespace SyviTec.UI
{
	public class UIPanel_ObjectPanel : UIWindows
	{
		[SerializeField]
		private UILabel PageLabel;
		[SerializeField]
		private GameObject NextPage;
		[SerializeField]
		private GameObject BackPage;
		/// <summary>
		/// Items per page, used for both slicing and grid size.
		/// </summary>
		private int OnePageCount = 25;
		[Header("仓库")]
		[SerializeField]
		private UIGrid CangKuObjectGrid;
		private List<UIFrame_Object_PropPanel> CangKuobjectFramesList;
		private Prop_Type CurrentChoosePropType;
		private int CurShowPropID;

		[Header("类型标签")]
		[SerializeField]
		private List<UIFrame_PropTypeChoose> TypeButtonList;
		[SerializeField]
		private UIBlock_ObjectPanel_ShowLingPai_BaoShi UIBlock_ObjectPanel_ShowProp;

		private List<PropRecorder> TotalyShowProp = null;
		private List<PropRecorder> CurrentShowProp = null;
		private int CurrentPage = 0;
		private int MaxPage = 0;
		/// <summary>
		/// LoadClickEvent runs first to wire the type tabs; the grid frames and page arrows follow,
		/// and the arrows let SetCurrentPage clamp the page.
		/// </summary>
		public override void Initial()
		{
			base.Initial();
			this.LoadClickEvent();
			this.CangKuobjectFramesList = new List<UIFrame_Object_PropPanel>();
			FrameWorkHelper.ToolClass.AddChildToList(this.CangKuobjectFramesList, this.CangKuObjectGrid.transform);

			foreach (UIFrame_Object_PropPanel all in this.CangKuobjectFramesList)
			{
				UIEventListener.Get(all.gameObject).onClick = ObjectClickEvent;
			}

			UIEventListener.Get(this.BackPage.gameObject).onClick = (delegate (GameObject a)
			{
				this.SetCurrentPage(this.CurrentPage - 1);
			});
			UIEventListener.Get(this.NextPage.gameObject).onClick = (delegate (GameObject a)
			{
				this.SetCurrentPage(this.CurrentPage + 1);
			});
		}

		/// <summary>
		/// The first entry in TypeButtonList is the default tab, so the list must not be empty.
		/// </summary>
		public void EnterThisPanel()
		{
			SetVisible(true);
			TypeClickEvent(TypeButtonList[0].gameObject);
		}

		public override void SetVisible(bool state)
		{
			base.SetVisible(state);
			if (state)
			{
				FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ChangeEqui>().HidePanel_Strength();
			}
		}

		private void LoadClickEvent()
		{
			foreach (UIFrame_PropTypeChoose all in this.TypeButtonList)
			{
				UIEventListener.Get(all.gameObject).onClick = TypeClickEvent;
			}
		}

		/// <summary>
		/// Filters first, then lights up only the clicked tab by comparing GameObjects.
		/// </summary>
		private void TypeClickEvent(GameObject go)
		{
			this.ChangeCurrentChoosePropType(go.GetComponent<UIFrame_PropTypeChoose>().Cur_Type);
			foreach (UIFrame_PropTypeChoose all in this.TypeButtonList)
			{
				all.SetState(go == all.gameObject);
			}
		}

		/// <summary>
		/// After filling the frames it always picks a selection, so the side block never keeps
		/// showing an item from the previous page or type.
		/// </summary>
		public void LoadObject()
		{
			FrameWorkHelper.ToolClass.LoadGrid_ToList_Count_GO<UIFrame_Object_PropPanel>(this.CangKuobjectFramesList, this.OnePageCount, "TypeChooseFrame", this.CangKuObjectGrid, new Action<GameObject>(this.ObjectClickEvent), 150, 150);
			for (int i = 0; i < this.CangKuobjectFramesList.Count; i++)
			{
				if (i < this.CurrentShowProp.Count)
				{
					this.CangKuobjectFramesList[i].SetThisFrame(this.CurrentShowProp[i]);
				}
				else
				{
					this.CangKuobjectFramesList[i].SetThisFrame(0);
				}
			}

			if (this.CurrentShowProp.Count > 0)
			{
				this.ObjectClickEvent(this.CangKuobjectFramesList[0].gameObject);
			}
			else
			{
				SetShowProp(0);
			}
		}
		/// <summary>
		/// Sends the clicked frame's PropID to the side block and highlights only that frame; empty
		/// frames pass 0 and, being disabled, get no highlight.
		/// </summary>
		private void ObjectClickEvent(GameObject gameObject)
		{
			this.SetShowProp(gameObject.GetComponent<UIFrame_Object_PropPanel>().CurProp.PropID);
			foreach (UIFrame_Object_PropPanel all in this.CangKuobjectFramesList)
			{
				all.SetState(all.gameObject == gameObject);
			}
		}

		private void SetShowProp(int PropID)
		{
			this.CurShowPropID = PropID;
			this.UIBlock_ObjectPanel_ShowProp.SetThisPanel(this.CurShowPropID);
		}

		private void ChangeCurrentChoosePropType(Prop_Type propType)
		{
			this.CurrentChoosePropType = propType;
			this.InitailPage();
		}

		private void InitailPage()
		{
			this.LoadMaxPage();
			this.SetCurrentPage(1);
		}

		/// <summary>
		/// Prop_Type.All shows every owned item as a copy of the list. Other types filter through
		/// Prop_Dic, which must hold every owned PropID.
		/// </summary>
		private void LoadMaxPage()
		{
			if (this.CurrentChoosePropType == Prop_Type.All)
			{
				this.TotalyShowProp = new List<PropRecorder>(OverAllData_Controller.GameRecorder.propRecordersList.ToArray());
			}
			else
			{
				this.TotalyShowProp = OverAllData_Controller.GameRecorder.propRecordersList.FindAll(delegate (PropRecorder a)
				{
					return OverAllData_Controller.Prop_Dic[a.PropID].Prop_Type == CurrentChoosePropType;
				});
			}
			if (this.TotalyShowProp == null)
			{
				this.TotalyShowProp = new List<PropRecorder>();
			}
			this.MaxPage = FrameWorkHelper.ToolClass.GetMaxPage(this.TotalyShowProp, this.OnePageCount);
		}

		/// <summary>
		/// Clamps into 1..MaxPage, checking the lower bound first: with MaxPage 4, 9 becomes 4 and
		/// -1 becomes 1.
		/// </summary>
		private void SetCurrentPage(int page)
		{
			if (page <= 1)
			{
				this.CurrentPage = 1;
			}
			else if (page >= this.MaxPage)
			{
				this.CurrentPage = this.MaxPage;
			}
			else
			{
				this.CurrentPage = page;
			}
			this.CurrentShowProp = FrameWorkHelper.ToolClass.GetPageTarget<PropRecorder>(this.CurrentPage, this.MaxPage, this.OnePageCount, this.TotalyShowProp);
			this.PageLabel.text = string.Format("{0}/{1}", this.CurrentPage, this.MaxPage);
			this.LoadObject();
		}

		/// <summary>
		/// Rebuilds the list for the current type but stays on the current page, clamped if the
		/// list shrank.
		/// </summary>
		public override void RefreshThisPanel()
		{
			this.LoadMaxPage();
			this.SetCurrentPage(this.CurrentPage);
		}
	}
}
