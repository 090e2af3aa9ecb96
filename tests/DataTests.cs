/*
 * Checks the state the Play base leaves with no steps run: no Output line may begin with
 * "[Exception]", at least two maps must be loaded, and each config table named here, from enemies
 * and wings to tasks, skills, lottery pools and KeJi data, must hold entries.
 */
using System.Linq;
using FrameWorkHelper;
using SyviTec;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.SkillSystem;
using SyviTec.TaskSystem;
using Xunit;

namespace Game.Tests
{
    public class DataTests : Play
    {
        [Fact]
        public void EveryConfigLoadsThroughTheGamesOwnLoaders()
        {
            Assert.DoesNotContain(Output, l => l.StartsWith("[Exception]"));
            var center = ConfigDataControllerCenter.Instance;
            Assert.True(center.MapDic.Count >= 2);
            Assert.NotEmpty(center.EnemyDic);
            Assert.NotEmpty(center.YuLingIndex_Dic);
            Assert.NotEmpty(center.WingSettingDic);
            Assert.NotEmpty(center.ZhongJu_Data_Dic);
            Assert.NotEmpty(center.MingShang_Sell_Dic);
            Assert.NotEmpty(PropHelper.SettingProp_DIC);
            Assert.NotEmpty(TaskHelper.TaskDic);
            Assert.NotEmpty(SkillHelper.Skill_Dic);
            Assert.NotEmpty(CharacterHelper.JiBanData);
            Assert.NotEmpty(CharacterHelper.ShenTongDic);
            Assert.NotEmpty(CharacterHelper.ZhenFaDic);
            Assert.NotEmpty(CharacterHelper.ChouJiangDIc);
            Assert.NotEmpty(CharacterHelper.KeJiDic);
            // The text looked up for UI_243 must differ from the key string itself.
            Assert.NotEqual("UI_243", TextHelper.GetTureText("UI_243"));
        }
    }
}
