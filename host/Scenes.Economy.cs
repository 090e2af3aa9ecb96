// What the store, lottery, tasks, mail, codes, card market, VIP, treasure hunt and merchant panels
// hold in the game screen (issue 11).
using System;
using System.Linq;
using SyviTec.PropSystem;
using SyviTec.UI;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static partial void Economy()
        {
            // The store's tabs, one per stocked type (the first is the one it opens on), and its four discount slots.
            var tabs = new[] { Prop_Type.All, Prop_Type.Mat, Prop_Type.BaoShi, Prop_Type.BaoXiang, Prop_Type.LingQi, Prop_Type.Special };
            RootSetup["UIPanel_Store"] = go => Eco.Placed(go, "PropTypeChooses_MTF", tabs.Length, (c, i) => c.AddComponent<UIFrame_PropTypeChoose>().Cur_Type = tabs[i]);
            Children["UIPanel_Store.ZheKou_MTF"] = (4, "SyviTec.UI.UIFrame_BuyProp_ZheKou");
            // The lottery: six level marks, the six tiles of the wheel (the wheel steps over the panel's tiles), the odds rows.
            RootSetup["UIPanel_ChouJiang"] = go =>
            {
                Eco.Placed(go, "ChouJiangLevel", 6, (c, i) => Eco.Set(c.AddComponent<UIFrame_ChouJiangLevel>(), "ThisLevel", i + 1));
                var tiles = Eco.Placed(go, "ChouJiangFrame_Prop_MTF", 6, (c, i) => c.AddComponent<UIFrame_ChouJiangFrame>().Index = i);
                var wheel = Child(go.transform, "UIBlockZhuanPanlAnim").AddComponent<UIBlockZhuanPanlAnim>();
                Eco.Set(wheel, "Frame_MTF", tiles.transform);
                Eco.Set(go.GetComponent<UIPanel_ChouJiang>(), "UIBlockZhuanPanlAnim", wheel);
            };
            Children["UIBlock_ShowPropPercent.DropPercent_MTF"] = (6, "SyviTec.UI.UIFrame_DropPercent");
            // The task filters: all, main line, clearing, exchange.
            RootSetup["UIPanel_Task"] = go => Eco.Placed(go, "Type_MTF", 4, (c, i) => c.AddComponent<ChooseType_TaskType>().TaskType = (SyviTec.TaskSystem.TaskType)i);
            // The mail panel holds its detail block (shown with it) and the block four reward slots.
            RootSetup["UIPanel_YouJian"] = go => Eco.Embed(go, "UIBlock_YouJianShow");
            Children["UIBlock_YouJianShow.PropGet"] = (4, "SyviTec.UI.UIFrame_Object_CanMask");
            // The card market's buy list and sell form are its two tabs.
            RootSetup["UIPanel_DianKa_SellBuy"] = go =>
            {
                Eco.Embed(go, "UIBlockDianKaBuy");
                Eco.Embed(go, "UIBlock_JiShouDianKa");
            };
            // The treasure map: four rows of five tiles, numbered ten a row (row r, column c is r*10+c; tile 1 is the entry),
            // each child named by its number, and ten slots for what was found.
            RootSetup["UIPanel_XunBao"] = go => Eco.Placed(go, "XunBaoLoCation_MTF", 20, (c, i) =>
            {
                c.name = (i / 5 * 10 + i % 5).ToString();
                c.AddComponent<UIFrame_XunBaoLocation>().Location_Index = i / 5 * 10 + i % 5;
            });
            Children["UIPanel_XunBao.ObjectFrame_MTF"] = (10, "SyviTec.UI.Object_Frame_Choose");
            // The merchant's six goods and ten requests; the buy dialog and the auto-buy choice hold their own buttons.
            RootSetup["UIPanel_MingShang"] = go =>
            {
                Eco.Under(go, "Buy_Panel_GO", "UIFrame_Object", "UIFrame_Object_MatCost", "SureButton", "LockButton", "ReleaseLockButton");
                Eco.Under(go, "Setting_Buy_Panel", "BuyGrid", "AllChoose", "AllDontChoose");
            };
            Children["UIPanel_MingShang.MTF_Sell"] = (6, "SyviTec.UI.UIFrame_MingShangSell");
            Children["UIPanel_MingShang.MTF_ShouGou"] = (10, "SyviTec.UI.UIFrame_MingShang_ShouGou");
        }

        /// <summary>The scene-layout helpers of this part (kept apart from those of the other parts).</summary>
        static class Eco
        {
            /// <summary>Lays out the object of a root's serialized field with Count children named 0, 1, …
            /// (Each gives each child what the scene set on it).</summary>
            internal static GameObject Placed(GameObject root, string field, int count, Action<GameObject, int> each)
            {
                var holder = Child(root.transform, field);
                for (int i = 0; i < count; i++) each(Child(holder.transform, i.ToString()), i);
                var c = root.GetComponents<MonoBehaviour>().First(m => SerializedFields.Fields(m.GetType()).Any(f => f.Name == field));
                var type = SerializedFields.Fields(c.GetType()).First(f => f.Name == field).FieldType;
                Set(c, field, type == typeof(GameObject) ? holder : type == typeof(Transform) ? holder.transform : (object)holder.AddComponent(type));
                return holder;
            }

            /// <summary>Makes the object of a root's GameObject field Holder and, inside it, the objects of the
            /// root's fields Fields (as the scene nests them).</summary>
            internal static void Under(GameObject root, string holder, params string[] fields)
            {
                var c = root.GetComponents<MonoBehaviour>()[0];
                var h = Child(root.transform, holder);
                Set(c, holder, h);
                foreach (var name in fields)
                {
                    var f = SerializedFields.Fields(c.GetType()).First(x => x.Name == name);
                    var o = Child(h.transform, name);
                    f.SetValue(c, f.FieldType == typeof(GameObject) ? o : (object)o.AddComponent(f.FieldType));
                }
            }

            /// <summary>Puts a block (a panel of its own class) inside the panel that holds it in the scene,
            /// shown whenever that panel is, and gives the panel's field of that name the block.</summary>
            internal static void Embed(GameObject panel, string block)
            {
                var b = Engine.Roots.First(r => r.name == block);
                b.transform.SetParent(panel.transform, false);
                b.SetActive(true);
                var c = b.GetComponents<MonoBehaviour>()[0];
                var owner = panel.GetComponents<MonoBehaviour>()[0];
                SerializedFields.Fields(owner.GetType()).First(f => f.FieldType == c.GetType()).SetValue(owner, c);
            }

            /// <summary>Sets a serialized field as the scene held it.</summary>
            internal static void Set(object owner, string field, object value) =>
                SerializedFields.Fields(owner.GetType()).First(f => f.Name == field).SetValue(owner, value);
        }
    }
}
