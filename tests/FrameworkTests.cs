/*
 * Checks that the config layer keeps each prop's type and data through a save and reload, and that
 * a config with a malformed line still loads its valid lines. The first test writes one prop of
 * each runtime type with SaveConfigDataFormList, then reads the file back through
 * LoadSystemFileToDic. The second test feeds a hand-written text straight to AnalseToDic.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FrameWorkHelper;
using SyviTec.PropSystem;
using Xunit;

namespace Game.Tests
{
    public class FrameworkTests : Play
    {
        [Fact]
        public void SavedPropsOfEachKindComeBackAsTheirOwnKind()
        {
            // Grouping by runtime type and taking the first of each group tests each concrete prop
            // class once, whatever the number of entries in the dictionary.
            var props = PropHelper.SettingProp_DIC.Values.GroupBy(p => p.GetType()).Select(g => g.First()).ToList();
            var path = Path.Combine(SaveDir, "Props.Save");
            ConfigurationReader.SaveConfigDataFormList(props, path);

            var loaded = new Dictionary<int, Prop>();
            ConfigurationReader.LoadSystemFileToDic(path, ToolClass.AnalseToDic, loaded, "SyviTec", 10);

            Assert.Equal(props.Count, loaded.Count);
            foreach (var p in props)
            {
                Assert.IsType(p.GetType(), loaded[p.ID]);
                // Comparing JsonUtility output checks every serialised field of the reloaded
                // object, not only its ID and type.
                Assert.Equal(UnityEngine.JsonUtility.ToJson(p), UnityEngine.JsonUtility.ToJson(loaded[p.ID]));
            }
        }

        [Fact]
        public void AConfigLineThatDoesNotParseIsSkippedAndTheRestIsRead()
        {
            var tasks = new Dictionary<int, SyviTec.TaskSystem.TaskData>();
            // The first line names the type to build, and each later line is one JSON object, so
            // only the malformed middle line is dropped and ids 7 and 8 remain.
            ToolClass.AnalseToDic("SyviTec.TaskSystem.TaskData\n{\"_id\":7}\n{broken\n{\"_id\":8}\n", tasks, "SyviTec");
            Assert.Equal(new[] { 7, 8 }, tasks.Keys.OrderBy(k => k));
        }
    }
}
