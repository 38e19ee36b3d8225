/*
 * Tutorial form of the assessment builder: it swaps in tutorial task, stimulus view, response view
 * and Tros objects. It also uses the data source's tutorial dataset, which holds no trials. The
 * Tros config lists four tutorial keys in a fixed order.
 */
using DmccSternberg;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using NewDmccSternberg;

namespace DmccSternberg
{
public class DmccSternbergTutorialTaskBuilder : DmccSternbergAssessmentTaskBuilder
{
    override protected CoreGeneralTaskBuilder BaseBuilder()
    {

        // Adds nothing to the base builder.
        return base.BaseBuilder();
    }

    override protected GeneralTask UseTask()
    {
        return new MuriTutorialTask();
    }

    override protected GeneralTaskView UseStimulusView()
    {
        return new MuriTutorialStimulusView();
    }
    override protected GeneralTaskResponseView UseResponseView()
    {
        return new MuriTutorialResponseView();
    }

    override protected CoreTP.ICoreTaskTros UseCoreTaskTros()
    {
        return new MuriTutorialTros();
    }

    override protected CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
    {
        MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();
        trosConfig.tutorialKeys = new string[4] { "sternberg-01", "sternberg-02", "sternberg-03", "sternberg-04" };
        return trosConfig;
    }

    override protected DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
    {
        return dataSource.DatasetWithKey("tutorial");
    }
}
}
