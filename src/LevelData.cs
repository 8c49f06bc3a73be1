using System;

// What is left of the level: a level limits its moves or its seconds, and the other stays 0.
[Serializable]
public class LevelData
{
    public int finishLevelUnderNSteps;
    public int finishLevelUnderNSeconds;
}
