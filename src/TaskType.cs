/// <summary>
/// The kind of task an assessment's task configuration runs; the battery runner and the menu
/// route an assessment to its engine or bootstrapper by it. MAX marks a configuration that is no
/// assessment task of its own.
/// </summary>
public enum TaskType
{
    _4I2A,
    _4I2C,
    _3I2A,
    CRMGrid,
    CRMPipes,
    SpaceRacePipes,
    REABX,
    DSI,
    DigitSequence,
    DialTask,
    YesNo,
    OpenInterval,
    CustomSelection,
    DirectionTask,
    GamifiedDirectionTask,
    BKBTask,
    BUCTask,
    GamifiedBKBTask,
    GamifiedBUCTask,
    ForagingTask,
    MAX
}
