using System;
using System.Linq;
using Algorithm.ItemSelector;
using Algorithm.RandomSequenceConstraint;
using BGC.Parameters;
using BGC.Scripting;
using LightJson;
using Stimuli;
using Xunit;

/// <summary>
/// The parameter rules stage infos rest on: class-level field displays give defaults only to the
/// properties whose DisplayInputField key matches, inputs bind to script variables by key, and a
/// stage survives a JSON round trip.
/// </summary>
public class StageInfoDefaultsTests
{
    [IntFieldDisplay("Rounds", "Rounds", 6)]
    [StringFieldDisplay("StageLabel", "Stage Label", "Key Check")]
    private class KeyCheckStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Key Check";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("Rounds")] public int Rounds { get; set; }
        [DisplayInputFieldKey("Rounds")] public string RoundsKey { get; set; }
        [DisplayInputField("Round")] public int Misspelled { get; set; }
    }

    [Fact]
    public void StageInfoGetsItsClassDefaultsIncludingNestedGroups()
    {
        var stage = new NewDmccSternbergTaskStageInfo();
        stage.InitializeProperties();

        Assert.Equal("New Dmcc Sternberg Task", stage.StageLabel);
        Assert.Equal("default", stage.DatasetId);
        Assert.True(stage.EnableTutorial);
        Assert.False(stage.TaskOnly);
        Assert.Equal(15, stage.ResponseTimeoutTime);
        Assert.Equal(0.25, stage.DisabledResponseButtonOpacity);
        Assert.Equal("", stage.TrialJsonFile.URL);
        Assert.Equal("", stage.TrialJsonFile.DownloadPath);
        Assert.IsType<NoStagePrecursor>(stage.StagePrecursor);
        Assert.True(stage.GetShouldRun(new GlobalRuntimeContext()));

        var selector = new RandomWithoutReplacementItemSelector();
        selector.InitializeProperties();
        Assert.Equal(10, Assert.IsType<RandomWithoutReplacementUniqueItemsByCount>(selector.UniqueItems).UniqueItemsCount);
        Assert.Empty(selector.Constraints);
    }

    [Fact]
    public void PropertyWhoseKeyMatchesNoDisplayGetsNoDefaultAndIsNotSerialized()
    {
        var stage = new KeyCheckStageInfo();
        stage.InitializeProperties();
        stage.Misspelled = 4;

        Assert.Equal(6, stage.Rounds);
        Assert.False(stage.Serialize().ContainsKey("Round"));
        var copy = new KeyCheckStageInfo();
        copy.Deserialize(new JsonObject { ["Round"] = 9, ["Rounds"] = 8 });
        Assert.Equal(0, copy.Misspelled);
        Assert.Equal(8, copy.Rounds);
    }

    [Fact]
    public void InputBindsToTheScriptVariableItsKeyNames()
    {
        var context = new GlobalRuntimeContext();
        context.AddOrSetValue("roundsFromScript", typeof(double), 3.0);
        var stage = new KeyCheckStageInfo();
        stage.InitializeProperties();
        stage.RoundsKey = "roundsFromScript";

        stage.InitializeParameters(context);
        Assert.Equal(3, stage.Rounds);

        stage.RoundsKey = "missingVariable";
        stage.InitializeParameters(context);
        Assert.Equal(3, stage.Rounds);
    }

    [Fact]
    public void JsonRoundTripKeepsValuesNestedGroupsAndType()
    {
        var stage = new NewDmccSternbergTaskStageInfo();
        stage.InitializeProperties();
        stage.TaskOnly = true;
        stage.Trials = "0, 2";
        stage.ITIDuration = 0.5;
        stage.TrialJsonFile.URL = "trials.json";

        JsonObject data = JsonValue.Parse(stage.Serialize().ToString()).AsJsonObject;
        Assert.Equal("NewDmccSternbergTask", data["Type"].AsString);

        var copy = (NewDmccSternbergTaskStageInfo)PropertyGroupExtensions.DeserializeChoice(
            data, new[] { typeof(NewMuriHubTaskStageInfo), typeof(NewDmccSternbergTaskStageInfo) });
        Assert.True(copy.TaskOnly);
        Assert.Equal("0, 2", copy.Trials);
        Assert.Equal(0.5, copy.ITIDuration);
        Assert.Equal("trials.json", copy.TrialJsonFile.URL);
        Assert.Equal(stage.ResponseTimeoutTime, copy.ResponseTimeoutTime);

        var selector = new RandomWithoutReplacementItemSelector();
        selector.InitializeProperties();
        selector.Constraints.Add(new MaxConsecutiveConstraint { MaxConsecutive = 1 });
        var selectorCopy = new RandomWithoutReplacementItemSelector();
        selectorCopy.Deserialize(selector.Internal_GetSerializedData());
        Assert.Equal(1, Assert.IsType<MaxConsecutiveConstraint>(selectorCopy.Constraints.Single()).MaxConsecutive);
    }

    [Fact]
    public void UnknownStageTypeAndWrongValueTypeAreRejected()
    {
        Type[] choices = { typeof(NewMuriHubTaskStageInfo) };
        Assert.Throws<FormatException>(() => PropertyGroupExtensions.DeserializeChoice(
            new JsonObject { ["Type"] = "NoSuchTask" }, choices));
        Assert.Throws<FormatException>(() => PropertyGroupExtensions.DeserializeChoice(
            new JsonObject { ["Type"] = "NewMuriHubTask", ["ITIDuration"] = "slow" }, choices));
    }
}
